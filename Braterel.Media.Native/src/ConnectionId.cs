using System;

namespace Braterel.Net
{
	/// <summary>
	/// Names one connection of a network. Equal ids are equal values, so an id can key a
	/// dictionary. INVALID names no connection.
	/// </summary>
	public struct ConnectionId : IEquatable<ConnectionId>
	{
		public static readonly ConnectionId INVALID = new ConnectionId(-1);

		public readonly int id;

		public ConnectionId(int id)
		{
			this.id = id;
		}

		public bool Equals(ConnectionId other)
		{
			return id == other.id;
		}

		public override bool Equals(object obj)
		{
			return obj is ConnectionId && Equals((ConnectionId)obj);
		}

		public override int GetHashCode()
		{
			return id;
		}

		public static bool operator ==(ConnectionId a, ConnectionId b)
		{
			return a.id == b.id;
		}

		public static bool operator !=(ConnectionId a, ConnectionId b)
		{
			return a.id != b.id;
		}

		public override string ToString()
		{
			return id.ToString();
		}
	}
}
