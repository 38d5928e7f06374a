// Stand-in for the native WebRtcCSharp library, which cannot be had here: the plain native structs,
// and the raw WebRTC interfaces that no proxy can reach here. A PeerConnectionRef or VideoTrackRef
// can only be empty, since nothing hands out the objects they would hold, so their calls throw.
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

internal class VideoSinkWantsObject : NativeObject {
  internal bool RotationApplied;
  internal bool BlackFrames;
  internal readonly OptionalIntObject MaxPixelCount = new OptionalIntObject();
  internal readonly OptionalIntObject MaxPixelCountStepUp = new OptionalIntObject();
}

internal class OptionalIntObject : NativeObject {
  internal int? Value;
}

internal class VideoFormatObject : NativeObject {
  internal int Width;
  internal int Height;
  internal long Interval;
  internal uint Fourcc;
}

internal static partial class WebRtcSwigPINVOKE {

  private static VideoSinkWantsObject WantsOf(HandleRef self) {
    return Native<VideoSinkWantsObject>(self);
  }

  private static int? OptionalIntOf(HandleRef optional) {
    OptionalIntObject o = Native<OptionalIntObject>(optional);
    return (o == null) ? null : o.Value;
  }

  internal static IntPtr new_VideoSinkWants() { return new VideoSinkWantsObject().Ptr; }
  internal static void delete_VideoSinkWants(HandleRef self) { DeleteObject(self); }
  internal static void VideoSinkWants_rotation_applied_set(HandleRef self, bool value) { WantsOf(self).RotationApplied = value; }
  internal static bool VideoSinkWants_rotation_applied_get(HandleRef self) { return WantsOf(self).RotationApplied; }
  internal static void VideoSinkWants_black_frames_set(HandleRef self, bool value) { WantsOf(self).BlackFrames = value; }
  internal static bool VideoSinkWants_black_frames_get(HandleRef self) { return WantsOf(self).BlackFrames; }
  /// <summary>
  /// A null value empties the optional here; the binding SWIG generates instead sets a pending
  /// ArgumentNullException for a null by-value argument and leaves the field as it was.
  /// </summary>
  internal static void VideoSinkWants_max_pixel_count_set(HandleRef self, HandleRef value) { WantsOf(self).MaxPixelCount.Value = OptionalIntOf(value); }
  internal static IntPtr VideoSinkWants_max_pixel_count_get(HandleRef self) { return WantsOf(self).MaxPixelCount.Ptr; }
  /// <summary>
  /// Like max_pixel_count, a null value clears the field here instead of setting a pending
  /// exception.
  /// </summary>
  internal static void VideoSinkWants_max_pixel_count_step_up_set(HandleRef self, HandleRef value) { WantsOf(self).MaxPixelCountStepUp.Value = OptionalIntOf(value); }
  internal static IntPtr VideoSinkWants_max_pixel_count_step_up_get(HandleRef self) { return WantsOf(self).MaxPixelCountStepUp.Ptr; }
  internal static void delete_Optional_int32(HandleRef self) { DeleteObject(self); }

  private static VideoFormatObject FormatOf(HandleRef self) {
    return Native<VideoFormatObject>(self);
  }

  internal static IntPtr new_VideoFormatPod() { return new VideoFormatObject().Ptr; }
  internal static void delete_VideoFormatPod(HandleRef self) { DeleteObject(self); }
  internal static void VideoFormatPod_width_set(HandleRef self, int value) { FormatOf(self).Width = value; }
  internal static int VideoFormatPod_width_get(HandleRef self) { return FormatOf(self).Width; }
  internal static void VideoFormatPod_height_set(HandleRef self, int value) { FormatOf(self).Height = value; }
  internal static int VideoFormatPod_height_get(HandleRef self) { return FormatOf(self).Height; }
  internal static void VideoFormatPod_interval_set(HandleRef self, long value) { FormatOf(self).Interval = value; }
  internal static long VideoFormatPod_interval_get(HandleRef self) { return FormatOf(self).Interval; }
  internal static void VideoFormatPod_fourcc_set(HandleRef self, uint value) { FormatOf(self).Fourcc = value; }
  internal static uint VideoFormatPod_fourcc_get(HandleRef self) { return FormatOf(self).Fourcc; }

  internal static IntPtr RefCountedModule_SWIGUpcast(IntPtr p) { return p; }
  internal static IntPtr AudioDeviceModule_SWIGUpcast(IntPtr p) { return p; }
  internal static IntPtr AudioTrackInterface_SWIGUpcast(IntPtr p) { return p; }
  internal static IntPtr VideoTrackInterface_SWIGUpcast(IntPtr p) { return p; }
  /// <summary>
  /// Both throw NotSupportedException, where the native module would add or drop a reference and
  /// return the new count.
  /// </summary>
  internal static int RefCountedModule_AddRef(HandleRef self) { throw NotHere(); }
  internal static int RefCountedModule_Release(HandleRef self) { throw NotHere(); }

  internal static void VideoTrackInterface_AddOrUpdateSink(HandleRef self, HandleRef sink, HandleRef wants) { throw NotHere(); }
  internal static void VideoTrackInterface_RemoveSink(HandleRef self, HandleRef sink) { throw NotHere(); }
  internal static IntPtr VideoTrackInterface_GetSource(HandleRef self) { throw NotHere(); }
  internal static void VideoSourceInterface_VideoFrame_AddOrUpdateSink(HandleRef self, HandleRef sink, HandleRef wants) { throw NotHere(); }
  internal static void VideoSourceInterface_VideoFrame_RemoveSink(HandleRef self, HandleRef sink) { throw NotHere(); }

  internal static IntPtr new_VideoTrackRef__SWIG_0() { return NewHolder(null); }
  internal static IntPtr new_VideoTrackRef__SWIG_1(HandleRef p) { return NewHolder(Native<NativeObject>(p)); }
  internal static IntPtr new_VideoTrackRef__SWIG_2(HandleRef r) { return CopyHolder(r); }
  internal static void delete_VideoTrackRef(HandleRef self) { DeleteObject(self); }
  internal static IntPtr VideoTrackRef_get(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr VideoTrackRef___deref__(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr VideoTrackRef_release(HandleRef self) { return ReleaseHeld(self); }
  /// <summary>
  /// Swapping with a raw pointer location throws here, where the native scoped_refptr swaps its
  /// pointer with the one stored at pp.
  /// </summary>
  internal static void VideoTrackRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw NotHere(); }
  internal static void VideoTrackRef_swap__SWIG_1(HandleRef self, HandleRef r) { SwapHeld(self, r); }
  internal static string VideoTrackRef_kAudioKind_get(HandleRef self) { return "audio"; }
  internal static string VideoTrackRef_kVideoKind_get(HandleRef self) { return "video"; }
  /// <summary>
  /// Once Held has found the holder non-empty, these calls throw NotSupportedException anyway,
  /// where the native holder would forward each to the held track.
  /// </summary>
  internal static void VideoTrackRef_AddOrUpdateSink(HandleRef self, HandleRef sink, HandleRef wants) { Held(self); throw NotHere(); }
  internal static void VideoTrackRef_RemoveSink(HandleRef self, HandleRef sink) { Held(self); throw NotHere(); }
  internal static IntPtr VideoTrackRef_GetSource(HandleRef self) { Held(self); throw NotHere(); }
  internal static string VideoTrackRef_kind(HandleRef self) { Held(self); throw NotHere(); }
  internal static string VideoTrackRef_id(HandleRef self) { Held(self); throw NotHere(); }
  internal static bool VideoTrackRef_enabled(HandleRef self) { Held(self); throw NotHere(); }
  internal static int VideoTrackRef_state(HandleRef self) { Held(self); throw NotHere(); }
  internal static bool VideoTrackRef_set_enabled(HandleRef self, bool enable) { Held(self); throw NotHere(); }
  internal static int VideoTrackRef_AddRef(HandleRef self) { return RefCountInterface_AddRef(Held(self)); }
  internal static int VideoTrackRef_Release(HandleRef self) { return RefCountInterface_Release(Held(self)); }
  internal static void VideoTrackRef_RegisterObserver(HandleRef self, HandleRef observer) { Held(self); throw NotHere(); }
  internal static void VideoTrackRef_UnregisterObserver(HandleRef self, HandleRef observer) { Held(self); throw NotHere(); }

  internal static IntPtr new_PeerConnectionRef__SWIG_0() { return NewHolder(null); }
  internal static IntPtr new_PeerConnectionRef__SWIG_1(HandleRef p) { return NewHolder(Native<NativeObject>(p)); }
  internal static IntPtr new_PeerConnectionRef__SWIG_2(HandleRef r) { return CopyHolder(r); }
  internal static void delete_PeerConnectionRef(HandleRef self) { DeleteObject(self); }
  internal static IntPtr PeerConnectionRef_get(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr PeerConnectionRef___deref__(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr PeerConnectionRef_release(HandleRef self) { return ReleaseHeld(self); }
  /// <summary>
  /// As with VideoTrackRef, swapping with a raw pointer location throws instead of exchanging
  /// pointers.
  /// </summary>
  internal static void PeerConnectionRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw NotHere(); }
  internal static void PeerConnectionRef_swap__SWIG_1(HandleRef self, HandleRef r) { SwapHeld(self, r); }
  internal static int PeerConnectionRef_AddRef(HandleRef self) { return RefCountInterface_AddRef(Held(self)); }
  internal static int PeerConnectionRef_Release(HandleRef self) { return RefCountInterface_Release(Held(self)); }
  /// <summary>
  /// Like the track calls, each of these throws NotSupportedException even when the holder holds an
  /// object, where the native holder forwards the call to the peer connection.
  /// </summary>
  internal static IntPtr PeerConnectionRef_local_streams(HandleRef self) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_remote_streams(HandleRef self) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_AddStream(HandleRef self, HandleRef stream) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_RemoveStream(HandleRef self, HandleRef stream) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_AddTrack(HandleRef self, HandleRef track, HandleRef streams) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_RemoveTrack(HandleRef self, HandleRef sender) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_CreateDtmfSender(HandleRef self, HandleRef track) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_CreateSender(HandleRef self, string kind, string streamId) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_GetSenders(HandleRef self) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_GetReceivers(HandleRef self) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_GetStats__SWIG_0(HandleRef self, HandleRef observer, HandleRef track, int level) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_GetStats__SWIG_1(HandleRef self, HandleRef callback) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_CreateDataChannel(HandleRef self, string label, HandleRef config) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_local_description(HandleRef self) { Held(self); throw NotHere(); }
  internal static IntPtr PeerConnectionRef_remote_description(HandleRef self) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_CreateOffer__SWIG_0(HandleRef self, HandleRef observer, HandleRef constraints) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_CreateOffer__SWIG_1(HandleRef self, HandleRef observer, HandleRef options) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_CreateAnswer__SWIG_0(HandleRef self, HandleRef observer, HandleRef options) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_CreateAnswer__SWIG_1(HandleRef self, HandleRef observer, HandleRef constraints) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_SetLocalDescription(HandleRef self, HandleRef observer, HandleRef desc) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_SetRemoteDescription(HandleRef self, HandleRef observer, HandleRef desc) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_UpdateIce__SWIG_0(HandleRef self, HandleRef configuration, HandleRef constraints) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_UpdateIce__SWIG_1(HandleRef self, HandleRef configuration) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_SetConfiguration(HandleRef self, HandleRef config) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_AddIceCandidate(HandleRef self, HandleRef candidate) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_RemoveIceCandidates(HandleRef self, HandleRef candidates) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_RegisterUMAObserver(HandleRef self, HandleRef observer) { Held(self); throw NotHere(); }
  internal static int PeerConnectionRef_signaling_state(HandleRef self) { Held(self); throw NotHere(); }
  internal static int PeerConnectionRef_ice_connection_state(HandleRef self) { Held(self); throw NotHere(); }
  internal static int PeerConnectionRef_ice_gathering_state(HandleRef self) { Held(self); throw NotHere(); }
  internal static bool PeerConnectionRef_StartRtcEventLog(HandleRef self, HandleRef file, long maxSizeBytes) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_StopRtcEventLog(HandleRef self) { Held(self); throw NotHere(); }
  internal static void PeerConnectionRef_Close(HandleRef self) { Held(self); throw NotHere(); }
}

}
