/*
 * Thin wrapper over a native VideoInputRef through which the application registers named video
 * devices and pushes frames into them. After Dispose every call does nothing, and UpdateFrame
 * returns false.
 */
using Braterel.Common;
using Braterel.Media;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
	public class NativeVideoInput
	{
		private VideoInputRef mVideoInput;

		internal NativeVideoInput(VideoInputRef videoInput)
		{
			mVideoInput = videoInput;
		}

		public void AddDevice(string name, int width, int height, int fps)
		{
			if (mVideoInput != null)
				mVideoInput.AddDevice(name, width, height, fps);
		}

		public void RemoveDevice(string name)
		{
			if (mVideoInput != null)
				mVideoInput.RemoveDevice(name);
		}
		/// <summary>
		/// dataPtr must not be null, because its Length is passed as the byte count together with
		/// the frame data.
		/// </summary>
		public bool UpdateFrame(string name, byte[] dataPtr, int width, int height, WebRtcCSharp.VideoType type, int rotation, bool firstRowIsBottom)
		{
			if (mVideoInput == null)
				return false;
			return mVideoInput.UpdateFrame(name, dataPtr, dataPtr.Length, width, height, type, rotation, firstRowIsBottom);
		}

		/// <summary>
		/// Internal, so the owning code decides when the native input is released; a second call
		/// does nothing.
		/// </summary>
		internal void Dispose()
		{
			if (mVideoInput != null)
			{
				mVideoInput.Dispose();
				mVideoInput = null;
			}
		}
	}
}
