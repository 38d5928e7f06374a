using System;
using System.Text;
using Braterel.Media;
using Braterel.Media.Native;
using Braterel.Net;
using WebRtcCSharp;

namespace MediaNetworkExample
{
	/// <summary>
	/// Two media networks in one process: one listens, the other connects, both send the frames of
	/// one virtual camera, and each prints what it gets from the other.
	/// </summary>
	public static class Program
	{
		private const string Device = "virtual camera";
		private const string Address = "example-room";

		public static void Main()
		{
			NativeWebRtcCallFactory factory = new NativeWebRtcCallFactory();
			factory.VideoInput.AddDevice(Device, 2, 2, 30);

			SignalingConfig signaling = new SignalingConfig(new InProcessSignaling());
			NativeMediaNetwork server = factory.CreateMediaNetwork(signaling, new IceServer[0]);
			NativeMediaNetwork client = factory.CreateMediaNetwork(signaling, new IceServer[0]);
			NativeMediaConfig config = new NativeMediaConfig { VideoDeviceName = Device };
			server.Configure(config);
			client.Configure(config);

			server.StartServer(Address);
			client.Connect(Address);
			ConnectionId serverSide = Pump("server", server, client);
			ConnectionId clientSide = Pump("client", client, server);

			// Four pixels, each R,G,B,A in memory.
			byte[] pixels = { 255, 0, 0, 255, 0, 255, 0, 255, 0, 0, 255, 255, 255, 255, 255, 255 };
			factory.VideoInput.UpdateFrame(Device, pixels, 2, 2, VideoType.kABGR, 0, false);
			PrintRemote("server", server, serverSide);
			PrintRemote("client", client, clientSide);

			server.SendData(serverSide, Encoding.UTF8.GetBytes("hello from the server"), 0, 21, true);
			client.SendData(clientSide, Encoding.UTF8.GetBytes("hello from the client"), 0, 21, false);
			Pump("server", server, client);
			Pump("client", client, server);

			client.Disconnect(clientSide);
			Pump("client", client, server);
			Pump("server", server, client);
			factory.Dispose();
		}

		/// <summary>
		/// Updates both networks a few times and prints the events of the first but the start of its
		/// server. Returns the id of the last new connection it saw.
		/// </summary>
		private static ConnectionId Pump(string name, NativeMediaNetwork network, NativeMediaNetwork other)
		{
			ConnectionId connected = ConnectionId.INVALID;
			for (int i = 0; i < 5; i++)
			{
				network.Update();
				other.Update();
				NetworkEvent evt;
				while (network.Dequeue(out evt))
				{
					if (evt.Type == NetEventType.ServerStarted)
						continue;
					string data = evt.Data == null ? "" : " \"" + Encoding.UTF8.GetString(evt.Data) + "\"";
					Console.WriteLine(name + ": " + evt.Type + " " + evt.ConnectionId + data);
					if (evt.Type == NetEventType.NewConnection)
						connected = evt.ConnectionId;
				}
			}
			return connected;
		}

		private static void PrintRemote(string name, NativeMediaNetwork network, ConnectionId remote)
		{
			RawFrame frame = network.TryGetFrame(remote);
			Console.WriteLine(name + ": remote frame " + frame.Width + "x" + frame.Height
				+ ", first pixel " + string.Join(",", frame.Buffer[0], frame.Buffer[1], frame.Buffer[2], frame.Buffer[3])
				+ ", audio track " + network.HasAudioTrack(remote) + ", video track " + network.HasVideoTrack(remote));
		}
	}
}
