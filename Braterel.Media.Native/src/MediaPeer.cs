/*
 * Callback variant of a media peer. It offers to receive audio and video. When the peer connection
 * reports a remote RTCMediaStream through OnAddStream, it routes that stream's video frames into a
 * FrameBuffer. If raw audio access was requested, it also registers an AudioFramesBuffer as the
 * audio callback. The application polls TryGetRemoteFrame and DequeueRemoteAudioFrames, and
 * OnCleanup detaches both callbacks and disposes the remote stream.
 */
using Braterel.Common;
using Braterel.Media;
using Braterel.Net;
using Braterel.Net.Native;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
	public class MediaPeer : WebRtcDataPeer, IMediaPeer
	{
		protected RTCMediaStream mRemoteStream;
		protected FrameBuffer mBuffer;
		protected AudioFramesBuffer mAudioBuffer;

		public MediaPeer(ConnectionId ownConnectionId, IceServer[] urls, NativeWebRtcNetworkFactory factory, FramePixelFormat format, bool rawAudioAccess = false) : base(ownConnectionId, urls, factory)
		{
			// The value 1 asks to receive both audio and video in offers.
			mOfferOptions = new PeerConnectionInterface.RTCOfferAnswerOptions
			{
				offer_to_receive_audio = 1,
				offer_to_receive_video = 1
			};

			// Created in the constructor so that frames can be accepted as soon as a remote stream
			// appears. mAudioBuffer stays null without rawAudioAccess, which turns audio queueing
			// off.
			mBuffer = new FrameBuffer(format);
			if (rawAudioAccess)
			{
				mAudioBuffer = new AudioFramesBuffer();
			}
		}

		protected override void OnSetup()
		{
			base.OnSetup();

			mPeer.OnAddStream = OnAddStream;
		}

		public void AddLocalStream(ICsMediaStream istream)
		{
			// Expects a CallbackCsMediaStream; any other ICsMediaStream type becomes null here.
			CallbackCsMediaStream stream = istream as CallbackCsMediaStream;
			mPeer.AddStream(stream.GetInternalStream());
		}

		public void RemoveLocalStream(ICsMediaStream istream)
		{
			CallbackCsMediaStream stream = istream as CallbackCsMediaStream;
			mPeer.RemoveStream(stream.GetInternalStream());
		}

		public void SetVolume(double volume)
		{
			if (mRemoteStream != null)
			{
				mRemoteStream.SetVolume(volume);
			}
		}

		public bool HasAudioTrack()
		{
			return mRemoteStream != null && mRemoteStream.HasAudioTrack();
		}

		public bool HasVideoTrack()
		{
			return mRemoteStream != null && mRemoteStream.HasVideoTrack();
		}


		/// <summary>
		/// The audio callback is registered only when raw audio access was requested at
		/// construction.
		/// </summary>
		protected virtual void OnAddStream(RTCMediaStream stream)
		{
			mRemoteStream = stream;

			mRemoteStream.OnFrame = RemoteStream_OnFrame;
			if(mAudioBuffer != null)
			{
				LW("Using custom Audio Callback. This functionality is experimental.");
				mRemoteStream.RegisterAudioCallback(mAudioBuffer);
			}
		}

		protected override bool IsRtcReady()
		{
			return base.IsRtcReady();
		}

		protected virtual void RemoteStream_OnFrame(RTCVideoFrame frame)
		{
			if(mBuffer != null)
			{
				mBuffer.OnFrame(frame);
			}
		}

		/// <summary>
		/// Returns null unless a new remote frame arrived since the previous call.
		/// </summary>
		public RawFrame TryGetRemoteFrame()
		{
			return mBuffer.TryGetFrame();
		}
		/// <summary>
		/// Returns null when raw audio access is off or no block is queued.
		/// </summary>
		public AudioFrames DequeueRemoteAudioFrames()
		{
			if (mAudioBuffer == null)
				return null;
			return mAudioBuffer.Dequeue();
		}
		protected override void OnCleanup()
		{
			base.OnCleanup();

			// Both callbacks are detached before Dispose so that no frame or audio block is
			// delivered into a released stream. Unregistering uses the same instance that
			// OnAddStream registered.
			if (mRemoteStream != null)
			{
				mRemoteStream.OnFrame = null;
				if (mAudioBuffer != null)
				{
					mRemoteStream.UnregisterAudioCallback(mAudioBuffer);
				}
				L("Dispose remote stream.");
				mRemoteStream.Dispose();
				mRemoteStream = null;
			}
		}
	}
}
