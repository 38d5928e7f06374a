using System;

namespace Braterel.Net
{
	/// <summary>
	/// A network of peer connections. Events of every call come out of Dequeue in order; Update
	/// moves signaling and data along.
	/// </summary>
	public interface INetwork : IDisposable
	{
		/// <summary>
		/// Listens for incoming connections on the address. Reports ServerStarted or ServerFailed.
		/// </summary>
		void StartServer(string address);

		/// <summary>
		/// Connects to a network that listens on the address. Returns the id the connection will
		/// have; reports NewConnection or ConnectionFailed with that id.
		/// </summary>
		ConnectionId Connect(string address);

		void Disconnect(ConnectionId id);

		/// <summary>
		/// Sends on the reliable or the unreliable channel. False when no such connection exists.
		/// </summary>
		bool SendData(ConnectionId id, byte[] data, int offset, int length, bool reliable);

		void Update();

		bool Dequeue(out NetworkEvent evt);

		/// <summary>
		/// Stops listening and ends every connection.
		/// </summary>
		void Shutdown();
	}
}
