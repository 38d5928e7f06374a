/*
 * Drives the managed callback path over a NativeWebRtcCallFactory: the constructor adds a 2x2
 * device named cam to the factory's video input, CallbackCsMediaStreams are created on its network
 * factory for that device, and MediaPeers built on the same network factory connect by relaying
 * signaling through Connect. Frames pushed by Push reach each stream and, once connected, the
 * remote peer; a receiver with raw audio access also queues blocks of remote audio. xUnit builds a
 * new instance for each test and calls Dispose afterwards, which disposes the factory.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Braterel.Media;
using Braterel.Media.Native;
using Braterel.Net;
using WebRtcCSharp;
using Xunit;

namespace Braterel.Tests
{
	/// <summary>
	/// The callback path as a caller joins it: CallbackCsMediaStreams and MediaPeers made on the
	/// network factory of a NativeWebRtcCallFactory, with a virtual device of its NativeVideoInput.
	/// </summary>
	public class CallbackPathTests : IDisposable
	{
		// Four pixels, each R,G,B,A in memory (kABGR).
		private static readonly byte[] Pixels = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
		private readonly NativeWebRtcCallFactory mFactory = new NativeWebRtcCallFactory();

		public CallbackPathTests()
		{
			mFactory.VideoInput.AddDevice("cam", 2, 2, 30);
		}

		public void Dispose()
		{
			mFactory.Dispose();
		}

		/// <summary>
		/// Fails the test at once if the stream cannot be made, so callers receive a created stream
		/// for cam in the requested format.
		/// </summary>
		private CallbackCsMediaStream NewStream(FramePixelFormat format)
		{
			CallbackCsMediaStream stream = new CallbackCsMediaStream();
			Assert.True(stream.Create(mFactory.NetworkFactory, new MediaConfig { VideoDeviceName = "cam", Format = format }));
			return stream;
		}

		/// <summary>
		/// All peers receive frames as Abgr and use no ICE servers; rawAudioAccess decides whether
		/// remote audio is queued for DequeueRemoteAudioFrames.
		/// </summary>
		private MediaPeer NewPeer(int id, bool rawAudioAccess)
		{
			return new MediaPeer(new ConnectionId(id), new IceServer[0], mFactory.NetworkFactory, FramePixelFormat.Abgr, rawAudioAccess);
		}

		private void Push(byte[] pixels, int rotation)
		{
			// This overload takes no byte count; each push is one 2x2 kABGR frame with no flip.
			Assert.True(mFactory.VideoInput.UpdateFrame("cam", pixels, 2, 2, VideoType.kABGR, rotation, false));
		}

		/// <summary>
		/// The offerer offers; each side's signaling messages go to the other until both connect.
		/// </summary>
		private static void Connect(MediaPeer offerer, MediaPeer answerer)
		{
			offerer.CreateOffer();
			// Each round drains both signaling queues into the other peer and then updates both;
			// three rounds are taken as enough, and the asserts below fail the test if they are
			// not.
			for (int i = 0; i < 3; i++)
			{
				string msg;
				while (offerer.DequeueSignalingMessage(out msg))
					answerer.AddSignalingMessage(msg);
				while (answerer.DequeueSignalingMessage(out msg))
					offerer.AddSignalingMessage(msg);
				offerer.Update();
				answerer.Update();
			}
			Assert.True(offerer.IsConnected);
			Assert.True(answerer.IsConnected);
		}

		private static AudioFrames WaitForAudio(MediaPeer peer)
		{
			// Polls every 5 ms for up to 2000 ms, since audio arrives over time rather than on a
			// push; returns null if nothing came in that window.
			Stopwatch clock = Stopwatch.StartNew();
			AudioFrames frames;
			while ((frames = peer.DequeueRemoteAudioFrames()) == null && clock.ElapsedMilliseconds < 2000)
				Thread.Sleep(5);
			return frames;
		}

		[Fact]
		public void CallbackStream_GivesThePushedFrameInItsFormat_DropsOneThatCameBeforeItWasRead_AndFailsForAnUnknownDevice()
		{
			CallbackCsMediaStream abgr = NewStream(FramePixelFormat.Abgr);
			CallbackCsMediaStream rgba = NewStream(FramePixelFormat.Rgba);
			// Nothing was pushed yet, so there is no frame.
			Assert.Null(abgr.TryGetFrame());
			Push(Pixels, 90);
			// The second, all-zero push comes before the first frame is read and is dropped; the
			// stream gives the first frame, then nothing.
			Push(new byte[16], 0);

			RawFrame frame = abgr.TryGetFrame();
			Assert.Equal((2, 2, 90), (frame.Width, frame.Height, frame.Rotation));
			Assert.Equal(Pixels, frame.Buffer);
			Assert.Null(abgr.TryGetFrame());
			// kRGBA keeps each pixel as A,B,G,R in memory.
			Assert.Equal(new byte[] { 4, 3, 2, 1, 8, 7, 6, 5, 12, 11, 10, 9, 16, 15, 14, 13 }, rgba.TryGetFrame().Buffer);

			// A config naming a device that does not exist makes Create return false.
			Assert.False(new CallbackCsMediaStream().Create(mFactory.NetworkFactory, new MediaConfig { VideoDeviceName = "missing" }));
		}

		[Fact]
		public void MediaPeers_ConnectBySignaling_PassData_AndOneSidesLocalStreamIsTheOthersRemoteStream()
		{
			MediaPeer sender = NewPeer(1, false);
			MediaPeer receiver = NewPeer(2, false);
			sender.AddLocalStream(NewStream(FramePixelFormat.Abgr));
			Connect(sender, receiver);

			// Offset 1, length 2 sends bytes 1,2; the reliable flag travels with each message and
			// is reported by DequeueMessage at the other end.
			Assert.True(sender.SendData(new byte[] { 0, 1, 2, 3 }, 1, 2, true));
			Assert.True(receiver.SendData(new byte[] { 9 }, 0, 1, false));
			Assert.True(receiver.DequeueMessage(out byte[] data, out bool reliable));
			Assert.Equal(new byte[] { 1, 2 }, data);
			Assert.True(reliable);
			Assert.True(sender.DequeueMessage(out data, out reliable));
			Assert.Equal(new byte[] { 9 }, data);
			Assert.False(reliable);

			Assert.True(receiver.HasAudioTrack());
			Assert.True(receiver.HasVideoTrack());
			// Only the sender added a local stream, so only the receiver has remote tracks.
			Assert.False(sender.HasVideoTrack());
			Push(Pixels, 180);
			RawFrame frame = receiver.TryGetRemoteFrame();
			Assert.Equal((2, 2, 180), (frame.Width, frame.Height, frame.Rotation));
			Assert.Equal(Pixels, frame.Buffer);
			// With no remote stream the sender never gets a frame.
			Assert.Null(sender.TryGetRemoteFrame());

			// Disposing one peer closes the other, after which sending fails.
			sender.Dispose();
			Assert.True(receiver.IsClosed);
			Assert.False(receiver.SendData(new byte[] { 9 }, 0, 1, true));
		}

		[Fact]
		public void WebRtcDataPeer_EndsOnAMessageThatIsNoDescription_OrOneTheNativePeerRefuses()
		{
			MediaPeer noDescription = NewPeer(1, false);
			// A message that is no description closes the peer rather than throwing.
			noDescription.AddSignalingMessage("hello");
			Assert.True(noDescription.IsClosed);

			MediaPeer refusing = NewPeer(2, false);
			// A description the native peer refuses closes the peer too, leaving nothing to send.
			refusing.AddSignalingMessage("answer hello");
			Assert.True(refusing.IsClosed);
			Assert.False(refusing.DequeueSignalingMessage(out string msg));
		}

		[Fact]
		public void RawAudio_QueuesTheRemoteMicrophoneInAgreeingBlocks_OnlyWithRawAudioAccess()
		{
			// One local stream feeds both senders, so both receivers hear the same microphone.
			CallbackCsMediaStream stream = NewStream(FramePixelFormat.Abgr);
			MediaPeer plainSender = NewPeer(1, false);
			MediaPeer plain = NewPeer(2, false);
			plainSender.AddLocalStream(stream);
			Connect(plainSender, plain);
			MediaPeer rawSender = NewPeer(3, false);
			MediaPeer raw = NewPeer(4, true);
			rawSender.AddLocalStream(stream);
			Connect(rawSender, raw);

			AudioFrames frames = WaitForAudio(raw);
			// Each block is 10 ms of 16-bit mono at 48000 Hz: 48000/100 = 480 frames, so the
			// buffer holds 16/8*1*480 = 960 bytes.
			Assert.Equal((16, 48000, 1u, 480u), (frames.BitsPerSample, frames.SampleRate, frames.NumberOfChannels, frames.NumberOfFrames));
			Assert.Equal(frames.BitsPerSample / 8 * frames.NumberOfChannels * frames.NumberOfFrames, (uint)frames.Buffer.Length);
			// 10 ms of the stand-in microphone's 440 Hz tone reach near its peak of 8000.
			short[] samples = new short[frames.NumberOfFrames];
			// BlockCopy reads the bytes as shorts in the machine's byte order.
			Buffer.BlockCopy(frames.Buffer, 0, samples, 0, frames.Buffer.Length);
			Assert.InRange(samples.Max(s => Math.Abs((int)s)), 7000, 8000);

			// Without raw access the audio track still exists, but no blocks are queued.
			Assert.True(plain.HasAudioTrack());
			Assert.Null(plain.DequeueRemoteAudioFrames());
		}

		[Fact]
		public void DisposedMediaPeer_GetsNoMoreFramesOrAudio()
		{
			MediaPeer sender = NewPeer(1, false);
			MediaPeer receiver = NewPeer(2, true);
			sender.AddLocalStream(NewStream(FramePixelFormat.Abgr));
			Connect(sender, receiver);
			Assert.NotNull(WaitForAudio(receiver));

			receiver.Dispose();
			// Blocks queued before disposal are drained; afterwards neither the pushed frame nor
			// new audio must appear, and the 50 ms sleep gives them time to arrive if delivery
			// went on.
			while (receiver.DequeueRemoteAudioFrames() != null)
			{
			}
			Push(Pixels, 0);
			Thread.Sleep(50);
			Assert.Null(receiver.TryGetRemoteFrame());
			Assert.Null(receiver.DequeueRemoteAudioFrames());
		}
	}
}
