/*
 * Polling variant of a media peer. It adds and removes local CsMediaStream instances on the peer
 * connection and reads remote video by polling the remote PollingMediaStreamRef instead of
 * receiving callbacks. FrameToBuffer is static and is also used by CsMediaStream for local frames.
 * DequeueRemoteAudioFrames returns null, so raw audio is not available through this peer.
 */
using System;
using Braterel.Common;
using Braterel.Media;
using Braterel.Net;
using Braterel.Net.Native;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
  public class CsMediaPeer : CsDataPeer, IMediaPeer
	{
		public CsMediaPeer(ConnectionId peerId, IceServer[] urls, NativeWebRtcNetworkFactory factory)
			: base(peerId, urls, factory)
		{
		}

		/// <summary>
		/// The same RawFrame is returned on every call and overwritten by the next one, unless the
		/// frame size changes.
		/// </summary>
		private RawFrame mBuffer;

		public void AddLocalStream(ICsMediaStream istream)
		{
			// Expects a CsMediaStream; any other ICsMediaStream type becomes null here.
			CsMediaStream stream = istream as CsMediaStream;
			mPeer.AddLocalStream(stream.GetInternalStream());
		}

		public void RemoveLocalStream(ICsMediaStream istream)
		{
			CsMediaStream stream = istream as CsMediaStream;
			mPeer.RemoveLocalStream(stream.GetInternalStream());
		}

		public AudioFrames DequeueRemoteAudioFrames()
		{
			return null;
		}

		public bool HasAudioTrack()
		{
			if (mPeer == null)
				return false;

			PollingMediaStreamRef remoteStream = mPeer.GetRemoteStream();
			// Both the ref wrapper and the object it points to must exist before the stream is
			// queried.
			if (remoteStream == null || remoteStream.get() == null)
				return false;
			return remoteStream.HasAudioTrack();
		}

		public bool HasVideoTrack()
		{
			if (mPeer == null)
				return false;

			PollingMediaStreamRef remoteStream = mPeer.GetRemoteStream();
			if (remoteStream == null || remoteStream.get() == null)
				return false;
			return remoteStream.HasVideoTrack();
		}

		public void SetVolume(double volume)
		{
			PollingMediaStreamRef stream = mPeer.GetRemoteStream();
			if (stream != null && stream.get() != null)
			{
				stream.SetVolume(volume);
			}
		}

		public RawFrame TryGetRemoteFrame()
		{
			PollingMediaStreamRef stream = mPeer.GetRemoteStream();
			if (stream == null || stream.get() == null)
				return null;
			if (!stream.HasFrame())
				return null;
			FrameToBuffer(stream, ref mBuffer);
			return mBuffer;
		}

		public static void FrameToBuffer(PollingMediaStreamRef stream, ref RawFrame buffer)
		{
			// The image is read as kABGR; toType only selects kARGB for computing the byte size of
			// the buffer.
			WebRtcCSharp.VideoType fromType = VideoType.kABGR;
			int width = stream.GetWidth();
			int height = stream.GetHeight();

			WebRtcCSharp.VideoType toType = fromType;
			if(toType == VideoType.kABGR)
			{
				toType = VideoType.kARGB;
			}
			uint byteSize = stream.CalculateByteSize(toType);

			// Allocation happens only when the size changes. Repeated 640x480 frames reuse one
			// array, while a switch to 1280x720 creates a new array and a new RawFrame.
			if (buffer == null ||
				buffer.Width != width ||
				buffer.Height != height ||
				buffer.Buffer == null ||
				buffer.Buffer.Length != byteSize)
			{
				byte[] newBuffer = new byte[byteSize];
				buffer = new RawFrame(newBuffer, width, height, stream.GetRotation());
			}
			
			// Rotation is refreshed on every frame, including when the buffer is reused.
			buffer.Rotation = stream.GetRotation();
			stream.GetImageData(fromType, buffer.Buffer, (uint)buffer.Buffer.Length);
			// The current image is released only after its data has been copied into the managed
			// buffer.
			stream.FreeCurrentImage();
		}
	}
}
