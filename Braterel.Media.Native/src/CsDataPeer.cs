/*
 * Moves one polling native peer through signaling and data. The base constructor calls OnSetup,
 * which makes the peer and both channels in index order. Update then drains, in this order, queued
 * signaling messages, signaling errors and channel messages into the base queues, checks for a
 * disconnect, and finally lets the base decide whether the peer is connected.
 */
using Braterel.Net;
using WebRtcCSharp;

namespace Braterel.Net.Native
{
	/// <summary>
	/// Data peer for the polling path: the native polling peer queues its signaling messages,
	/// errors and received data, and Update reads them out.
	/// </summary>
	public class CsDataPeer : DataPeerBase
	{
		protected PollingPeerRef mPeer;
		private bool mIsOfferer;
		private bool mAnswered;
		private DataBuffer mReceiveBuffer = new DataBuffer();

		public CsDataPeer(ConnectionId ownConnectionId, IceServer[] urls, NativeWebRtcNetworkFactory factory)
			: base(ownConnectionId, urls, factory)
		{
		}

		protected override void OnSetup()
		{
			mPeer = mFactory.NativeFactory.CreatePollingPeer(CreateConfiguration());
			for (int i = 0; i < CHANNEL_LABELS.Length; i++)
			{
				mPeer.CreateDataChannel(CHANNEL_LABELS[i], CreateChannelConfig(i));
			}
		}

		public override void CreateOffer()
		{
			mIsOfferer = true;
			mPeer.CreateOffer();
		}

		/// <summary>
		/// The answering side answers the first message, which is the offer.
		/// </summary>
		public override void AddSignalingMessage(string msg)
		{
			mPeer.AddSignalingMessage(msg);
			// Only the answering side answers, and only once, right after the first message has
			// been added. Without mAnswered, every later message would start a new answer.
			if (!mIsOfferer && !mAnswered)
			{
				mAnswered = true;
				mPeer.CreateAnswer();
			}
		}

		protected override void Send(int index, byte[] data, int offset, int length)
		{
			mPeer.Send(index, data, (uint)offset, (uint)length);
		}

		public override void Update()
		{
			if (mPeer == null)
				return;
			mPeer.Update();
			while (mPeer.HasSignalingMessage())
			{
				EnqueueSignalingMessage(mPeer.DequeueSignalingMessage());
			}
			while (mPeer.HasSignalingError())
			{
				SetClosed("signaling error " + mPeer.DequeueSignalingError());
			}
			int index = -1;
			// mReceiveBuffer can be reused for each message because EnqueueMessage copies its
			// bytes before the next dequeue overwrites them.
			while (mPeer.DequeueDataChannelMessage(ref index, mReceiveBuffer))
			{
				EnqueueMessage(mReceiveBuffer, index == RELIABLE_INDEX);
			}
			// Every state at or after Disconnecting in the enum order closes the peer.
			if (mPeer.GetConnectionState() >= PollingPeer.ConnectionState.Disconnecting)
			{
				SetClosed("the connection ended");
			}
			// The base runs last, so a peer closed above is never marked connected, since the base
			// checks IsClosed first.
			base.Update();
		}

		protected override bool IsRtcReady()
		{
			// Both channels must be open, because the count has to equal the two labels.
			return mPeer.GetConnectionState() == PollingPeer.ConnectionState.Connected
				&& mPeer.CountOpenedDataChannels() == CHANNEL_LABELS.Length;
		}

		protected override void OnCleanup()
		{
			if (mPeer != null)
			{
				mPeer.Close();
				mPeer.Dispose();
				mPeer = null;
			}
		}
	}
}
