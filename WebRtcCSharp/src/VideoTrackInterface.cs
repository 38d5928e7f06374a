/*
 * Wraps a native video track as a kind of media stream track, adding sink management and access to
 * the track's source. Like the source wrapper, it has no finalizer, and Dispose throws if it owns
 * the native object. Wrappers handed out by VideoTrackRef are non-owning and dispose without
 * error.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoTrackInterface : MediaStreamTrackInterface {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to the base type; this layer keeps the original for
  /// its own native calls.
  /// </summary>
  internal VideoTrackInterface(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.VideoTrackInterface_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoTrackInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
		  swigCMemOwn = false;
          // Because the flag is cleared first, a later Dispose completes. On the call that throws,
          // the base Dispose is not reached.
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public void AddOrUpdateSink(VideoSinkInterface_VideoFrame_Base sink, VideoSinkWants wants) {
    WebRtcSwigPINVOKE.VideoTrackInterface_AddOrUpdateSink(swigCPtr, VideoSinkInterface_VideoFrame_Base.getCPtr(sink), VideoSinkWants.getCPtr(wants));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveSink(VideoSinkInterface_VideoFrame_Base sink) {
    WebRtcSwigPINVOKE.VideoTrackInterface_RemoveSink(swigCPtr, VideoSinkInterface_VideoFrame_Base.getCPtr(sink));
  }

  public virtual VideoTrackSourceInterface GetSource() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoTrackInterface_GetSource(swigCPtr);
    // The source wrapper does not own the native source; a zero pointer gives null.
    VideoTrackSourceInterface ret = (cPtr == IntPtr.Zero) ? null : new VideoTrackSourceInterface(cPtr, false);
    return ret;
  }

}

}
