using System;
using Braterel.Net;
using WebRtcCSharp;

namespace Braterel.Net.Native
{
	/// <summary>
	/// Data peer for the callback path over an RTCPeerConnection: its offer and answer arrive
	/// through an RTCCreateSessionDescriptionObserver, and its channels report data and their end
	/// by their events. A signaling message is a session description: its type, a space, its sdp.
	/// </summary>
	public class WebRtcDataPeer : DataPeerBase
	{
		protected RTCPeerConnection mPeer;
		protected PeerConnectionInterface.RTCOfferAnswerOptions mOfferOptions = new PeerConnectionInterface.RTCOfferAnswerOptions();
		private RTCDataChannel[] mChannels;
		/// <summary>
		/// Kept in a field: the native peer may call it after CreateOffer or CreateAnswer returned.
		/// </summary>
		private DescriptionObserver mDescriptionObserver;

		private class DescriptionObserver : RTCCreateSessionDescriptionObserver
		{
			private readonly WebRtcDataPeer mParent;

			public DescriptionObserver(WebRtcDataPeer parent)
			{
				mParent = parent;
			}

			public override void OnSuccess(RTCSessionDescription desc)
			{
				mParent.OnLocalDescription(desc);
			}

			public override void OnFailure(string error)
			{
				mParent.SetClosed("no session description: " + error);
			}
		}

		public WebRtcDataPeer(ConnectionId ownConnectionId, IceServer[] urls, NativeWebRtcNetworkFactory factory)
			: base(ownConnectionId, urls, factory)
		{
		}

		protected override void OnSetup()
		{
			mPeer = mFactory.NativeFactory.CreatePeerConnection(CreateConfiguration());
			mDescriptionObserver = new DescriptionObserver(this);
			mChannels = new RTCDataChannel[CHANNEL_LABELS.Length];
			for (int i = 0; i < mChannels.Length; i++)
			{
				using (DataChannelRef channel = mPeer.CreateDataChannel(CHANNEL_LABELS[i], CreateChannelConfig(i)))
				{
					mChannels[i] = new RTCDataChannel(channel);
				}
				bool reliable = i == RELIABLE_INDEX;
				mChannels[i].OnMessage = buffer => EnqueueMessage(buffer, reliable);
				mChannels[i].OnClose = () => SetClosed("the connection ended");
			}
		}

		public override void CreateOffer()
		{
			mPeer.CreateOffer(mDescriptionObserver, mOfferOptions);
		}

		/// <summary>
		/// Takes the other side's description and answers an offer. A message that is no
		/// description, or one the native peer refuses, ends the connection.
		/// </summary>
		public override void AddSignalingMessage(string msg)
		{
			int split = msg.IndexOf(' ');
			bool accepted = false;
			if (split > 0)
			{
				using (RTCSessionDescription desc = new RTCSessionDescription(msg.Substring(0, split), msg.Substring(split + 1)))
				{
					accepted = mPeer.SetRemoteDescription(desc);
				}
			}
			if (!accepted)
			{
				SetClosed("signaling error " + msg);
			}
			else if (msg.StartsWith("offer "))
			{
				mPeer.CreateAnswer(mDescriptionObserver, mOfferOptions);
			}
		}

		private void OnLocalDescription(RTCSessionDescription desc)
		{
			mPeer.SetLocalDescription(desc);
			EnqueueSignalingMessage(desc.type() + " " + desc.sdp());
			desc.Dispose();
		}

		protected override void Send(int index, byte[] data, int offset, int length)
		{
			mChannels[index].Send(data, (uint)offset, (uint)length);
		}

		protected override bool IsRtcReady()
		{
			return Array.TrueForAll(mChannels, channel => channel.state() == DataChannelInterface.DataState.kOpen);
		}

		/// <summary>
		/// Disposing the native peer closes the connection on both sides.
		/// </summary>
		protected override void OnCleanup()
		{
			if (mPeer != null)
			{
				mPeer.Dispose();
				mPeer = null;
				foreach (RTCDataChannel channel in mChannels)
				{
					channel.Dispose();
				}
			}
		}
	}
}
