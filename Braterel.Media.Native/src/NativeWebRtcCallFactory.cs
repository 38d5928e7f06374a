using System;
using System.Collections.Generic;
using Braterel.Net;
using Braterel.Net.Native;

namespace Braterel.Media.Native
{
	/// <summary>
	/// Makes the media networks and hands out the virtual video input, all over one network
	/// factory. Disposing it disposes every network it made that is still alive, then the video
	/// input and the network factory.
	/// </summary>
	public class NativeWebRtcCallFactory : IDisposable
	{
		private NativeWebRtcNetworkFactory mNetworkFactory;
		private readonly List<NativeMediaNetwork> mNetworks = new List<NativeMediaNetwork>();
		private NativeVideoInput mVideoInput;

		public NativeWebRtcNetworkFactory NetworkFactory { get { return mNetworkFactory; } }

		public NativeWebRtcCallFactory()
		{
			mNetworkFactory = new NativeWebRtcNetworkFactory();
		}

		public NativeMediaNetwork CreateMediaNetwork(SignalingConfig signalingConfig, IceServer[] iceServers)
		{
			NativeMediaNetwork network = new NativeMediaNetwork(signalingConfig, iceServers, this);
			mNetworks.Add(network);
			return network;
		}

		/// <summary>
		/// The factory's one video input: devices added to it can be chosen by VideoDeviceName.
		/// </summary>
		public NativeVideoInput VideoInput
		{
			get
			{
				if (mVideoInput == null)
					mVideoInput = new NativeVideoInput(mNetworkFactory.NativeFactory.GetVideoInput());
				return mVideoInput;
			}
		}

		/// <summary>
		/// Networks tell the factory when they are disposed, so it forgets them.
		/// </summary>
		internal void OnNetworkDisposed(NativeMediaNetwork network)
		{
			mNetworks.Remove(network);
		}

		public void Dispose()
		{
			foreach (NativeMediaNetwork network in mNetworks.ToArray())
			{
				network.Dispose();
			}
			if (mVideoInput != null)
			{
				mVideoInput.Dispose();
				mVideoInput = null;
			}
			if (mNetworkFactory != null)
			{
				mNetworkFactory.Dispose();
				mNetworkFactory = null;
			}
		}
	}
}
