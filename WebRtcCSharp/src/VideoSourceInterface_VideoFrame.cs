/*
 * Wraps a native video source so that sinks can be attached with their wants, updated or detached.
 * The native destructor cannot be called from C#, so the class has no finalizer, and Dispose
 * throws when the wrapper is marked as owning the object.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoSourceInterface_VideoFrame : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoSourceInterface_VideoFrame(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoSourceInterface_VideoFrame obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
		  swigCMemOwn = false;
          // The flag is cleared before the throw, so a second Dispose skips it and only zeroes the
          // pointer. The pointer is not zeroed on the call that throws.
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void AddOrUpdateSink(VideoSinkInterface_VideoFrame_Base sink, VideoSinkWants wants) {
    // A null sink or wants becomes a zero pointer. This call checks for a pending native
    // exception; RemoveSink does not.
    WebRtcSwigPINVOKE.VideoSourceInterface_VideoFrame_AddOrUpdateSink(swigCPtr, VideoSinkInterface_VideoFrame_Base.getCPtr(sink), VideoSinkWants.getCPtr(wants));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void RemoveSink(VideoSinkInterface_VideoFrame_Base sink) {
    WebRtcSwigPINVOKE.VideoSourceInterface_VideoFrame_RemoveSink(swigCPtr, VideoSinkInterface_VideoFrame_Base.getCPtr(sink));
  }

}

}
