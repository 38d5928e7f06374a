// Stand-in for the native WebRtcCSharp library, which cannot be had here: media streams, their
// frames, video sinks and raw audio. A stream's video comes from one virtual device, its audio from
// the one stand-in microphone, a generated tone. There is no speaker: a stream only keeps its volume.
namespace WebRtcCSharp {

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

internal class FrameObject : NativeObject {
  internal int Width;
  internal int Height;
  internal int Rotation;
  internal byte[] Rgba;
}

internal class ConstraintsObject : NativeObject {
  internal bool Audio;
  internal bool Video;
  internal int? IdealWidth, IdealHeight, MinWidth, MinHeight, MaxWidth, MaxHeight;
  internal int? IdealFrameRate, MinFrameRate, MaxFrameRate;
  internal string VideoDeviceName;

  private static bool Within(int value, int? min, int? max) {
    return (min == null || value >= min) && (max == null || value <= max);
  }

  internal bool Matches(Device d) {
    return (VideoDeviceName == null || VideoDeviceName == d.Name)
      && Within(d.Width, MinWidth, MaxWidth) && Within(d.Height, MinHeight, MaxHeight)
      && Within(d.Fps, MinFrameRate, MaxFrameRate);
  }
}

internal class OptionalBoolObject : NativeObject {
  internal bool? Value;
}

/// <summary>
/// Its options are members, as in the native struct: a getter gives the member's own pointer.
/// </summary>
internal class AudioOptionsObject : NativeObject {
  internal readonly OptionalBoolObject EchoCancellation = new OptionalBoolObject();
  internal readonly OptionalBoolObject ExtendedFilterAec = new OptionalBoolObject();
  internal readonly OptionalBoolObject DelayAgnosticAec = new OptionalBoolObject();

  internal void CopyFrom(AudioOptionsObject other) {
    EchoCancellation.Value = other.EchoCancellation.Value;
    ExtendedFilterAec.Value = other.ExtendedFilterAec.Value;
    DelayAgnosticAec.Value = other.DelayAgnosticAec.Value;
  }

  internal override void Delete() {
    EchoCancellation.Delete();
    ExtendedFilterAec.Delete();
    DelayAgnosticAec.Delete();
    base.Delete();
  }
}

internal class VideoSinkObject : NativeObject {
  internal Weak<VideoSinkInterface_VideoFrame.SwigDelegateVideoSinkInterface_VideoFrame_0> OnFrame;

  internal override void Delete() {
    lock (WebRtcSwigPINVOKE.Sync) {
      MediaStreamObject.All.ForEach(s => s.Sinks.Remove(this));
      base.Delete();
    }
  }
}

internal class AudioCallbackObject : NativeObject {
  internal Weak<RTCAudioCallback.SwigDelegateRTCAudioCallback_0> OnData;

  internal override void Delete() {
    lock (WebRtcSwigPINVOKE.Sync) {
      foreach (MediaStreamObject s in MediaStreamObject.All.ToList())
        WebRtcSwigPINVOKE.UnregisterAudio(s, this);
      base.Delete();
    }
  }
}

/// <summary>
/// A local stream made on a device, or a remote stream: the copy of a local stream that a linked
/// peer receives. Every stream holds its own current frame.
/// </summary>
internal class MediaStreamObject : NativeObject {
  internal static readonly List<MediaStreamObject> All = new List<MediaStreamObject>();

  internal bool HasAudio;
  internal bool HasVideo;
  internal Device Device;
  internal MediaStreamObject Source;
  internal readonly List<MediaStreamObject> Copies = new List<MediaStreamObject>();
  internal FrameObject Current;
  internal FrameObject Last;
  internal double Volume = 1.0;
  internal AudioOptionsObject Options = new AudioOptionsObject();
  internal readonly List<VideoSinkObject> Sinks = new List<VideoSinkObject>();
  internal readonly List<AudioCallbackObject> AudioCallbacks = new List<AudioCallbackObject>();

  internal MediaStreamObject() {
    All.Add(this);
  }

  /// <summary>
  /// Video takes the device named in the constraints, else the first one, and only one that lies
  /// within the given bounds. Null when video is asked for and no device matches.
  /// </summary>
  internal static MediaStreamObject Create(Factory factory, ConstraintsObject c, AudioOptionsObject options) {
    lock (WebRtcSwigPINVOKE.Sync) {
      Device device = null;
      if (c.Video) {
        device = factory.Input.Devices.FirstOrDefault(c.Matches);
        if (device == null)
          return null;
      }
      MediaStreamObject stream = new MediaStreamObject { HasAudio = c.Audio, HasVideo = device != null, Device = device };
      if (options != null)
        stream.Options.CopyFrom(options);
      if (device != null)
        device.Streams.Add(stream);
      return stream;
    }
  }

  internal MediaStreamObject MakeCopy() {
    MediaStreamObject copy = new MediaStreamObject { HasAudio = HasAudio, HasVideo = HasVideo, Source = this, Current = Last, Last = Last };
    Copies.Add(copy);
    return copy;
  }

  internal void Deliver(FrameObject frame) {
    Current = frame;
    Last = frame;
    foreach (VideoSinkObject sink in Sinks.ToList()) {
      if (sink.OnFrame.Target != null)
        sink.OnFrame.Target(frame.Ptr);
    }
    foreach (MediaStreamObject copy in Copies.ToList())
      copy.Deliver(frame);
  }

  internal override void Delete() {
    lock (WebRtcSwigPINVOKE.Sync) {
      if (Device != null)
        Device.Streams.Remove(this);
      if (Source != null)
        Source.Copies.Remove(this);
      foreach (AudioCallbackObject callback in AudioCallbacks.ToList())
        WebRtcSwigPINVOKE.UnregisterAudio(this, callback);
      Sinks.Clear();
      All.Remove(this);
      base.Delete();
    }
  }
}

/// <summary>
/// The stand-in microphone: while any stream with an audio track has a raw audio callback, its own
/// thread hands each of them the next 10 ms of a 440 Hz tone, 16-bit mono at 48 kHz, every 10 ms.
/// A remote stream hears it only while it is still linked to its source.
/// </summary>
internal static class Microphone {
  internal const int SampleRate = 48000;
  internal const int FramesPerBlock = SampleRate / 100;
  private static Thread sThread;
  private static long sSamplesMade;

  private static IEnumerable<MediaStreamObject> Listening() {
    return MediaStreamObject.All.Where(s => s.HasAudio && s.AudioCallbacks.Count > 0 && (s.Source == null || s.Source.Copies.Contains(s)));
  }

  /// <summary>
  /// Starts the thread when a callback is registered. Called under the stand-in's lock.
  /// </summary>
  internal static void Update() {
    if (sThread == null && Listening().Any()) {
      sThread = new Thread(Run) { IsBackground = true, Name = "stand-in microphone" };
      sThread.Start();
    }
  }

  private static void Run() {
    Stopwatch clock = Stopwatch.StartNew();
    for (long blocks = 1; ; blocks++) {
      lock (WebRtcSwigPINVOKE.Sync) {
        if (!Listening().Any()) {
          sThread = null;
          return;
        }
        Deliver();
      }
      long wait = blocks * 10 - clock.ElapsedMilliseconds;
      if (wait > 0)
        Thread.Sleep((int)wait);
    }
  }

  private static void Deliver() {
    short[] block = new short[FramesPerBlock];
    for (int i = 0; i < block.Length; i++)
      block[i] = (short)(8000 * Math.Sin(2 * Math.PI * 440 * (sSamplesMade + i) / SampleRate));
    sSamplesMade += block.Length;
    GCHandle pinned = GCHandle.Alloc(block, GCHandleType.Pinned);
    try {
      foreach (MediaStreamObject stream in Listening().ToList()) {
        foreach (AudioCallbackObject callback in stream.AudioCallbacks.ToList()) {
          if (callback.OnData.Target != null)
            callback.OnData.Target(pinned.AddrOfPinnedObject(), 16, SampleRate, 1, (uint)FramesPerBlock);
        }
      }
    } finally {
      pinned.Free();
    }
  }
}

internal static partial class WebRtcSwigPINVOKE {

  private static MediaStreamObject StreamOf(HandleRef self) {
    return Native<MediaStreamObject>(self);
  }

  private static FrameObject ShownFrame(HandleRef self) {
    MediaStreamObject stream = StreamOf(self);
    return stream.Current ?? stream.Last;
  }

  /// <summary>
  /// The microphone's thread ends by itself once no stream has a callback left.
  /// </summary>
  internal static void UnregisterAudio(MediaStreamObject stream, AudioCallbackObject callback) {
    lock (Sync) {
      stream.AudioCallbacks.Remove(callback);
    }
  }

  internal static IntPtr PollingMediaStream_SWIGUpcast(IntPtr p) { return p; }
  internal static void delete_PollingMediaStream(HandleRef self) { DeleteObject(self); }
  internal static IntPtr PollingMediaStream_GetInternal(HandleRef self) { return NewHolder(StreamOf(self)); }
  internal static bool PollingMediaStream_HasVideoTrack(HandleRef self) { return StreamOf(self).HasVideo; }
  internal static bool PollingMediaStream_HasAudioTrack(HandleRef self) { return StreamOf(self).HasAudio; }
  internal static bool PollingMediaStream_HasFrame(HandleRef self) { return StreamOf(self).Current != null; }
  internal static int PollingMediaStream_GetWidth(HandleRef self) { FrameObject f = ShownFrame(self); return (f == null) ? 0 : f.Width; }
  internal static int PollingMediaStream_GetHeight(HandleRef self) { FrameObject f = ShownFrame(self); return (f == null) ? 0 : f.Height; }
  internal static int PollingMediaStream_GetRotation(HandleRef self) { FrameObject f = ShownFrame(self); return (f == null) ? 0 : f.Rotation; }
  internal static void PollingMediaStream_SetVolume(HandleRef self, double volume) { StreamOf(self).Volume = volume; }

  internal static void PollingMediaStream_FreeCurrentImage(HandleRef self) {
    lock (Sync) {
      StreamOf(self).Current = null;
    }
  }

  internal static uint PollingMediaStream_CalculateByteSize(HandleRef self, int type) {
    return ByteSize(StreamOf(self).Current, type);
  }

  internal static uint PollingMediaStream_GetImageData(HandleRef self, int type, IntPtr buffer, uint bufferByteLength) {
    lock (Sync) {
      FrameObject f = StreamOf(self).Current;
      return (f == null) ? 0 : FromRgba(f.Rgba, type, buffer, bufferByteLength);
    }
  }

  internal static IntPtr new_PollingMediaStreamRef__SWIG_0() { return NewHolder(null); }
  internal static IntPtr new_PollingMediaStreamRef__SWIG_1(HandleRef p) { return NewHolder(StreamOf(p)); }
  internal static IntPtr new_PollingMediaStreamRef__SWIG_2(HandleRef r) { return CopyHolder(r); }
  internal static void delete_PollingMediaStreamRef(HandleRef self) { DeleteObject(self); }
  internal static IntPtr PollingMediaStreamRef_get(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr PollingMediaStreamRef___deref__(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr PollingMediaStreamRef_release(HandleRef self) { return ReleaseHeld(self); }
  /// <summary>
  /// This stub throws here, while rtc::scoped_refptr's swap(T**) trades the held stream pointer for
  /// the one in the given slot.
  /// </summary>
  internal static void PollingMediaStreamRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw NotHere(); }
  internal static void PollingMediaStreamRef_swap__SWIG_1(HandleRef self, HandleRef r) { SwapHeld(self, r); }
  internal static IntPtr PollingMediaStreamRef_GetInternal(HandleRef self) { return PollingMediaStream_GetInternal(Held(self)); }
  internal static bool PollingMediaStreamRef_HasVideoTrack(HandleRef self) { return PollingMediaStream_HasVideoTrack(Held(self)); }
  internal static bool PollingMediaStreamRef_HasAudioTrack(HandleRef self) { return PollingMediaStream_HasAudioTrack(Held(self)); }
  internal static uint PollingMediaStreamRef_CalculateByteSize(HandleRef self, int type) { return PollingMediaStream_CalculateByteSize(Held(self), type); }
  internal static uint PollingMediaStreamRef_GetImageData(HandleRef self, int type, IntPtr buffer, uint bufferByteLength) { return PollingMediaStream_GetImageData(Held(self), type, buffer, bufferByteLength); }
  internal static bool PollingMediaStreamRef_HasFrame(HandleRef self) { return PollingMediaStream_HasFrame(Held(self)); }
  internal static void PollingMediaStreamRef_FreeCurrentImage(HandleRef self) { PollingMediaStream_FreeCurrentImage(Held(self)); }
  internal static int PollingMediaStreamRef_GetWidth(HandleRef self) { return PollingMediaStream_GetWidth(Held(self)); }
  internal static int PollingMediaStreamRef_GetHeight(HandleRef self) { return PollingMediaStream_GetHeight(Held(self)); }
  internal static int PollingMediaStreamRef_GetRotation(HandleRef self) { return PollingMediaStream_GetRotation(Held(self)); }
  internal static void PollingMediaStreamRef_SetVolume(HandleRef self, double volume) { PollingMediaStream_SetVolume(Held(self), volume); }
  internal static int PollingMediaStreamRef_AddRef(HandleRef self) { return RefCountInterface_AddRef(Held(self)); }
  internal static int PollingMediaStreamRef_Release(HandleRef self) { return RefCountInterface_Release(Held(self)); }

  internal static void delete_MediaStreamRef(HandleRef self) { DeleteObject(self); }

  /// <summary>
  /// The proxy owns one reference to the stream; a peer that sends the stream holds another.
  /// </summary>
  internal static void delete_RTCMediaStream(HandleRef self) { StreamOf(self).Release(); }

  internal static IntPtr new_RTCMediaStream(HandleRef stream) { return WrapHeld<MediaStreamObject>(stream); }
  internal static bool RTCMediaStream_HasAudioTrack(HandleRef self) { return StreamOf(self).HasAudio; }
  internal static bool RTCMediaStream_HasVideoTrack(HandleRef self) { return StreamOf(self).HasVideo; }
  internal static void RTCMediaStream_SetVolume(HandleRef self, double volume) { StreamOf(self).Volume = volume; }

  internal static void RTCMediaStream_AddVideoSink(HandleRef self, HandleRef sink) {
    lock (Sync) {
      VideoSinkObject s = Native<VideoSinkObject>(sink);
      if (s != null && !StreamOf(self).Sinks.Contains(s))
        StreamOf(self).Sinks.Add(s);
    }
  }

  internal static void RTCMediaStream_RemoveVideoSink(HandleRef self, HandleRef sink) {
    lock (Sync) {
      StreamOf(self).Sinks.Remove(Native<VideoSinkObject>(sink));
    }
  }

  internal static void RTCMediaStream_RegisterAudioCallback(HandleRef self, HandleRef callback) {
    lock (Sync) {
      AudioCallbackObject c = Native<AudioCallbackObject>(callback);
      if (c != null && !StreamOf(self).AudioCallbacks.Contains(c)) {
        StreamOf(self).AudioCallbacks.Add(c);
        Microphone.Update();
      }
    }
  }

  internal static void RTCMediaStream_UnregisterAudioCallback(HandleRef self, HandleRef callback) {
    UnregisterAudio(StreamOf(self), Native<AudioCallbackObject>(callback));
  }

  /// <summary>
  /// Every type here takes 4 bytes a pixel; 0 without a frame or for another type.
  /// </summary>
  private static uint ByteSize(FrameObject f, int type) {
    return (f == null || !IsPixelType(type)) ? 0 : (uint)f.Rgba.Length;
  }

  private static FrameObject FrameOf(HandleRef self) {
    return Native<FrameObject>(self);
  }

  internal static void delete_RTCVideoFrame(HandleRef self) { DeleteObject(self); }
  internal static int RTCVideoFrame_GetWidth(HandleRef self) { return FrameOf(self).Width; }
  internal static int RTCVideoFrame_GetHeight(HandleRef self) { return FrameOf(self).Height; }
  internal static int RTCVideoFrame_GetRotation(HandleRef self) { return FrameOf(self).Rotation; }
  internal static int RTCVideoFrame_GetByteSize32Bit(HandleRef self) { return FrameOf(self).Rgba.Length; }
  internal static uint RTCVideoFrame_CalculateByteSize(HandleRef self, int type) { return ByteSize(FrameOf(self), type); }
  internal static uint RTCVideoFrame_GetImageDataABGR(HandleRef self, IntPtr buffer, uint bufferByteLength) { return FromRgba(FrameOf(self).Rgba, (int)VideoType.kABGR, buffer, bufferByteLength); }
  internal static uint RTCVideoFrame_GetImageData(HandleRef self, IntPtr buffer, int type, uint bufferByteLength) { return FromRgba(FrameOf(self).Rgba, type, buffer, bufferByteLength); }

  internal static IntPtr new_VideoSinkInterface_VideoFrame() { return new VideoSinkObject().Ptr; }
  internal static IntPtr VideoSinkInterface_VideoFrame_SWIGUpcast(IntPtr p) { return p; }
  internal static void delete_VideoSinkInterface_VideoFrame(HandleRef self) { DeleteObject(self); }
  internal static void delete_VideoSinkInterface_VideoFrame_Base(HandleRef self) { DeleteObject(self); }

  internal static void VideoSinkInterface_VideoFrame_director_connect(HandleRef self, VideoSinkInterface_VideoFrame.SwigDelegateVideoSinkInterface_VideoFrame_0 onFrame) {
    Native<VideoSinkObject>(self).OnFrame = onFrame;
  }

  /// <summary>
  /// The native base sink does nothing with a frame; a managed override receives it instead.
  /// </summary>
  internal static void VideoSinkInterface_VideoFrame_Base_OnFrame(HandleRef self, HandleRef frame) {
    IsNullArg(frame);
  }

  internal static IntPtr new_RTCAudioCallback() { return new AudioCallbackObject().Ptr; }
  internal static IntPtr RTCAudioCallback_SWIGUpcast(IntPtr p) { return p; }
  internal static void delete_RTCAudioCallback(HandleRef self) { DeleteObject(self); }

  internal static void RTCAudioCallback_director_connect(HandleRef self, RTCAudioCallback.SwigDelegateRTCAudioCallback_0 onData) {
    Native<AudioCallbackObject>(self).OnData = onData;
  }

  /// <summary>
  /// Valid while a managed OnData is connected to receive the audio.
  /// </summary>
  internal static bool RTCAudioCallback_IsValid(HandleRef self) {
    return Native<AudioCallbackObject>(self).OnData.Target != null;
  }

  /// <summary>
  /// Copies one block, bits / 8 * channels * frames bytes. Returns the bytes copied, 0 when the
  /// target is too small.
  /// </summary>
  internal static uint RTCAudioCallback_CopyBuffer(HandleRef self, HandleRef audioData, int bitsPerSample, int sampleRate, uint channels, uint frames, IntPtr buffer, uint bufferLength) {
    uint count = (uint)(bitsPerSample / 8) * channels * frames;
    if (audioData.Handle == IntPtr.Zero || buffer == IntPtr.Zero || bufferLength < count)
      return 0;
    byte[] block = new byte[count];
    Marshal.Copy(audioData.Handle, block, 0, block.Length);
    Marshal.Copy(block, 0, buffer, block.Length);
    return count;
  }

  /// <summary>
  /// The native base sink does nothing with audio; a managed override receives it instead.
  /// </summary>
  internal static void AudioTrackSinkInterface_OnData(HandleRef self, HandleRef audioData, int bitsPerSample, int sampleRate, uint channels, uint frames) {
  }

  private static ConstraintsObject ConstraintsOf(HandleRef self) {
    return Native<ConstraintsObject>(self);
  }

  internal static IntPtr new_MediaConstraints() { return new ConstraintsObject().Ptr; }
  internal static void delete_MediaConstraints(HandleRef self) { DeleteObject(self); }
  internal static void MediaConstraints_audio_set(HandleRef self, bool value) { ConstraintsOf(self).Audio = value; }
  internal static void MediaConstraints_video_set(HandleRef self, bool value) { ConstraintsOf(self).Video = value; }
  internal static void MediaConstraints_idealWidth_set(HandleRef self, int value) { ConstraintsOf(self).IdealWidth = value; }
  internal static void MediaConstraints_idealHeight_set(HandleRef self, int value) { ConstraintsOf(self).IdealHeight = value; }
  internal static void MediaConstraints_minWidth_set(HandleRef self, int value) { ConstraintsOf(self).MinWidth = value; }
  internal static void MediaConstraints_minHeight_set(HandleRef self, int value) { ConstraintsOf(self).MinHeight = value; }
  internal static void MediaConstraints_maxWidth_set(HandleRef self, int value) { ConstraintsOf(self).MaxWidth = value; }
  internal static void MediaConstraints_maxHeight_set(HandleRef self, int value) { ConstraintsOf(self).MaxHeight = value; }
  internal static void MediaConstraints_idealFrameRate_set(HandleRef self, int value) { ConstraintsOf(self).IdealFrameRate = value; }
  internal static void MediaConstraints_minFrameRate_set(HandleRef self, int value) { ConstraintsOf(self).MinFrameRate = value; }
  internal static void MediaConstraints_maxFrameRate_set(HandleRef self, int value) { ConstraintsOf(self).MaxFrameRate = value; }
  internal static void MediaConstraints_videoDeviceName_set(HandleRef self, string value) { ConstraintsOf(self).VideoDeviceName = value; }

  private static bool? OptionalOf(HandleRef optional) {
    OptionalBoolObject o = Native<OptionalBoolObject>(optional);
    return (o == null) ? null : o.Value;
  }

  internal static IntPtr new_Optional_bool(bool value) { return new OptionalBoolObject { Value = value }.Ptr; }
  internal static void delete_Optional_bool(HandleRef self) { DeleteObject(self); }
  internal static bool Optional_bool_has_value(HandleRef self) { return Native<OptionalBoolObject>(self).Value.HasValue; }
  internal static bool Optional_bool_value(HandleRef self) { return Native<OptionalBoolObject>(self).Value.GetValueOrDefault(); }
  internal static IntPtr new_AudioOptions() { return new AudioOptionsObject().Ptr; }
  internal static void delete_AudioOptions(HandleRef self) { DeleteObject(self); }
  internal static void AudioOptions_echo_cancellation_set(HandleRef self, HandleRef value) { Native<AudioOptionsObject>(self).EchoCancellation.Value = OptionalOf(value); }
  internal static IntPtr AudioOptions_echo_cancellation_get(HandleRef self) { return Native<AudioOptionsObject>(self).EchoCancellation.Ptr; }
  internal static void AudioOptions_extended_filter_aec_set(HandleRef self, HandleRef value) { Native<AudioOptionsObject>(self).ExtendedFilterAec.Value = OptionalOf(value); }
  internal static IntPtr AudioOptions_extended_filter_aec_get(HandleRef self) { return Native<AudioOptionsObject>(self).ExtendedFilterAec.Ptr; }
  internal static void AudioOptions_delay_agnostic_aec_set(HandleRef self, HandleRef value) { Native<AudioOptionsObject>(self).DelayAgnosticAec.Value = OptionalOf(value); }
  internal static IntPtr AudioOptions_delay_agnostic_aec_get(HandleRef self) { return Native<AudioOptionsObject>(self).DelayAgnosticAec.Ptr; }
}

}
