using System;
using Braterel.Net;

namespace Braterel.Net.Native
{
	/// <summary>
	/// One peer connection of a network, with a reliable and an unreliable data channel. The
	/// network hands its signaling messages to the other side and calls Update to move it along.
	/// </summary>
	public interface ICsDataPeer : IDisposable
	{
		ConnectionId ConnectionId { get; }

		/// <summary>
		/// True once both channels are open.
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// True once the connection ended or failed, or the peer was disposed.
		/// </summary>
		bool IsClosed { get; }

		/// <summary>
		/// Makes this side the offering one. The other side answers the offer it is given.
		/// </summary>
		void CreateOffer();

		void AddSignalingMessage(string msg);

		bool DequeueSignalingMessage(out string msg);

		/// <summary>
		/// False while the peer is not connected.
		/// </summary>
		bool SendData(byte[] data, int offset, int length, bool reliable);

		bool DequeueMessage(out byte[] data, out bool reliable);

		void Update();
	}
}
