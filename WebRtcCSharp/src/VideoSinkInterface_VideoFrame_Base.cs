/*
 * Wraps the native video-frame sink base, which it owns and frees when told to. Its virtual
 * OnFrame forwards a frame to the native implementation, and a subclass can override it to handle
 * frames instead.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoSinkInterface_VideoFrame_Base : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoSinkInterface_VideoFrame_Base(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoSinkInterface_VideoFrame_Base obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoSinkInterface_VideoFrame_Base() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoSinkInterface_VideoFrame_Base(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void OnFrame(SWIGTYPE_p_webrtc__VideoFrame frame) {
    // A null frame is passed as a zero pointer. Any exception raised natively during the call is
    // rethrown here.
    WebRtcSwigPINVOKE.VideoSinkInterface_VideoFrame_Base_OnFrame(swigCPtr, SWIGTYPE_p_webrtc__VideoFrame.getCPtr(frame));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
