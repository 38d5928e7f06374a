using System;
using Braterel.Net;
using WebRtcCSharp;

namespace Braterel.Net.Native
{
	/// <summary>
	/// Data peer for the callback path over an RTCPeerConnection. Only its native peer is made so
	/// far: its signaling and channels are not written yet, so it never connects, and offering or
	/// answering throws NotSupportedException.
	/// </summary>
	public class WebRtcDataPeer : DataPeerBase
	{
		protected RTCPeerConnection mPeer;
		protected PeerConnectionInterface.RTCOfferAnswerOptions mOfferOptions = new PeerConnectionInterface.RTCOfferAnswerOptions();

		public WebRtcDataPeer(ConnectionId ownConnectionId, IceServer[] urls, NativeWebRtcNetworkFactory factory)
			: base(ownConnectionId, urls, factory)
		{
		}

		protected override void OnSetup()
		{
			mPeer = mFactory.NativeFactory.CreatePeerConnection(CreateConfiguration());
		}

		public override void CreateOffer()
		{
			throw new NotSupportedException("WebRtcDataPeer has no signaling yet");
		}

		public override void AddSignalingMessage(string msg)
		{
			throw new NotSupportedException("WebRtcDataPeer has no signaling yet");
		}

		public override bool SendData(byte[] data, int offset, int length, bool reliable)
		{
			return false;
		}

		protected override bool IsRtcReady()
		{
			return false;
		}

		protected override void OnCleanup()
		{
			if (mPeer != null)
			{
				mPeer.Dispose();
				mPeer = null;
			}
		}
	}
}
