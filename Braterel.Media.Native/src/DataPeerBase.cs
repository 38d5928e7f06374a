using System.Collections.Generic;
using Braterel.Common;
using Braterel.Net;
using WebRtcCSharp;

namespace Braterel.Net.Native
{
	/// <summary>
	/// What both data peers do alike: the configuration from the ICE servers, the two channels,
	/// the queues of outgoing signaling messages and received data, the connection state, cleanup
	/// and logging. CsDataPeer (polling) and WebRtcDataPeer (callback) fill these in from their
	/// native peer; callbacks may come from native threads, so the queues and state are locked.
	/// </summary>
	public abstract class DataPeerBase : ICsDataPeer
	{
		/// <summary>
		/// Both sides create the channels in this order, so each index names the same channel on
		/// both sides.
		/// </summary>
		protected const int RELIABLE_INDEX = 0;
		protected const int UNRELIABLE_INDEX = 1;
		protected static readonly string[] CHANNEL_LABELS = { "reliable", "unreliable" };

		private readonly object mLock = new object();
		private readonly ConnectionId mConnectionId;
		protected readonly IceServer[] mIceServers;
		protected readonly NativeWebRtcNetworkFactory mFactory;
		private readonly Queue<string> mSignalingMessages = new Queue<string>();
		private readonly Queue<KeyValuePair<byte[], bool>> mMessages = new Queue<KeyValuePair<byte[], bool>>();
		private bool mConnected;
		private bool mClosed;

		/// <summary>
		/// Calls OnSetup, so the native peer exists once the constructor returns.
		/// </summary>
		protected DataPeerBase(ConnectionId ownConnectionId, IceServer[] urls, NativeWebRtcNetworkFactory factory)
		{
			mConnectionId = ownConnectionId;
			mIceServers = urls;
			mFactory = factory;
			OnSetup();
		}

		public ConnectionId ConnectionId { get { return mConnectionId; } }

		public bool IsConnected
		{
			get { lock (mLock) { return mConnected && !mClosed; } }
		}

		public bool IsClosed
		{
			get { lock (mLock) { return mClosed; } }
		}

		public abstract void CreateOffer();

		public abstract void AddSignalingMessage(string msg);

		/// <summary>
		/// False while not connected.
		/// </summary>
		public bool SendData(byte[] data, int offset, int length, bool reliable)
		{
			if (!IsConnected)
				return false;
			Send(reliable ? RELIABLE_INDEX : UNRELIABLE_INDEX, data, offset, length);
			return true;
		}

		/// <summary>
		/// Sends on the channel of that index.
		/// </summary>
		protected abstract void Send(int index, byte[] data, int offset, int length);

		public bool DequeueSignalingMessage(out string msg)
		{
			lock (mLock)
			{
				return mSignalingMessages.TryDequeue(out msg);
			}
		}

		public bool DequeueMessage(out byte[] data, out bool reliable)
		{
			lock (mLock)
			{
				KeyValuePair<byte[], bool> message;
				bool found = mMessages.TryDequeue(out message);
				data = message.Key;
				reliable = message.Value;
				return found;
			}
		}

		/// <summary>
		/// Becomes connected the first time IsRtcReady is true.
		/// </summary>
		public virtual void Update()
		{
			if (!IsConnected && !IsClosed && IsRtcReady())
			{
				lock (mLock)
				{
					mConnected = true;
				}
				L("Connected.");
			}
		}

		protected void EnqueueSignalingMessage(string msg)
		{
			lock (mLock)
			{
				mSignalingMessages.Enqueue(msg);
			}
		}

		/// <summary>
		/// Queues a copy of the received bytes.
		/// </summary>
		protected void EnqueueMessage(DataBuffer buffer, bool reliable)
		{
			byte[] data = new byte[buffer.size()];
			buffer.CopyTo(data, (uint)data.Length);
			lock (mLock)
			{
				mMessages.Enqueue(new KeyValuePair<byte[], bool>(data, reliable));
			}
		}

		/// <summary>
		/// Marks the connection as ended or failed; the network then drops this peer.
		/// </summary>
		protected void SetClosed(string reason)
		{
			lock (mLock)
			{
				if (mClosed)
					return;
				mClosed = true;
			}
			L("Closed: " + reason);
		}

		/// <summary>
		/// Creates the native peer and its channels.
		/// </summary>
		protected abstract void OnSetup();

		/// <summary>
		/// Closes and frees the native peer.
		/// </summary>
		protected abstract void OnCleanup();

		/// <summary>
		/// True when the native peer is connected with both channels open.
		/// </summary>
		protected abstract bool IsRtcReady();

		protected PeerConnectionInterface.RTCConfiguration CreateConfiguration()
		{
			PeerConnectionInterface.RTCConfiguration config = new PeerConnectionInterface.RTCConfiguration();
			foreach (IceServer server in mIceServers)
			{
				PeerConnectionInterface.IceServer iceServer = new PeerConnectionInterface.IceServer();
				iceServer.uri = server.Url;
				if (server.Username != null)
					iceServer.username = server.Username;
				if (server.Credential != null)
					iceServer.password = server.Credential;
				config.servers.Add(iceServer);
			}
			return config;
		}

		/// <summary>
		/// The reliable channel is ordered with retransmits; the unreliable one is neither.
		/// </summary>
		protected static DataChannelInit CreateChannelConfig(int index)
		{
			DataChannelInit init = new DataChannelInit();
			if (index == UNRELIABLE_INDEX)
			{
				init.ordered = false;
				init.maxRetransmits = 0;
			}
			return init;
		}

		public void Dispose()
		{
			SetClosed("disposed");
			OnCleanup();
		}

		protected void L(string msg)
		{
			SLog.L(GetType().Name + " " + mConnectionId + ": " + msg);
		}

		protected void LW(string msg)
		{
			SLog.LW(GetType().Name + " " + mConnectionId + ": " + msg);
		}
	}
}
