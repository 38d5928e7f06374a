/*
 * Exercises the WebRtcCSharp binding directly: a factory is created and initialized, a 2x2 device
 * named cam is added to its video input, and streams and polling peers made from that factory are
 * checked. Frames pushed through the video input land in each polling stream bound to that device,
 * and image data is read back in a requested pixel order. Two polling peers connect by handing
 * each one's dequeued signaling message to the other, after which Update moves both to Connected
 * and data and media flow until Close. Every test builds its own factory, so no state is shared
 * between tests.
 */
using System;
using WebRtcCSharp;
using Xunit;

namespace Braterel.Tests
{
	/// <summary>
	/// The binding's own classes over the stand-in of the native library, without the media layer.
	/// </summary>
	public class BindingTests
	{
		// Four pixels, each R,G,B,A in memory (kABGR): the top row is pixels 0 and 1.
		private static readonly byte[] Pixels = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

		/// <summary>
		/// Returns an initialized factory whose video input holds one 2x2, 30 fps device named cam,
		/// sized so that Pixels (2x2 pixels of 4 bytes, 16 bytes) is exactly one frame.
		/// </summary>
		private static RTCPeerConnectionFactoryRef NewFactory(out VideoInputRef input)
		{
			RTCPeerConnectionFactoryRef factory = RTCPeerConnectionFactory.Create();
			factory.Initialize();
			input = factory.GetVideoInput();
			input.AddDevice("cam", 2, 2, 30);
			return factory;
		}

		/// <summary>
		/// Sizes the array from size() and copies exactly that many bytes, so the result holds the
		/// one dequeued message and nothing more.
		/// </summary>
		private static byte[] Read(DataBuffer buffer)
		{
			byte[] data = new byte[buffer.size()];
			buffer.CopyTo(data, (uint)data.Length);
			return data;
		}

		[Fact]
		public void Factory_ListsAndDescribesTheDevicesOfItsVideoInput()
		{
			RTCPeerConnectionFactoryRef factory = RTCPeerConnectionFactory.Create();
			Assert.False(factory.IsInitialized());
			Assert.True(factory.Initialize());
			Assert.True(factory.IsInitialized());

			VideoInputRef input = factory.GetVideoInput();
			input.AddDevice("cam", 640, 480, 30);
			// Devices are listed by name only; the debug text adds the size and frame rate given
			// to AddDevice, formatted as name WxH @ fps.
			StringVector devices = factory.GetVideoDevices();
			Assert.Equal(1, devices.Count);
			Assert.Equal("cam", devices[0]);
			Assert.Contains("cam 640x480 @ 30 fps", factory.GetDebugDeviceInfo());

			// Removing the device drops it from both the device list and the debug text.
			input.RemoveDevice("cam");
			Assert.Equal(0, factory.GetVideoDevices().Count);
			Assert.DoesNotContain("cam", factory.GetDebugDeviceInfo());
		}

		[Fact]
		public void VideoInput_FrameReachesAPollingStreamOfThatDevice_ConvertedAndFlipped()
		{
			RTCPeerConnectionFactoryRef factory = NewFactory(out VideoInputRef input);
			// Naming the device binds the stream's video track to cam; no audio was requested, so
			// there is no audio track, and no frame exists until one is pushed.
			PollingMediaStreamRef stream = factory.CreatePollingMediaStream(new MediaConstraints { video = true, videoDeviceName = "cam" });
			Assert.True(stream.HasVideoTrack());
			Assert.False(stream.HasAudioTrack());
			Assert.False(stream.HasFrame());

			// Rotation 90 is kept as metadata and reported by GetRotation; the width, height and
			// kABGR bytes below show the pixels themselves are not turned.
			Assert.True(input.UpdateFrame("cam", Pixels, Pixels.Length, 2, 2, VideoType.kABGR, 90, false));
			Assert.True(stream.HasFrame());
			Assert.Equal(2, stream.GetWidth());
			Assert.Equal(2, stream.GetHeight());
			Assert.Equal(90, stream.GetRotation());
			// CalculateByteSize gives width*height*4 = 2*2*4 = 16 for a 4-byte format.
			Assert.Equal(16u, stream.CalculateByteSize(VideoType.kABGR));
			byte[] image = new byte[16];
			Assert.Equal(16u, stream.GetImageData(VideoType.kABGR, image, 16));
			Assert.Equal(Pixels, image);
			// kARGB swaps the first and third byte of each pixel: 1,2,3,4 becomes 3,2,1,4.
			stream.GetImageData(VideoType.kARGB, image, 16);
			Assert.Equal(new byte[] { 3, 2, 1, 4, 7, 6, 5, 8, 11, 10, 9, 12, 15, 14, 13, 16 }, image);
			// kRGBA reverses each pixel's four bytes: 1,2,3,4 becomes 4,3,2,1.
			stream.GetImageData(VideoType.kRGBA, image, 16);
			Assert.Equal(new byte[] { 4, 3, 2, 1, 8, 7, 6, 5, 12, 11, 10, 9, 16, 15, 14, 13 }, image);
			// A capacity of 15, one byte short of a frame, yields 0 bytes written instead of a
			// partial image.
			Assert.Equal(0u, stream.GetImageData(VideoType.kABGR, image, 15));

			// With the flip flag set the two rows trade places: the bottom row (bytes 9 to 16)
			// comes first, each pixel's byte order unchanged.
			input.UpdateFrame("cam", Pixels, Pixels.Length, 2, 2, VideoType.kABGR, 0, true);
			stream.GetImageData(VideoType.kABGR, image, 16);
			Assert.Equal(new byte[] { 9, 10, 11, 12, 13, 14, 15, 16, 1, 2, 3, 4, 5, 6, 7, 8 }, image);
			// Freeing the current image clears it, so HasFrame stays false until the next push.
			stream.FreeCurrentImage();
			Assert.False(stream.HasFrame());
		}

		[Fact]
		public void VideoInput_RefusesUnknownDevicesShortDataAndUnmatchedConstraints()
		{
			RTCPeerConnectionFactoryRef factory = NewFactory(out VideoInputRef input);
			// An unknown device name and a length of 15, short of the 16 bytes a 2x2 frame needs,
			// are both refused with false.
			Assert.False(input.UpdateFrame("other", Pixels, Pixels.Length, 2, 2, VideoType.kABGR, 0, false));
			Assert.False(input.UpdateFrame("cam", Pixels, 15, 2, 2, VideoType.kABGR, 0, false));
			Assert.Throws<ArgumentNullException>(() => input.AddDevice(null, 2, 2, 30));

			// An unsatisfiable polling stream comes back as a ref wrapping null, seen through
			// get(); minWidth 3 exceeds cam's width of 2, and maxFrameRate 29 is below its 30 fps,
			// where CreateMediaStream returns null directly.
			Assert.Null(factory.CreatePollingMediaStream(new MediaConstraints { video = true, videoDeviceName = "other" }).get());
			Assert.Null(factory.CreatePollingMediaStream(new MediaConstraints { video = true, minWidth = 3 }).get());
			Assert.Null(factory.CreateMediaStream(new MediaConstraints { video = true, maxFrameRate = 29 }));
			// Audio alone needs no video device, so this stream is made with an audio track only.
			PollingMediaStreamRef audioOnly = factory.CreatePollingMediaStream(new MediaConstraints { audio = true });
			Assert.True(audioOnly.HasAudioTrack());
			Assert.False(audioOnly.HasVideoTrack());
		}

		[Fact]
		public void PollingPeers_ConnectThroughTheirSignaling_AndPassDataAndMediaUntilClosed()
		{
			RTCPeerConnectionFactoryRef factory = NewFactory(out VideoInputRef input);
			PeerConnectionInterface.RTCConfiguration config = new PeerConnectionInterface.RTCConfiguration();
			PollingPeerRef a = factory.CreatePollingPeer(config);
			PollingPeerRef b = factory.CreatePollingPeer(config);
			// Channels are numbered in creation order on both sides: reliable is 0, unreliable
			// (unordered, no retransmits) is 1.
			a.CreateDataChannel("reliable", new DataChannelInit());
			a.CreateDataChannel("unreliable", new DataChannelInit { ordered = false, maxRetransmits = 0 });
			PollingMediaStreamRef stream = factory.CreatePollingMediaStream(new MediaConstraints { audio = true, video = true });
			a.AddLocalStream(stream);

			// Signaling is polled: a's offer is dequeued and fed to b, then b's answer back to a;
			// a stays Connecting until Update is called on each peer.
			a.CreateOffer();
			b.AddSignalingMessage(a.DequeueSignalingMessage());
			b.CreateAnswer();
			a.AddSignalingMessage(b.DequeueSignalingMessage());
			Assert.Equal(PollingPeer.ConnectionState.Connecting, a.GetConnectionState());
			a.Update();
			b.Update();
			Assert.Equal(PollingPeer.ConnectionState.Connected, a.GetConnectionState());
			Assert.Equal(PollingPeer.ConnectionState.Connected, b.GetConnectionState());
			Assert.Equal(2, b.CountOpenedDataChannels());
			Assert.Equal("unreliable", b.GetDataChannelLabel(1));

			// Sends on channel 1 the slice from offset 1 with length 2, so only bytes 1,2 arrive.
			a.Send(1, new byte[] { 9, 1, 2 }, 1, 2);
			b.Send(0, new byte[] { 7 }, 0, 1);
			DataBuffer buffer = new DataBuffer();
			int index = -1;
			// The index of the next queued message is read without removing it;
			// DequeueDataChannelMessage then fills index and buffer and empties b's queue.
			Assert.Equal(1, b.GetDataChannelMessageIndex());
			Assert.True(b.DequeueDataChannelMessage(ref index, buffer));
			Assert.Equal(1, index);
			Assert.Equal(new byte[] { 1, 2 }, Read(buffer));
			Assert.False(b.HasDataChannelMessage());
			// Dequeuing by index takes only messages of that channel: nothing waits on channel 1
			// at a, while b's byte 7 waits on channel 0.
			Assert.False(a.DequeueDataChannelMessageByIndex(1, buffer));
			Assert.True(a.DequeueDataChannelMessageByIndex(0, buffer));
			Assert.Equal(new byte[] { 7 }, Read(buffer));

			PollingMediaStreamRef remote = b.GetRemoteStream();
			Assert.True(remote.HasAudioTrack());
			Assert.True(remote.HasVideoTrack());
			// A frame pushed to cam reaches b's remote stream unchanged, its rotation of 180
			// included.
			input.UpdateFrame("cam", Pixels, Pixels.Length, 2, 2, VideoType.kABGR, 180, false);
			byte[] image = new byte[16];
			remote.GetImageData(VideoType.kABGR, image, 16);
			Assert.Equal(Pixels, image);
			Assert.Equal(180, remote.GetRotation());
			// Freeing the remote image leaves the local stream's frame in place.
			remote.FreeCurrentImage();
			Assert.True(stream.HasFrame());

			// Removing the local stream takes away b's remote stream; closing a disconnects both
			// peers and leaves b with no open channels.
			a.RemoveLocalStream(stream);
			Assert.Null(b.GetRemoteStream().get());
			a.Close();
			Assert.Equal(PollingPeer.ConnectionState.Disconnected, a.GetConnectionState());
			Assert.Equal(PollingPeer.ConnectionState.Disconnected, b.GetConnectionState());
			Assert.Equal(0, b.CountOpenedDataChannels());
		}

		[Fact]
		public void PollingPeer_BadSignalingQueuesAnError_NullThrowsThroughThePendingException()
		{
			RTCPeerConnectionFactoryRef factory = NewFactory(out VideoInputRef input);
			PollingPeerRef peer = factory.CreatePollingPeer(new PeerConnectionInterface.RTCConfiguration());
			// A message that does not parse is queued as an error quoting the message instead of
			// throwing.
			peer.AddSignalingMessage("hello");
			Assert.True(peer.HasSignalingError());
			Assert.Contains("hello", peer.DequeueSignalingError());
			// An offer naming a peer id that belongs to no live peer is also refused with a queued
			// error.
			peer.AddSignalingMessage("{\"type\":\"offer\",\"peer\":999999,\"channels\":[]}");
			Assert.Contains("no live peer", peer.DequeueSignalingError());
			// CreateAnswer with no accepted offer queues an error as well.
			peer.CreateAnswer();
			Assert.True(peer.HasSignalingError());
			// Null throws ArgumentNullException, and none of these failures moves the peer out of
			// Initialized.
			Assert.Throws<ArgumentNullException>(() => peer.AddSignalingMessage(null));
			Assert.Equal(PollingPeer.ConnectionState.Initialized, peer.GetConnectionState());
		}
	}
}
