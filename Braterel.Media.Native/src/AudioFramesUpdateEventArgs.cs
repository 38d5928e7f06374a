/*
 * Event arguments of type AudioFramesUpdate that carry one AudioFrames block and the connection it
 * belongs to. A connection id of INVALID marks a local source; any other id marks a remote one.
 */
using Braterel.Net;

namespace Braterel.Media.Native
{
  public class AudioFramesUpdateEventArgs : CallEventArgs
	{
		ConnectionId mConnectionId = ConnectionId.INVALID; public ConnectionId ConnectionId { get { return mConnectionId; } }

		private AudioFrames mFrame;
		public AudioFrames Frame { get { return mFrame; } }
		private int mTrackId;
		public int TrackId { get { return mTrackId; } }
		/// <summary>
		/// True if the update is from a remote media stream
		/// </summary>
		public bool IsRemote { get { return mConnectionId != ConnectionId.INVALID; } }

		/// <summary>
		/// The frames object is kept by reference.
		/// </summary>
		public AudioFramesUpdateEventArgs(ConnectionId conId, AudioFrames frames) : base(CallEventType.AudioFramesUpdate)
		{
			mConnectionId = conId;
			mFrame = frames;
		}
	}
}
