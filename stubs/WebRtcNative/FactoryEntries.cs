// Stand-in for the native WebRtcCSharp library, which cannot be had here: the factory, its virtual
// video input and the devices registered on it. There is no camera: video comes only from devices
// that VideoInput.AddDevice registers, and frames only from VideoInput.UpdateFrame.
namespace WebRtcCSharp {

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

internal class Factory : NativeObject {
  internal bool Initialized;
  internal bool? SpeakerMute;
  internal bool Loudspeaker;
  internal readonly VideoInputObject Input = new VideoInputObject();
}

/// <summary>
/// A virtual video device and the local streams made on it.
/// </summary>
internal class Device {
  internal string Name;
  internal int Width;
  internal int Height;
  internal int Fps;
  internal readonly List<MediaStreamObject> Streams = new List<MediaStreamObject>();
}

internal class VideoInputObject : NativeObject {
  internal readonly List<Device> Devices = new List<Device>();

  internal Device Find(string name) {
    return Devices.FirstOrDefault(d => d.Name == name);
  }
}

internal class StringVectorObject : NativeObject {
  internal List<string> Items;
}

internal static partial class WebRtcSwigPINVOKE {

  private static Factory FactoryOf(HandleRef self) {
    return Native<Factory>(self);
  }

  internal static IntPtr RTCPeerConnectionFactory_SWIGUpcast(IntPtr p) { return p; }
  internal static void delete_RTCPeerConnectionFactory(HandleRef self) { DeleteObject(self); }
  internal static IntPtr RTCPeerConnectionFactory_Create() { return NewHolder(new Factory()); }

  internal static bool RTCPeerConnectionFactory_Initialize(HandleRef self) {
    lock (Sync) {
      return FactoryOf(self).Initialized = true;
    }
  }

  internal static bool RTCPeerConnectionFactory_IsInitialized(HandleRef self) { return FactoryOf(self).Initialized; }
  internal static void RTCPeerConnectionFactory_SetGlobalSpeakerMute(HandleRef self, bool value) { FactoryOf(self).SpeakerMute = value; }
  internal static bool RTCPeerConnectionFactory_GetGlobalSpeakerMute(HandleRef self) { return FactoryOf(self).SpeakerMute == true; }
  internal static bool RTCPeerConnectionFactory_HasGlobalSpeakerMute(HandleRef self) { return FactoryOf(self).SpeakerMute.HasValue; }
  internal static void RTCPeerConnectionFactory_SetLoudspeakerStatus(HandleRef self, bool value) { FactoryOf(self).Loudspeaker = value; }
  internal static bool RTCPeerConnectionFactory_GetLoudspeakerStatus(HandleRef self) { return FactoryOf(self).Loudspeaker; }

  /// <summary>
  /// The stand-in has no capturer factories: a null shared pointer raises as a null reference, and
  /// no other can be made.
  /// </summary>
  internal static void RTCPeerConnectionFactory_AddVideoCaptureFactory__SWIG_0(HandleRef self, HandleRef factory) {
    if (!IsNullArg(factory))
      throw NotHere();
  }

  internal static void RTCPeerConnectionFactory_AddVideoCaptureFactory__SWIG_1(HandleRef self, HandleRef factory) {
    if (factory.Handle != IntPtr.Zero)
      throw NotHere();
  }

  internal static IntPtr RTCPeerConnectionFactory_GetSignalingThread(HandleRef self) { return IntPtr.Zero; }
  internal static IntPtr RTCPeerConnectionFactory_GetAudioDeviceModule(HandleRef self) { return IntPtr.Zero; }
  internal static bool RTCPeerConnectionFactory_InitAndroidContext(IntPtr context) { return false; }

  internal static IntPtr RTCPeerConnectionFactory_GetVideoInput(HandleRef self) {
    return NewHolder(FactoryOf(self).Input);
  }

  internal static IntPtr RTCPeerConnectionFactory_GetVideoDevices(HandleRef self) {
    lock (Sync) {
      return new StringVectorObject { Items = FactoryOf(self).Input.Devices.Select(d => d.Name).ToList() }.Ptr;
    }
  }

  internal static string RTCPeerConnectionFactory_GetDebugDeviceInfo(HandleRef self) {
    lock (Sync) {
      StringBuilder sb = new StringBuilder();
      sb.Append("Video devices: ").Append(FactoryOf(self).Input.Devices.Count).Append('\n');
      foreach (Device d in FactoryOf(self).Input.Devices)
        sb.Append("  ").Append(d.Name).Append(' ').Append(d.Width).Append('x').Append(d.Height).Append(" @ ").Append(d.Fps).Append(" fps\n");
      sb.Append("Audio input: stand-in microphone, ").Append(Microphone.SampleRate).Append(" Hz, 16 bit, mono\n");
      sb.Append("Audio output: none");
      return sb.ToString();
    }
  }

  internal static IntPtr RTCPeerConnectionFactory_CreatePollingPeer(HandleRef self, HandleRef configuration) {
    if (IsNullArg(configuration))
      return IntPtr.Zero;
    return NewHolder(new PeerObject(Native<ConfigurationObject>(configuration)));
  }

  internal static IntPtr RTCPeerConnectionFactory_CreatePeerConnection(HandleRef self, HandleRef configuration) {
    if (IsNullArg(configuration))
      return IntPtr.Zero;
    return new PeerObject(Native<ConfigurationObject>(configuration)) { ConnectsAtOnce = true }.Ptr;
  }

  internal static IntPtr RTCPeerConnectionFactory_CreateMediaStream__SWIG_0(HandleRef self, HandleRef constraints) {
    return RTCPeerConnectionFactory_CreateMediaStream__SWIG_1(self, constraints, new HandleRef(null, IntPtr.Zero));
  }

  internal static IntPtr RTCPeerConnectionFactory_CreateMediaStream__SWIG_1(HandleRef self, HandleRef constraints, HandleRef options) {
    if (IsNullArg(constraints))
      return IntPtr.Zero;
    MediaStreamObject stream = MediaStreamObject.Create(FactoryOf(self), Native<ConstraintsObject>(constraints), Native<AudioOptionsObject>(options));
    if (stream != null)
      stream.AddRef();
    return PtrOf(stream);
  }

  internal static IntPtr RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(HandleRef self, HandleRef constraints) {
    return RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(self, constraints, new HandleRef(null, IntPtr.Zero));
  }

  /// <summary>
  /// When no device matches, the holder comes back empty, as the native library's does.
  /// </summary>
  internal static IntPtr RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(HandleRef self, HandleRef constraints, HandleRef options) {
    if (IsNullArg(constraints))
      return IntPtr.Zero;
    return NewHolder(MediaStreamObject.Create(FactoryOf(self), Native<ConstraintsObject>(constraints), Native<AudioOptionsObject>(options)));
  }

  internal static IntPtr new_RTCPeerConnectionFactoryRef__SWIG_0() { return NewHolder(null); }
  internal static IntPtr new_RTCPeerConnectionFactoryRef__SWIG_1(HandleRef p) { return NewHolder(Native<Factory>(p)); }
  internal static IntPtr new_RTCPeerConnectionFactoryRef__SWIG_2(HandleRef r) { return CopyHolder(r); }
  internal static void delete_RTCPeerConnectionFactoryRef(HandleRef self) { DeleteObject(self); }
  internal static IntPtr RTCPeerConnectionFactoryRef_get(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr RTCPeerConnectionFactoryRef___deref__(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr RTCPeerConnectionFactoryRef_release(HandleRef self) { return ReleaseHeld(self); }
  /// <summary>
  /// Swapping with a raw pointer slot throws in this stub, unlike rtc::scoped_refptr, whose
  /// swap(T**) exchanges the held pointer with the one in the slot.
  /// </summary>
  internal static void RTCPeerConnectionFactoryRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw NotHere(); }
  internal static void RTCPeerConnectionFactoryRef_swap__SWIG_1(HandleRef self, HandleRef r) { SwapHeld(self, r); }
  internal static int RTCPeerConnectionFactoryRef_AddRef(HandleRef self) { return RefCountInterface_AddRef(Held(self)); }
  internal static int RTCPeerConnectionFactoryRef_Release(HandleRef self) { return RefCountInterface_Release(Held(self)); }
  internal static IntPtr RTCPeerConnectionFactoryRef_Create(HandleRef self) { return RTCPeerConnectionFactory_Create(); }
  internal static void RTCPeerConnectionFactoryRef_AddVideoCaptureFactory__SWIG_0(HandleRef self, HandleRef factory) { RTCPeerConnectionFactory_AddVideoCaptureFactory__SWIG_0(Held(self), factory); }
  internal static void RTCPeerConnectionFactoryRef_AddVideoCaptureFactory__SWIG_1(HandleRef self, HandleRef factory) { RTCPeerConnectionFactory_AddVideoCaptureFactory__SWIG_1(Held(self), factory); }
  internal static bool RTCPeerConnectionFactoryRef_IsInitialized(HandleRef self) { return RTCPeerConnectionFactory_IsInitialized(Held(self)); }
  internal static bool RTCPeerConnectionFactoryRef_Initialize(HandleRef self) { return RTCPeerConnectionFactory_Initialize(Held(self)); }
  internal static void RTCPeerConnectionFactoryRef_SetGlobalSpeakerMute(HandleRef self, bool value) { RTCPeerConnectionFactory_SetGlobalSpeakerMute(Held(self), value); }
  internal static bool RTCPeerConnectionFactoryRef_GetGlobalSpeakerMute(HandleRef self) { return RTCPeerConnectionFactory_GetGlobalSpeakerMute(Held(self)); }
  internal static bool RTCPeerConnectionFactoryRef_HasGlobalSpeakerMute(HandleRef self) { return RTCPeerConnectionFactory_HasGlobalSpeakerMute(Held(self)); }
  internal static void RTCPeerConnectionFactoryRef_SetLoudspeakerStatus(HandleRef self, bool value) { RTCPeerConnectionFactory_SetLoudspeakerStatus(Held(self), value); }
  internal static bool RTCPeerConnectionFactoryRef_GetLoudspeakerStatus(HandleRef self) { return RTCPeerConnectionFactory_GetLoudspeakerStatus(Held(self)); }
  internal static IntPtr RTCPeerConnectionFactoryRef_CreatePeerConnection(HandleRef self, HandleRef configuration) { return RTCPeerConnectionFactory_CreatePeerConnection(Held(self), configuration); }
  internal static IntPtr RTCPeerConnectionFactoryRef_CreatePollingPeer(HandleRef self, HandleRef configuration) { return RTCPeerConnectionFactory_CreatePollingPeer(Held(self), configuration); }
  internal static string RTCPeerConnectionFactoryRef_GetDebugDeviceInfo(HandleRef self) { return RTCPeerConnectionFactory_GetDebugDeviceInfo(Held(self)); }
  internal static IntPtr RTCPeerConnectionFactoryRef_CreateMediaStream__SWIG_0(HandleRef self, HandleRef constraints) { return RTCPeerConnectionFactory_CreateMediaStream__SWIG_0(Held(self), constraints); }
  internal static IntPtr RTCPeerConnectionFactoryRef_CreateMediaStream__SWIG_1(HandleRef self, HandleRef constraints, HandleRef options) { return RTCPeerConnectionFactory_CreateMediaStream__SWIG_1(Held(self), constraints, options); }
  internal static IntPtr RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_0(HandleRef self, HandleRef constraints) { return RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(Held(self), constraints); }
  internal static IntPtr RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_1(HandleRef self, HandleRef constraints, HandleRef options) { return RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(Held(self), constraints, options); }
  internal static IntPtr RTCPeerConnectionFactoryRef_GetVideoDevices(HandleRef self) { return RTCPeerConnectionFactory_GetVideoDevices(Held(self)); }
  internal static IntPtr RTCPeerConnectionFactoryRef_GetVideoInput(HandleRef self) { return RTCPeerConnectionFactory_GetVideoInput(Held(self)); }
  internal static IntPtr RTCPeerConnectionFactoryRef_GetSignalingThread(HandleRef self) { return RTCPeerConnectionFactory_GetSignalingThread(Held(self)); }
  internal static IntPtr RTCPeerConnectionFactoryRef_GetAudioDeviceModule(HandleRef self) { return RTCPeerConnectionFactory_GetAudioDeviceModule(Held(self)); }
  internal static bool RTCPeerConnectionFactoryRef_InitAndroidContext(HandleRef self, IntPtr context) { return RTCPeerConnectionFactory_InitAndroidContext(context); }

  internal static IntPtr VideoInput_SWIGUpcast(IntPtr p) { return p; }
  internal static void delete_VideoInput(HandleRef self) { DeleteObject(self); }

  /// <summary>
  /// Registers a device, or replaces the size and frame rate of one of that name.
  /// </summary>
  internal static void VideoInput_AddDevice(HandleRef self, string name, int width, int height, int fps) {
    if (IsNullArg(name))
      return;
    lock (Sync) {
      VideoInputObject input = Native<VideoInputObject>(self);
      Device device = input.Find(name);
      if (device == null) {
        device = new Device { Name = name };
        input.Devices.Add(device);
      }
      device.Width = width;
      device.Height = height;
      device.Fps = fps;
    }
  }

  /// <summary>
  /// Streams made on a removed device keep their tracks but get no more frames.
  /// </summary>
  internal static void VideoInput_RemoveDevice(HandleRef self, string name) {
    if (IsNullArg(name))
      return;
    lock (Sync) {
      VideoInputObject input = Native<VideoInputObject>(self);
      input.Devices.RemoveAll(d => d.Name == name);
    }
  }

  /// <summary>
  /// False for an unknown device or fewer than width * height * 4 bytes of data. Else the frame,
  /// in R,G,B,A order with its first row at the top, reaches every stream on the device.
  /// </summary>
  internal static bool VideoInput_UpdateFrame(HandleRef self, string name, IntPtr data, int length, int width, int height, int type, int rotation, bool firstRowIsBottom) {
    if (IsNullArg(name))
      return false;
    lock (Sync) {
      Device device = Native<VideoInputObject>(self).Find(name);
      if (device == null || data == IntPtr.Zero || width <= 0 || height <= 0 || !IsPixelType(type) || length < width * height * 4)
        return false;
      FrameObject frame = new FrameObject {
        Width = width,
        Height = height,
        Rotation = rotation,
        Rgba = ToRgba(data, width, height, type, firstRowIsBottom)
      };
      foreach (MediaStreamObject stream in device.Streams.ToList())
        stream.Deliver(frame);
      frame.Delete();
      return true;
    }
  }

  internal static IntPtr new_VideoInputRef__SWIG_0() { return NewHolder(null); }
  internal static IntPtr new_VideoInputRef__SWIG_1(HandleRef p) { return NewHolder(Native<VideoInputObject>(p)); }
  internal static IntPtr new_VideoInputRef__SWIG_2(HandleRef r) { return CopyHolder(r); }
  internal static void delete_VideoInputRef(HandleRef self) { DeleteObject(self); }
  internal static IntPtr VideoInputRef_get(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr VideoInputRef___deref__(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr VideoInputRef_release(HandleRef self) { return ReleaseHeld(self); }
  internal static void VideoInputRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw NotHere(); }
  internal static void VideoInputRef_swap__SWIG_1(HandleRef self, HandleRef r) { SwapHeld(self, r); }
  internal static void VideoInputRef_AddDevice(HandleRef self, string name, int width, int height, int fps) { VideoInput_AddDevice(Held(self), name, width, height, fps); }
  internal static void VideoInputRef_RemoveDevice(HandleRef self, string name) { VideoInput_RemoveDevice(Held(self), name); }
  internal static bool VideoInputRef_UpdateFrame(HandleRef self, string name, IntPtr data, int length, int width, int height, int type, int rotation, bool firstRowIsBottom) { return VideoInput_UpdateFrame(Held(self), name, data, length, width, height, type, rotation, firstRowIsBottom); }
  internal static int VideoInputRef_AddRef(HandleRef self) { return RefCountInterface_AddRef(Held(self)); }
  internal static int VideoInputRef_Release(HandleRef self) { return RefCountInterface_Release(Held(self)); }

  internal static void delete_StringVector(HandleRef self) { DeleteObject(self); }
  internal static int StringVector_size(HandleRef self) { return Native<StringVectorObject>(self).Items.Count; }

  internal static string StringVector_getitem(HandleRef self, int index) {
    List<string> items = Native<StringVectorObject>(self).Items;
    if (index < 0 || index >= items.Count) {
      SWIGPendingException.Set(new ArgumentOutOfRangeException("index", "index out of range"));
      return null;
    }
    return items[index];
  }

  internal static int RefCountInterface_AddRef(HandleRef self) { return Native<NativeObject>(self).AddRef(); }
  internal static int RefCountInterface_Release(HandleRef self) { return Native<NativeObject>(self).Release(); }
}

}
