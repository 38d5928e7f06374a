/*
 * Local capture stream in polling mode. Create obtains a PollingMediaStreamRef from the native
 * factory, and TryGetFrame copies each available image into a reused RawFrame through
 * CsMediaPeer.FrameToBuffer. The static helpers that translate a MediaConfig into native
 * MediaConstraints and AudioOptions live here and are also used by CallbackCsMediaStream.
 */
using Braterel.Common;
using Braterel.Media;
using Braterel.Net.Native;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
  class CsMediaStream : ICsMediaStream
	{
		private PollingMediaStreamRef mStream;
		/// <summary>
		/// Reused across TryGetFrame calls, so a returned frame is overwritten by the next
		/// successful call.
		/// </summary>
		private RawFrame mBuffer;

		public PollingMediaStreamRef GetInternalStream()
		{
			return mStream;
		}

		public bool Create(NativeWebRtcNetworkFactory factory, MediaConfig config)
		{
			MediaConstraints constraints = ConfigToConstraints(config);

			AudioOptions options = ConfigToAudioOptions(config);
			mStream = factory.NativeFactory.CreatePollingMediaStream(constraints, options);
			// A ref wrapper can exist while pointing at nothing, so get() is checked as well.
			if (mStream == null || mStream.get() == null)
			{
				SLog.LW("CreatePollingMediaStream failed with the given options");
				return false;
			}
			return true;
		}

		public void Dispose()
		{
			if (mStream != null)
			{
				mStream.Dispose();
				mStream = null;
			}
		}

		public void SetVolume(double value)
		{
		}

		/// <summary>
		/// Returns null before Create, after Dispose, or when no new image is available.
		/// </summary>
		public RawFrame TryGetFrame()
		{
			if (mStream == null || mStream.get() == null)
				return null;
			if (!mStream.HasFrame())
				return null;
			CsMediaPeer.FrameToBuffer(mStream, ref mBuffer);
			return mBuffer;
		}

		/// <summary>
		/// The value -1 marks an unset field. For example, IdealWidth 1280 with MaxWidth -1 sets
		/// only idealWidth and leaves maxWidth at the native default. The audio and video flags are
		/// always copied.
		/// </summary>
		public static MediaConstraints ConfigToConstraints(MediaConfig config)
		{
			MediaConstraints constraints = new MediaConstraints();
			constraints.audio = config.Audio;
			constraints.video = config.Video;

			if (config.IdealWidth != -1)
				constraints.idealWidth = config.IdealWidth;
			if (config.IdealHeight != -1)
				constraints.idealHeight = config.IdealHeight;
			if (config.MinWidth != -1)
				constraints.minWidth = config.MinWidth;
			if (config.MinHeight != -1)
				constraints.minHeight = config.MinHeight;
			if (config.MaxWidth != -1)
				constraints.maxWidth = config.MaxWidth;
			if (config.MaxHeight != -1)
				constraints.maxHeight = config.MaxHeight;

			if (config.MaxFrameRate != -1)
				constraints.maxFrameRate = config.MaxFrameRate;
			if (config.MinFrameRate != -1)
				constraints.minFrameRate = config.MinFrameRate;
			if (config.IdealFrameRate != -1)
				constraints.idealFrameRate = config.IdealFrameRate;

			// A null name leaves the native device choice untouched.
			if (config.VideoDeviceName != null)
				constraints.videoDeviceName = config.VideoDeviceName;

			return constraints;
		}

		/// <summary>
		/// A plain MediaConfig, or a NativeMediaConfig whose AudioOptions is null, yields default
		/// AudioOptions. Each nullable flag is copied only when it has a value, so an unset flag
		/// stays unset on the native side.
		/// </summary>
		public static AudioOptions ConfigToAudioOptions(MediaConfig config)
		{
			AudioOptions options = new AudioOptions();
			if (config is NativeMediaConfig)
			{
				NativeMediaConfig nativeConfig = config as NativeMediaConfig;
				if (nativeConfig.AudioOptions != null)
				{
					// Logged at warning level whenever a custom options object is present, even if
					// all three flags are null.
					SLog.LW("Using custom audio options" +
										" echo_cancellation:" + nativeConfig.AudioOptions.echo_cancellation +
										" extended_filter_aec" + nativeConfig.AudioOptions.extended_filter_aec +
										" delay_agnostic_aec:" + nativeConfig.AudioOptions.delay_agnostic_aec);
					if (nativeConfig.AudioOptions.echo_cancellation.HasValue)
					{
						options.echo_cancellation = new Optional_bool(nativeConfig.AudioOptions.echo_cancellation.Value);
					}
					if (nativeConfig.AudioOptions.extended_filter_aec.HasValue)
					{
						options.extended_filter_aec = new Optional_bool(nativeConfig.AudioOptions.extended_filter_aec.Value);
					}
					if (nativeConfig.AudioOptions.delay_agnostic_aec.HasValue)
					{
						options.delay_agnostic_aec = new Optional_bool(nativeConfig.AudioOptions.delay_agnostic_aec.Value);
					}
				}
			}

			return options;
		}
	}
}
