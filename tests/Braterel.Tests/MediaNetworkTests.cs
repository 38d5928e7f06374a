/*
 * Tests NativeMediaNetwork as returned by NativeWebRtcCallFactory.CreateMediaNetwork, where all
 * networks of a test share one in-process SignalingConfig, so an address passed to StartServer on
 * one network can be reached by Connect on another. Networks are configured for audio, video and
 * the cam device, and frames pushed through the factory's VideoInput reach local previews and
 * connected remote sides. Pump alternates Update and Dequeue for four rounds and collects the
 * NetworkEvents, which Connect uses to check that both sides saw the connection. The last test
 * uses the garbage collector to show that a disposed network is no longer referenced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Braterel.Media;
using Braterel.Media.Native;
using Braterel.Net;
using WebRtcCSharp;
using Xunit;

namespace Braterel.Tests
{
	/// <summary>
	/// The media layer as the library joins it: NativeMediaNetworks made by a NativeWebRtcCallFactory
	/// over the in-process signaling, with a virtual device of its NativeVideoInput.
	/// </summary>
	public class MediaNetworkTests : IDisposable
	{
		// Four pixels, each R,G,B,A in memory (kABGR).
		private static readonly byte[] Pixels = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
		private readonly NativeWebRtcCallFactory mFactory = new NativeWebRtcCallFactory();
		/// <summary>
		/// Shared by every network of one test instance, so their server addresses and connections
		/// meet in the same InProcessSignaling.
		/// </summary>
		private readonly SignalingConfig mSignaling = new SignalingConfig(new InProcessSignaling());

		public MediaNetworkTests()
		{
			mFactory.VideoInput.AddDevice("cam", 2, 2, 30);
		}

		public void Dispose()
		{
			mFactory.Dispose();
		}

		/// <summary>
		/// No ICE servers and always the cam device; audio and video choose which tracks the local
		/// stream gets.
		/// </summary>
		private NativeMediaNetwork NewNetwork(bool audio, bool video)
		{
			NativeMediaNetwork network = mFactory.CreateMediaNetwork(mSignaling, new IceServer[0]);
			network.Configure(new NativeMediaConfig { Audio = audio, Video = video, VideoDeviceName = "cam" });
			return network;
		}

		private bool Push(int rotation)
		{
			// Returns false when the device is unknown, as after RemoveDevice.
			return mFactory.VideoInput.UpdateFrame("cam", Pixels, 2, 2, VideoType.kABGR, rotation, false);
		}

		/// <summary>
		/// Updates both networks a few rounds and returns the events each reported.
		/// </summary>
		private static (List<NetworkEvent>, List<NetworkEvent>) Pump(NativeMediaNetwork a, NativeMediaNetwork b)
		{
			List<NetworkEvent> aEvents = new List<NetworkEvent>();
			List<NetworkEvent> bEvents = new List<NetworkEvent>();
			// Four rounds of updating both networks, each followed by draining their events;
			// anything that would appear later is not collected.
			for (int i = 0; i < 4; i++)
			{
				a.Update();
				b.Update();
				NetworkEvent evt;
				while (a.Dequeue(out evt))
					aEvents.Add(evt);
				while (b.Dequeue(out evt))
					bEvents.Add(evt);
			}
			return (aEvents, bEvents);
		}

		/// <summary>
		/// The server listens, the client connects; returns each side's id of the connection.
		/// </summary>
		private static (ConnectionId, ConnectionId) Connect(NativeMediaNetwork server, NativeMediaNetwork client, string address)
		{
			// ServerStarted must be the server's first event and each side must see exactly one
			// NewConnection; the client's carries the id Connect returned, while the server learns
			// its id only from its event.
			server.StartServer(address);
			ConnectionId clientSide = client.Connect(address);
			(List<NetworkEvent> serverEvents, List<NetworkEvent> clientEvents) = Pump(server, client);
			Assert.Equal(NetEventType.ServerStarted, serverEvents[0].Type);
			NetworkEvent accepted = Assert.Single(serverEvents, e => e.Type == NetEventType.NewConnection);
			Assert.Equal(clientSide, Assert.Single(clientEvents, e => e.Type == NetEventType.NewConnection).ConnectionId);
			return (accepted.ConnectionId, clientSide);
		}

		[Fact]
		public void Configure_SucceedsForAMatchingDevice_FailsForAnUnknownOne_AndResets()
		{
			NativeMediaNetwork network = mFactory.CreateMediaNetwork(mSignaling, new IceServer[0]);
			// A new network starts NotConfigured; a config that finds cam makes it Successful.
			Assert.Equal(MediaConfigurationState.NotConfigured, network.GetConfigurationState());
			network.Configure(new NativeMediaConfig { VideoDeviceName = "cam" });
			Assert.Equal(MediaConfigurationState.Successful, network.GetConfigurationState());

			// A later Configure with an unknown device replaces the success with Failed and a
			// fixed error text; ResetConfiguration returns to NotConfigured with no error.
			network.Configure(new NativeMediaConfig { VideoDeviceName = "missing" });
			Assert.Equal(MediaConfigurationState.Failed, network.GetConfigurationState());
			Assert.Equal("Failed to create a local media stream. No audio or video device found that satisfies the given configuration.", network.GetConfigurationError());
			network.ResetConfiguration();
			Assert.Equal(MediaConfigurationState.NotConfigured, network.GetConfigurationState());
			Assert.Null(network.GetConfigurationError());

			// Asking for neither audio nor video needs no device and succeeds; the push still
			// reaches the input, but there is no local frame to get.
			network.Configure(new NativeMediaConfig { Audio = false, Video = false });
			Assert.Equal(MediaConfigurationState.Successful, network.GetConfigurationState());
			Assert.True(Push(0));
			Assert.Null(network.TryGetFrame(ConnectionId.INVALID));
		}

		[Fact]
		public void LocalPreview_GivesEachPushedFrameOnce_FromADeviceOfTheVideoInput()
		{
			NativeMediaNetwork network = NewNetwork(true, true);
			// The video input's device is visible through the native factory behind the network
			// factory.
			Assert.Equal("cam", mFactory.NetworkFactory.NativeFactory.GetVideoDevices()[0]);
			Assert.True(Push(90));
			// ConnectionId.INVALID selects the local preview; a frame is given once, then null
			// until the next push.
			RawFrame frame = network.TryGetFrame(ConnectionId.INVALID);
			Assert.Equal(2, frame.Width);
			Assert.Equal(2, frame.Height);
			Assert.Equal(90, frame.Rotation);
			Assert.Equal(Pixels, frame.Buffer);
			Assert.Null(network.TryGetFrame(ConnectionId.INVALID));

			// A removed device rejects further pushes.
			mFactory.VideoInput.RemoveDevice("cam");
			Assert.False(Push(0));
		}

		[Fact]
		public void Connect_BothSidesReportTheConnection_PassReliableAndUnreliableData_AndTheDisconnection()
		{
			NativeMediaNetwork server = NewNetwork(true, true);
			NativeMediaNetwork client = NewNetwork(true, true);
			(ConnectionId serverSide, ConnectionId clientSide) = Connect(server, client, "room");

			// The server sends all 3 bytes reliably and, from 9,4, only byte 4 (offset 1, length
			// 1) unreliably.
			Assert.True(server.SendData(serverSide, new byte[] { 1, 2, 3 }, 0, 3, true));
			Assert.True(server.SendData(serverSide, new byte[] { 9, 4 }, 1, 1, false));
			Assert.True(client.SendData(clientSide, new byte[] { 5 }, 0, 1, true));
			Assert.True(client.SendData(clientSide, new byte[] { 6, 7 }, 0, 2, false));
			(List<NetworkEvent> serverEvents, List<NetworkEvent> clientEvents) = Pump(server, client);
			// The client's events come in the order sent, each typed by the channel it used.
			Assert.Equal(new[] { NetEventType.ReliableMessageReceived, NetEventType.UnreliableMessageReceived }, clientEvents.Select(e => e.Type));
			Assert.Equal(new byte[] { 1, 2, 3 }, clientEvents[0].Data);
			Assert.Equal(new byte[] { 4 }, clientEvents[1].Data);
			Assert.Equal(new byte[] { 5 }, serverEvents[0].Data);
			Assert.Equal(NetEventType.UnreliableMessageReceived, serverEvents[1].Type);
			Assert.Equal(new byte[] { 6, 7 }, serverEvents[1].Data);

			// The disconnect is reported once on each side with its own id and no data or text,
			// after which the client's id no longer sends.
			client.Disconnect(clientSide);
			(serverEvents, clientEvents) = Pump(server, client);
			Assert.Equal(new NetworkEvent(NetEventType.Disconnected, clientSide, null, null), Assert.Single(clientEvents));
			Assert.Equal(new NetworkEvent(NetEventType.Disconnected, serverSide, null, null), Assert.Single(serverEvents));
			Assert.False(client.SendData(clientSide, new byte[] { 1 }, 0, 1, true));
		}

		[Fact]
		public void Network_ReportsTakenAddresses_UnknownAddresses_AndListenersThatStopBeforeAccepting()
		{
			NativeMediaNetwork server = NewNetwork(false, false);
			NativeMediaNetwork client = NewNetwork(false, false);
			// The client's StartServer on the taken address fails with ServerFailed; Connect to an
			// address nobody listens on fails with the address as text; and the connection to room
			// fails with no text because the server shuts down before an Update could accept it.
			server.StartServer("room");
			client.StartServer("room");
			ConnectionId nobody = client.Connect("nobody");
			ConnectionId dropped = client.Connect("room");
			server.Shutdown();
			(List<NetworkEvent> serverEvents, List<NetworkEvent> clientEvents) = Pump(server, client);
			Assert.Equal(NetEventType.ServerStarted, Assert.Single(serverEvents).Type);
			Assert.Equal(new NetworkEvent(NetEventType.ServerFailed, ConnectionId.INVALID, null, "room"), clientEvents[0]);
			Assert.Equal(new NetworkEvent(NetEventType.ConnectionFailed, nobody, null, "nobody"), clientEvents[1]);
			Assert.Equal(new NetworkEvent(NetEventType.ConnectionFailed, dropped, null, null), clientEvents[2]);
			Assert.Equal(3, clientEvents.Count);

			// After the shutdown the client may take the address, and ServerStarted is queued
			// without an Update.
			client.StartServer("room");
			Assert.True(client.Dequeue(out NetworkEvent started));
			Assert.Equal(NetEventType.ServerStarted, started.Type);
		}

		[Fact]
		public void RemoteMedia_FollowsWhatTheOtherSideConfigured_AndItsReconfiguration()
		{
			// The client configures audio only, so the server sees its audio track but no video,
			// while the client gets both tracks of the server.
			NativeMediaNetwork server = NewNetwork(true, true);
			NativeMediaNetwork client = NewNetwork(true, false);
			(ConnectionId serverSide, ConnectionId clientSide) = Connect(server, client, "room");
			Assert.True(client.HasAudioTrack(clientSide));
			Assert.True(client.HasVideoTrack(clientSide));
			Assert.True(server.HasAudioTrack(serverSide));
			Assert.False(server.HasVideoTrack(serverSide));

			// The pushed frame reaches the client once through the server's stream; the server
			// gets nothing because the client sends no video.
			Push(180);
			RawFrame frame = client.TryGetFrame(clientSide);
			Assert.Equal(Pixels, frame.Buffer);
			Assert.Equal(180, frame.Rotation);
			Assert.Null(client.TryGetFrame(clientSide));
			Assert.Null(server.TryGetFrame(serverSide));

			// Reconfiguring the client changes its sent tracks without a Pump: the server loses
			// the audio and gains the video.
			client.Configure(new NativeMediaConfig { Audio = false, VideoDeviceName = "cam" });
			Assert.False(server.HasAudioTrack(serverSide));
			Assert.True(server.HasVideoTrack(serverSide));
			Push(0);
			Assert.Equal(Pixels, server.TryGetFrame(serverSide).Buffer);
		}

		[Fact]
		public void NativeMediaConfig_ClonesIndependently_PrintsBothParts_AndItsSetAudioOptionsReachTheStream()
		{
			NativeMediaConfig config = new NativeMediaConfig { VideoDeviceName = "cam", MaxWidth = 640 };
			config.AudioOptions.echo_cancellation = false;
			config.AudioOptions.rawAudioAccess = true;
			// DeepClone copies AudioOptions as well, so changing the copy's options or MaxWidth
			// leaves the original untouched, while values such as rawAudioAccess and
			// VideoDeviceName carry over.
			NativeMediaConfig copy = (NativeMediaConfig)config.DeepClone();
			copy.AudioOptions.echo_cancellation = true;
			copy.MaxWidth = 320;
			Assert.False(config.AudioOptions.echo_cancellation);
			Assert.Equal(640, config.MaxWidth);
			Assert.True(copy.AudioOptions.rawAudioAccess);
			Assert.Equal("cam", copy.VideoDeviceName);
			// ToString prints both the base fields and the nested audio options.
			Assert.Contains("VideoDeviceName:cam", config.ToString());
			Assert.Contains("NativeAudioOptions:{echo_cancellation:False", config.ToString());

			// Only options that were set come through with has_value: echo_cancellation was set to
			// false, extended_filter_aec never set, and a plain MediaConfig sets none.
			AudioOptions options = CsMediaStream.ConfigToAudioOptions(config);
			Assert.True(options.echo_cancellation.has_value());
			Assert.False(options.echo_cancellation.value());
			Assert.False(options.extended_filter_aec.has_value());
			Assert.False(CsMediaStream.ConfigToAudioOptions(new MediaConfig()).echo_cancellation.has_value());
		}

		/// <summary>
		/// Connects a network to the client and disposes it; only a weak reference to it is left.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private WeakReference ConnectAndDispose(NativeMediaNetwork client)
		{
			// NoInlining keeps the server reference inside this frame, so after return only the
			// WeakReference points at it.
			NativeMediaNetwork server = NewNetwork(true, true);
			Connect(server, client, "room");
			// Disposing the server ends its connection and local stream, so a push gives it no
			// preview frame.
			server.Dispose();
			Push(0);
			Assert.Null(server.TryGetFrame(ConnectionId.INVALID));
			return new WeakReference(server);
		}

		[Fact]
		public void Dispose_EndsTheNetworksPeersAndStream_AndTheCallFactoryForgetsIt()
		{
			NativeMediaNetwork client = NewNetwork(true, true);
			WeakReference server = ConnectAndDispose(client);
			// One Update lets the client see the server's disposal as a Disconnected event.
			client.Update();
			Assert.True(client.Dequeue(out NetworkEvent evt));
			Assert.Equal(NetEventType.Disconnected, evt.Type);
			// Collect, run finalizers and collect again; the server must then be unreachable, so
			// the call factory holds no reference to it.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			Assert.False(server.IsAlive);

			// Disposing the call factory leaves the client without a preview frame as well.
			mFactory.Dispose();
			Assert.Null(client.TryGetFrame(ConnectionId.INVALID));
		}
	}
}
