/*
 * Media network built on NativeWebRtcNetwork. Configure builds a local stream from a MediaConfig
 * and attaches it to every connected peer, and CreatePeer attaches the current stream to each new
 * peer. The query methods route frames, audio, volume and track checks to the peer for a
 * connection id; ConnectionId.INVALID addresses the local stream. mUsePolling selects one of two
 * matching pairs, CsMediaStream with CsMediaPeer or CallbackCsMediaStream with MediaPeer, and the
 * casts assume both sides come from the same pair. The configuration state moves from
 * NotConfigured through Configuring to Successful or Failed, and ResetConfiguration returns it to
 * NotConfigured.
 */
using System;
using System.Collections.Generic;
using Braterel.Common;
using Braterel.Media;
using Braterel.Net;
using Braterel.Net.Native;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
	public class NativeMediaNetwork : NativeWebRtcNetwork, IMediaNetwork
	{
		protected MediaConfig mConfig;
		protected ICsMediaStream mLocalMediaStream;
		protected NativeWebRtcCallFactory mCallFactory;
		protected MediaConfigurationState mConfigurationState;
		protected string mConfigurationError;

		/// <summary>
		/// Returns null when the local stream is a CsMediaStream, which is the case in polling
		/// mode.
		/// </summary>
		protected WebRtcCSharp.RTCMediaStream mLocalStream
		{ get 
			{ 
				CallbackCsMediaStream stream = mLocalMediaStream as CallbackCsMediaStream;
				if (stream == null)
					return null;
				return stream.GetInternalStream();
			} 
		}
		protected FrameBuffer mLocalFrameBuffer
		{
			get
			{
				CallbackCsMediaStream stream = mLocalMediaStream as CallbackCsMediaStream;
				if (stream == null)
					return null;
				return stream.GetInternalBuffer();
			}
		}
		/// <summary>
		/// Readonly and set to true here, so every stream and peer created by this class uses the
		/// polling pair.
		/// </summary>
		private readonly bool mUsePolling = true;
		
		public NativeMediaNetwork(SignalingConfig signalingConfig, IceServer[] urls, NativeWebRtcCallFactory factory) : base(signalingConfig, urls, factory.NetworkFactory)
	 {
		 mCallFactory = factory;
		 mConfigurationState = MediaConfigurationState.NotConfigured;
	 }

		public virtual void Configure(MediaConfig config)
		{
			SLog.L("NativeMediaCall.Configure");
			mConfig = config;
			mConfigurationState = MediaConfigurationState.Configuring;

			// The old stream is removed from every peer before it is disposed, so no peer keeps a
			// disposed stream.
			if (mLocalMediaStream != null)
			{
				OnLocalStreamRemoval();
				
				mLocalMediaStream.Dispose();
				mLocalMediaStream = null;
			}

			bool failed = false;
			// With neither audio nor video requested, no stream is created and the state still
			// ends as Successful.
			if (config.Audio || config.Video)
			{
				
				mLocalMediaStream = CreateLocalStream(mConfig);
				if (mLocalMediaStream != null)
				{
					SLog.L("CreateLocalStream");
					OnLocalStreamAdded();
				}
				else
				{
					failed = true;
				}
			}

			if (failed)
			{
				SLog.L("MediaConfigurationState.Failed");
				mConfigurationState = MediaConfigurationState.Failed;
				mConfigurationError = "Failed to create a local media stream. No audio or video device found that satisfies the given configuration.";
			}
			else
			{
				SLog.L("MediaConfigurationState.Successful");
				mConfigurationState = MediaConfigurationState.Successful;
			}
		}

		//create the media stream (for user media capturing)
		private ICsMediaStream CreateLocalStream(MediaConfig config)
		{
			ICsMediaStream stream;
			//use callback stream or polling stream
			if (mUsePolling)
			{
				stream = new CsMediaStream();
			}
			else
			{
				stream = new CallbackCsMediaStream();
			}

			// A stream whose Create fails is disposed at once, and null is returned.
			if (stream.Create(Factory, config))
			{
				return stream;
			}
			else
			{
				stream.Dispose();
				return null;
			}
		}


		/// <summary>
		/// Returns null for an unknown id or for a peer that is not an IMediaPeer.
		/// </summary>
		public IMediaPeer GetConnectedPeer(ConnectionId id)
		{
			ICsDataPeer peer;
			if (IdToConnection.TryGetValue(id, out peer))
			{
				return peer as IMediaPeer;
			}
			return null;
		}

		protected virtual void OnLocalStreamAdded()
		{
			foreach (KeyValuePair<ConnectionId, ICsDataPeer> pair in IdToConnection)
			{
				IMediaPeer anyPeer;
				anyPeer = pair.Value as IMediaPeer;
				AddLocalStreamTo(anyPeer);
			}
		}

		/// <summary>
		/// The peer and stream casts must match the mode; a mismatched type becomes null here.
		/// </summary>
		private void AddLocalStreamTo(IMediaPeer anyMediaPeer)
		{
			if (mUsePolling)
			{
				CsMediaPeer peer = anyMediaPeer as CsMediaPeer;
				CsMediaStream stream = mLocalMediaStream as CsMediaStream;
				peer.AddLocalStream(stream);
			}
			else
			{
				MediaPeer peer = anyMediaPeer as MediaPeer;
				CallbackCsMediaStream stream = mLocalMediaStream as CallbackCsMediaStream;
				peer.AddLocalStream(stream);
			}
		}

		protected virtual void OnLocalStreamRemoval()
		{
			foreach (KeyValuePair<ConnectionId, ICsDataPeer> pair in IdToConnection)
			{
				IMediaPeer anyPeer;
				anyPeer = pair.Value as IMediaPeer;
				if (mUsePolling)
				{
					CsMediaPeer peer = anyPeer as CsMediaPeer;
					CsMediaStream stream = mLocalMediaStream as CsMediaStream;
					peer.RemoveLocalStream(stream);
				}
				else
				{
					MediaPeer peer = anyPeer as MediaPeer;
					CallbackCsMediaStream stream = mLocalMediaStream as CallbackCsMediaStream;
					peer.RemoveLocalStream(stream);
				}
			}
		}

		public MediaConfigurationState GetConfigurationState()
		{
			return mConfigurationState;
		}

		public string GetConfigurationError()
		{
			return mConfigurationError;
		}

		public void ResetConfiguration()
		{
			mConfigurationError = null;
			mConfigurationState = MediaConfigurationState.NotConfigured;
		}

		protected override ICsDataPeer CreatePeer(ConnectionId peerId, IceServer[] urls, NativeWebRtcNetworkFactory factory)
		{
			if (urls == null)
				throw new ArgumentNullException("urls must not be null");
			// Raw audio is taken only from a NativeMediaConfig. Before Configure, or with a plain
			// MediaConfig, it stays false.
			bool rawAudio = false;

			NativeMediaConfig config = mConfig as NativeMediaConfig;
			if (config != null)
			{
				rawAudio = config.AudioOptions.rawAudioAccess;
			}

			IMediaPeer peer = null;
			if (mUsePolling)
			{
				if (rawAudio)
				{
					// The request is only logged; the peer is still created, without raw audio.
					SLog.LE("Raw audio access not supported by PollingMediaPeer");
				}
				peer = new CsMediaPeer(peerId, urls, factory);
			}
			else
			{
				peer = new MediaPeer(peerId, urls, factory, mConfig.Format, rawAudio);
			}
			// Peers created after Configure receive the stream here, while peers that already
			// existed got it in OnLocalStreamAdded.
			if (mLocalMediaStream != null)
				AddLocalStreamTo(peer);
			return peer;
		}

		public virtual RawFrame TryGetFrame(ConnectionId id)
		{
			// INVALID addresses the local capture stream; any other id addresses a connected peer.
			if (id == ConnectionId.INVALID)
			{
				if (mLocalMediaStream != null)
				{
					return mLocalMediaStream.TryGetFrame();
				}
			}
			else
			{
				ICsDataPeer peer;
				if (IdToConnection.TryGetValue(id, out peer))
				{
					IMediaPeer mediaPeer = peer as IMediaPeer;
					if (mediaPeer != null)
					{
						return mediaPeer.TryGetRemoteFrame();
					}
				}
			}
			return null;
		}
		/// <summary>
		/// There is no local path: only connected peers return audio, and an unknown id yields
		/// null.
		/// </summary>
		public virtual AudioFrames DequeueAudioFrames(ConnectionId id)
		{
			ICsDataPeer peer;
			if (IdToConnection.TryGetValue(id, out peer))
			{
				IMediaPeer mediaPeer = peer as IMediaPeer;
				if (mediaPeer != null)
				{
					return mediaPeer.DequeueRemoteAudioFrames();
				}
			}
			return null;
		}

		public virtual void SetVolume(double volume, ConnectionId id)
		{
			ICsDataPeer peer;
			if (IdToConnection.TryGetValue(id, out peer))
			{
				IMediaPeer mp = peer as IMediaPeer;
				if (mp != null)
				{
					mp.SetVolume(volume);
				}
			}
			// INVALID also sets the volume of the local stream.
			if (id == ConnectionId.INVALID && mLocalMediaStream != null)
			{
				mLocalMediaStream.SetVolume(volume);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The base class is disposed first, then the local stream, and the call factory is
			// notified last.
			base.Dispose(disposing);
		 if (disposing)
		 {
			DisposeLocalStream();
				mCallFactory.OnNetworkDisposed(this);
		 }
		}

		private void DisposeLocalStream()
		{
			if (mLocalMediaStream != null)
			{
				mLocalMediaStream.Dispose();
				mLocalMediaStream = null;
			}
		}

		/// <summary>
		/// Returns false for an unknown id or for a peer that is not an IMediaPeer.
		/// </summary>
		public bool HasAudioTrack(ConnectionId remoteUserId)
		{
			ICsDataPeer dataPeer;
			if (IdToConnection.TryGetValue(remoteUserId, out dataPeer))
			{
				IMediaPeer peer = dataPeer as IMediaPeer;
				if (peer != null)
				{
					return peer.HasAudioTrack();
				}
			}
			return false;
		}

		public bool HasVideoTrack(ConnectionId remoteUserId)
		{
			ICsDataPeer dataPeer;
			if (IdToConnection.TryGetValue(remoteUserId, out dataPeer))
			{
				IMediaPeer peer = dataPeer as IMediaPeer;
				if (peer != null)
				{
					return peer.HasVideoTrack();
				}
			}
			return false;
		}
	}
}
