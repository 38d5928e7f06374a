namespace Braterel.Net
{
	/// <summary>
	/// Kinds of network events.
	/// </summary>
	public enum NetEventType
	{
		/// <summary>StartServer: the network now listens on the address.</summary>
		ServerStarted,
		/// <summary>StartServer: the address is taken, or the network listens already.</summary>
		ServerFailed,
		/// <summary>A connection, outgoing or incoming, is ready for data.</summary>
		NewConnection,
		/// <summary>Connect: nobody listens on the address, or the peers could not connect.</summary>
		ConnectionFailed,
		/// <summary>A connection ended, on this side or the other.</summary>
		Disconnected,
		ReliableMessageReceived,
		UnreliableMessageReceived
	}
}
