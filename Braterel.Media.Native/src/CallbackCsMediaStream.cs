/*
 * Local capture stream in callback mode. Create turns a MediaConfig into native constraints and
 * audio options, asks the native factory for an RTCMediaStream and hooks its OnFrame. Each
 * captured video frame is then written into a FrameBuffer, from which TryGetFrame reads the newest
 * one. Create must succeed first; until then, TryGetFrame returns null and SetVolume and Dispose
 * do nothing.
 */
using Braterel.Common;
using Braterel.Media;
using Braterel.Net.Native;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
  class CallbackCsMediaStream : ICsMediaStream
	{
		private RTCMediaStream mStream;
		protected FrameBuffer mLocalFrameBuffer;

		public bool Create(NativeWebRtcNetworkFactory factory, MediaConfig config)
		{
			// The buffer exists before the stream is hooked, so LocalStream_OnFrame always has a
			// target.
			mLocalFrameBuffer = new FrameBuffer(config.Format);

			WebRtcCSharp.MediaConstraints constraints = CsMediaStream.ConfigToConstraints(config);

			AudioOptions options = CsMediaStream.ConfigToAudioOptions(config);
			mStream = CreateLocalStream(factory, constraints, options);
			if (mStream == null)
			{
				SLog.LW("CreateMediaStream failed with the given options");
				return false;
			}
			// The handler is attached only after the null check, so a failed Create leaves no
			// callback registered.
			mStream.OnFrame = LocalStream_OnFrame;
			return true;
		}

		protected virtual void LocalStream_OnFrame(RTCVideoFrame frame)
		{
			if (mLocalFrameBuffer != null)
			{
				mLocalFrameBuffer.OnFrame(frame);
			}
		}

		/// <summary>
		/// Virtual so that a subclass can supply the stream. On failure it returns null, and Create
		/// logs a second warning.
		/// </summary>
		protected virtual RTCMediaStream CreateLocalStream(NativeWebRtcNetworkFactory factory, MediaConstraints constraints, AudioOptions options)
		{
			SLog.L("Calling CreateMediaStream");
			RTCMediaStream stream = factory.NativeFactory.CreateMediaStream(constraints, options);
			if (stream == null)
			{
				SLog.LW("CreateMediaStream failed with the given options");
			}
			return stream;
		}

		public RawFrame TryGetFrame()
		{
			if (mLocalFrameBuffer != null)
			{
				return mLocalFrameBuffer.TryGetFrame();
			}
			return null;
		}

		public void Dispose()
		{
			if (mStream != null)
			{
				// The callback is detached before disposal so that the native stream no longer
				// calls into this object.
				mStream.OnFrame = null;
				mStream.Dispose();
				mStream = null;
			}
		}

		public RTCMediaStream GetInternalStream()
		{
			return mStream;
		}

		public FrameBuffer GetInternalBuffer()
		{
			return mLocalFrameBuffer;
		}

		public void SetVolume(double value)
		{
			if (mStream != null)
				mStream.SetVolume(value);
		}
	}
}
