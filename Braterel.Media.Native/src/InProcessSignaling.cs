using System.Collections.Generic;

namespace Braterel.Net
{
	/// <summary>
	/// The signaling transport: networks in one process reach each other by an address string.
	/// A network listens on an address; a network that connects to it gets one end of a new Link,
	/// and the listener accepts the other end. Each end sends text messages to the other.
	/// </summary>
	public class InProcessSignaling
	{
		private readonly object mLock = new object();
		private readonly Dictionary<string, Queue<Link>> mListeners = new Dictionary<string, Queue<Link>>();

		/// <summary>
		/// One end of a signaling connection. Messages arrive in the order they were sent; once
		/// either end is closed, nothing more is sent.
		/// </summary>
		public class Link
		{
			private readonly object mLock;
			private readonly Queue<string> mReceived = new Queue<string>();
			private Link mOther;
			private bool mClosed;

			internal Link(object transportLock)
			{
				mLock = transportLock;
			}

			internal static Link Pair(object transportLock)
			{
				Link a = new Link(transportLock);
				Link b = new Link(transportLock);
				a.mOther = b;
				b.mOther = a;
				return a;
			}

			internal Link Other { get { return mOther; } }

			/// <summary>
			/// True once this end or the other was closed.
			/// </summary>
			public bool IsClosed
			{
				get { lock (mLock) { return mClosed; } }
			}

			public void Send(string msg)
			{
				lock (mLock)
				{
					if (!mClosed)
						mOther.mReceived.Enqueue(msg);
				}
			}

			public bool TryReceive(out string msg)
			{
				lock (mLock)
				{
					return mReceived.TryDequeue(out msg);
				}
			}

			public void Close()
			{
				lock (mLock)
				{
					mClosed = true;
					mOther.mClosed = true;
				}
			}
		}

		/// <summary>
		/// False when someone listens on the address already.
		/// </summary>
		public bool Listen(string address)
		{
			lock (mLock)
			{
				return mListeners.TryAdd(address, new Queue<Link>());
			}
		}

		/// <summary>
		/// Frees the address; links not yet accepted are closed.
		/// </summary>
		public void StopListening(string address)
		{
			lock (mLock)
			{
				Queue<Link> waiting;
				if (mListeners.Remove(address, out waiting))
				{
					foreach (Link link in waiting)
						link.Close();
				}
			}
		}

		/// <summary>
		/// Returns this side's end of a new link, or null when nobody listens on the address.
		/// </summary>
		public Link Connect(string address)
		{
			lock (mLock)
			{
				Queue<Link> waiting;
				if (!mListeners.TryGetValue(address, out waiting))
					return null;
				Link link = Link.Pair(mLock);
				waiting.Enqueue(link.Other);
				return link;
			}
		}

		/// <summary>
		/// Takes the listener's end of the next link made to the address.
		/// </summary>
		public bool Accept(string address, out Link link)
		{
			lock (mLock)
			{
				link = null;
				Queue<Link> waiting;
				return mListeners.TryGetValue(address, out waiting) && waiting.TryDequeue(out link);
			}
		}
	}
}
