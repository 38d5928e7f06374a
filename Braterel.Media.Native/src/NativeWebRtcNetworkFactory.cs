using System;
using Braterel.Common;
using WebRtcCSharp;

namespace Braterel.Net.Native
{
	/// <summary>
	/// Owns the native peer connection factory that every network, peer and stream is made from.
	/// </summary>
	public class NativeWebRtcNetworkFactory : IDisposable
	{
		private RTCPeerConnectionFactoryRef mNativeFactory;

		/// <summary>
		/// The initialised native factory; null once disposed.
		/// </summary>
		public RTCPeerConnectionFactoryRef NativeFactory { get { return mNativeFactory; } }

		public NativeWebRtcNetworkFactory()
		{
			mNativeFactory = RTCPeerConnectionFactory.Create();
			if (!mNativeFactory.Initialize())
			{
				SLog.LE("Failed to initialize the native factory");
				throw new InvalidOperationException("Failed to initialize the native factory");
			}
		}

		public void Dispose()
		{
			if (mNativeFactory != null)
			{
				mNativeFactory.Dispose();
				mNativeFactory = null;
			}
		}
	}
}
