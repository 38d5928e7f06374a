using Braterel.Net;

namespace Braterel.Media
{
	/// <summary>
	/// A network that also captures local media and gives each connection's remote media.
	/// ConnectionId.INVALID stands for the local side.
	/// </summary>
	public interface IMediaNetwork : INetwork
	{
		void Configure(MediaConfig config);

		MediaConfigurationState GetConfigurationState();

		string GetConfigurationError();

		void ResetConfiguration();

		RawFrame TryGetFrame(ConnectionId id);

		void SetVolume(double volume, ConnectionId id);

		bool HasAudioTrack(ConnectionId remoteUserId);

		bool HasVideoTrack(ConnectionId remoteUserId);
	}
}
