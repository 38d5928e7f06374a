using Braterel.Common;
using Braterel.Media;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
	/// <summary>
	/// Two-slot buffer. OnFrame fills the slot not handed out, and TryGetFrame swaps slots. While
	/// an unread frame is pending, newer frames are dropped. A returned frame stays untouched until
	/// the next TryGetFrame call; after that its slot may be refilled. The lock guards the flag and
	/// the slots between the capture thread and the reader.
	/// </summary>
	public class FrameBuffer
	{
		private RawFrame[] mSlot = new RawFrame[2];
		private int mSlotInUse = 0;

		private bool mHasNew = false;
		private FramePixelFormat format = FramePixelFormat.Rgba;

		public FrameBuffer(FramePixelFormat format)
		{
			this.format = format;
		}

		public void OnFrame(RTCVideoFrame frame)
		{
			lock (mSlot)
			{
				if (!mHasNew)
				{
					int newSlot;
					if(mSlotInUse == 0)
					{
						newSlot = 1;
					}
				   else
					{
						newSlot = 0;
					}
					FrameToBuffer(frame, newSlot);
					mHasNew = true;
				}
			}
		}


		private void FrameToBuffer_ABGR(RTCVideoFrame frame, int slot)
		{
			int width = frame.GetWidth();
			int height = frame.GetHeight();
			int byteSize = frame.GetByteSize32Bit();

			// Reallocates only when the size changes, so a steady stream reuses the same RawFrame
			// objects.
			if (mSlot[slot] == null || 
				mSlot[slot].Width != width || 
				mSlot[slot].Height != height ||
				mSlot[slot].Buffer == null || 
				mSlot[slot].Buffer.Length != byteSize)
			{
				byte[] newBuffer = new byte[byteSize];
				mSlot[slot] = new RawFrame(newBuffer, frame.GetWidth(), frame.GetHeight(), frame.GetRotation());
			}
			frame.GetImageDataABGR(mSlot[slot].Buffer, (uint)mSlot[slot].Buffer.Length);
			mSlot[slot].Rotation = frame.GetRotation();
		}

		private void FrameToBuffer_RGBA(RTCVideoFrame frame, int slot)
		{
			WebRtcCSharp.VideoType toType = WebRtcCSharp.VideoType.kRGBA;
			
			int width = frame.GetWidth();
			int height = frame.GetHeight();
			uint byteSize = frame.CalculateByteSize(toType);

			if (mSlot[slot] == null || 
				mSlot[slot].Width != width || 
				mSlot[slot].Height != height ||
				mSlot[slot].Buffer == null || 
				mSlot[slot].Buffer.Length != byteSize)
			{
				byte[] newBuffer = new byte[byteSize];
				mSlot[slot] = new RawFrame(newBuffer, frame.GetWidth(), frame.GetHeight(), frame.GetRotation());
			}
			frame.GetImageData(toType, mSlot[slot].Buffer, (uint)mSlot[slot].Buffer.Length);
			mSlot[slot].Rotation = frame.GetRotation();
		}
		private void FrameToBuffer(RTCVideoFrame frame, int slot)
	  {
			// Abgr takes the 32-bit ABGR path. Every other format is converted to RGBA.
			if (format == FramePixelFormat.Abgr)
				FrameToBuffer_ABGR(frame, slot);
			else
				FrameToBuffer_RGBA(frame, slot);
		}

		/// <summary>
		/// Returns null when no frame arrived since the last call.
		/// </summary>
		public RawFrame TryGetFrame()
		{
			lock (mSlot)
			{
				if (mHasNew)
				{
					if(mSlotInUse == 0)
					{
						mSlotInUse = 1;
					}
				   else
					{
						mSlotInUse = 0;
					}
					mHasNew = false;
					return mSlot[mSlotInUse];
				}
				return null;
			}
		}
	}
}
