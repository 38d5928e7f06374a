using System;
using System.Collections.Generic;
using System.Linq;
using Braterel.Common;
using Braterel.Net;

namespace Braterel.Net.Native
{
	/// <summary>
	/// A network of native peers. For each signaling connection, outgoing or incoming, CreatePeer
	/// makes the peer; the connecting side offers, the listening side answers, and their signaling
	/// messages travel over the transport of the SignalingConfig. A peer that connects enters
	/// IdToConnection. Update moves signaling and data along.
	/// </summary>
	public class NativeWebRtcNetwork : INetwork
	{
		/// <summary>
		/// A peer still in signaling, with its end of the signaling link.
		/// </summary>
		private class SignalingPeer
		{
			public ICsDataPeer Peer;
			public InProcessSignaling.Link Link;
			public bool Outgoing;
		}

		private readonly InProcessSignaling mSignaling;
		private readonly IceServer[] mIceServers;
		private readonly NativeWebRtcNetworkFactory mFactory;
		private readonly Dictionary<ConnectionId, ICsDataPeer> mIdToConnection = new Dictionary<ConnectionId, ICsDataPeer>();
		private readonly Dictionary<ConnectionId, SignalingPeer> mSignalingPeers = new Dictionary<ConnectionId, SignalingPeer>();
		private readonly Queue<NetworkEvent> mEvents = new Queue<NetworkEvent>();
		private string mServerAddress;
		private int mNextId;

		protected NativeWebRtcNetworkFactory Factory { get { return mFactory; } }

		/// <summary>
		/// The connected peers.
		/// </summary>
		protected Dictionary<ConnectionId, ICsDataPeer> IdToConnection { get { return mIdToConnection; } }

		public NativeWebRtcNetwork(SignalingConfig signalingConfig, IceServer[] urls, NativeWebRtcNetworkFactory factory)
		{
			mSignaling = signalingConfig.Transport;
			mIceServers = urls;
			mFactory = factory;
		}

		/// <summary>
		/// Makes the peer of a new connection. Derived networks make their own kind of peer.
		/// </summary>
		protected virtual ICsDataPeer CreatePeer(ConnectionId peerId, IceServer[] urls, NativeWebRtcNetworkFactory factory)
		{
			return new CsDataPeer(peerId, urls, factory);
		}

		public void StartServer(string address)
		{
			if (mServerAddress == null && mSignaling.Listen(address))
			{
				mServerAddress = address;
				mEvents.Enqueue(new NetworkEvent(NetEventType.ServerStarted, ConnectionId.INVALID, null, address));
			}
			else
			{
				SLog.LW("Can not listen on " + address);
				mEvents.Enqueue(new NetworkEvent(NetEventType.ServerFailed, ConnectionId.INVALID, null, address));
			}
		}

		public ConnectionId Connect(string address)
		{
			ConnectionId id = new ConnectionId(++mNextId);
			InProcessSignaling.Link link = mSignaling.Connect(address);
			if (link == null)
			{
				SLog.LW("Nobody listens on " + address);
				mEvents.Enqueue(new NetworkEvent(NetEventType.ConnectionFailed, id, null, address));
				return id;
			}
			AddSignalingPeer(id, link, true).CreateOffer();
			return id;
		}

		private ICsDataPeer AddSignalingPeer(ConnectionId id, InProcessSignaling.Link link, bool outgoing)
		{
			ICsDataPeer peer = CreatePeer(id, mIceServers, mFactory);
			mSignalingPeers[id] = new SignalingPeer { Peer = peer, Link = link, Outgoing = outgoing };
			return peer;
		}

		public void Update()
		{
			InProcessSignaling.Link incoming;
			while (mServerAddress != null && mSignaling.Accept(mServerAddress, out incoming))
			{
				AddSignalingPeer(new ConnectionId(++mNextId), incoming, false);
			}
			foreach (KeyValuePair<ConnectionId, SignalingPeer> pair in mSignalingPeers.ToList())
			{
				UpdateSignaling(pair.Key, pair.Value);
			}
			foreach (KeyValuePair<ConnectionId, ICsDataPeer> pair in mIdToConnection.ToList())
			{
				UpdateConnection(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// A connected peer leaves signaling; its link is left open, as the other side may still
		/// be reading it. A peer that failed, or whose link the other side closed, is dropped.
		/// </summary>
		private void UpdateSignaling(ConnectionId id, SignalingPeer signaling)
		{
			string msg;
			while (signaling.Link.TryReceive(out msg))
			{
				signaling.Peer.AddSignalingMessage(msg);
			}
			signaling.Peer.Update();
			while (signaling.Peer.DequeueSignalingMessage(out msg))
			{
				signaling.Link.Send(msg);
			}

			if (signaling.Peer.IsConnected)
			{
				mSignalingPeers.Remove(id);
				mIdToConnection[id] = signaling.Peer;
				mEvents.Enqueue(new NetworkEvent(NetEventType.NewConnection, id, null, null));
			}
			else if (signaling.Peer.IsClosed || signaling.Link.IsClosed)
			{
				Disconnect(id);
			}
		}

		private void UpdateConnection(ConnectionId id, ICsDataPeer peer)
		{
			peer.Update();
			byte[] data;
			bool reliable;
			while (peer.DequeueMessage(out data, out reliable))
			{
				NetEventType type = reliable ? NetEventType.ReliableMessageReceived : NetEventType.UnreliableMessageReceived;
				mEvents.Enqueue(new NetworkEvent(type, id, data, null));
			}
			if (peer.IsClosed)
			{
				Disconnect(id);
			}
		}

		/// <summary>
		/// Ends a connection: Disconnected for a connected one, ConnectionFailed for an outgoing
		/// one still in signaling.
		/// </summary>
		public void Disconnect(ConnectionId id)
		{
			ICsDataPeer peer;
			SignalingPeer signaling;
			if (mIdToConnection.Remove(id, out peer))
			{
				peer.Dispose();
				mEvents.Enqueue(new NetworkEvent(NetEventType.Disconnected, id, null, null));
			}
			else if (mSignalingPeers.Remove(id, out signaling))
			{
				signaling.Link.Close();
				signaling.Peer.Dispose();
				if (signaling.Outgoing)
					mEvents.Enqueue(new NetworkEvent(NetEventType.ConnectionFailed, id, null, null));
			}
		}

		public bool SendData(ConnectionId id, byte[] data, int offset, int length, bool reliable)
		{
			ICsDataPeer peer;
			if (mIdToConnection.TryGetValue(id, out peer))
			{
				return peer.SendData(data, offset, length, reliable);
			}
			return false;
		}

		public bool Dequeue(out NetworkEvent evt)
		{
			return mEvents.TryDequeue(out evt);
		}

		public void Shutdown()
		{
			if (mServerAddress != null)
			{
				mSignaling.StopListening(mServerAddress);
				mServerAddress = null;
			}
			foreach (ConnectionId id in mIdToConnection.Keys.Concat(mSignalingPeers.Keys).ToList())
			{
				Disconnect(id);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Shutdown();
			}
		}
	}
}
