using System;
using Braterel.Media;
using Braterel.Net.Native;

namespace Braterel.Media.Native
{
	/// <summary>
	/// The local capture stream of a network, polling or callback.
	/// </summary>
	public interface ICsMediaStream : IDisposable
	{
		/// <summary>
		/// False when no device satisfies the config.
		/// </summary>
		bool Create(NativeWebRtcNetworkFactory factory, MediaConfig config);

		/// <summary>
		/// The newest frame, or null when none arrived since the last call.
		/// </summary>
		RawFrame TryGetFrame();

		void SetVolume(double value);
	}
}
