using Braterel.Media;
using Braterel.Net.Native;

namespace Braterel.Media.Native
{
	/// <summary>
	/// A data peer that also carries media: the other side's stream is this peer's remote stream.
	/// </summary>
	public interface IMediaPeer : ICsDataPeer
	{
		RawFrame TryGetRemoteFrame();

		AudioFrames DequeueRemoteAudioFrames();

		bool HasAudioTrack();

		bool HasVideoTrack();

		void SetVolume(double volume);
	}
}
