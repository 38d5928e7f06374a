namespace Braterel.Net
{
	/// <summary>
	/// One network event: its kind, the connection it concerns (INVALID for server events), the
	/// bytes of a received message, and the address for server and failure events.
	/// </summary>
	public struct NetworkEvent
	{
		private NetEventType mType;
		public NetEventType Type { get { return mType; } }
		private ConnectionId mConnectionId;
		public ConnectionId ConnectionId { get { return mConnectionId; } }
		private byte[] mData;
		public byte[] Data { get { return mData; } }
		private string mInfo;
		public string Info { get { return mInfo; } }

		public NetworkEvent(NetEventType type, ConnectionId id, byte[] data, string info)
		{
			mType = type;
			mConnectionId = id;
			mData = data;
			mInfo = info;
		}
	}
}
