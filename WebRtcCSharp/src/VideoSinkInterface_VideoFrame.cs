/*
 * Lets a C# subclass receive video frames from native code by overriding OnFrame. The public
 * constructor first creates the native sink and then connects a callback. If the runtime type
 * overrides OnFrame, a delegate is handed to native code, and each native call comes back through
 * SwigDirectorOnFrame into the override. Each frame is wrapped without ownership, so disposing
 * that wrapper does not free the frame.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoSinkInterface_VideoFrame : VideoSinkInterface_VideoFrame_Base {
  private HandleRef swigCPtr;

  internal VideoSinkInterface_VideoFrame(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.VideoSinkInterface_VideoFrame_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoSinkInterface_VideoFrame obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoSinkInterface_VideoFrame() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoSinkInterface_VideoFrame(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public VideoSinkInterface_VideoFrame() : this(WebRtcSwigPINVOKE.new_VideoSinkInterface_VideoFrame(), true) {
    // Runs after the native object exists, because connecting needs swigCPtr.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // Reflection looks up OnFrame with the exact parameter list in swigMethodTypes0. When no
    // subclass overrides it, swigDelegate0 stays null and null is passed on.
    if (SwigDerivedClassHasMethod("OnFrame", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateVideoSinkInterface_VideoFrame_0(SwigDirectorOnFrame);
    // The delegate is stored in a field, so it stays reachable for as long as this object does.
    WebRtcSwigPINVOKE.VideoSinkInterface_VideoFrame_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // Without an override, GetMethod finds the declaration in VideoSinkInterface_VideoFrame_Base,
    // which is not a subclass of this class, so the result is false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(VideoSinkInterface_VideoFrame));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnFrame(IntPtr frame) {
    // The frame wrapper is created with no ownership for each call.
    OnFrame(new SWIGTYPE_p_webrtc__VideoFrame(frame, false));
  }

  private SwigDelegateVideoSinkInterface_VideoFrame_0 swigDelegate0;
  private static Type[] swigMethodTypes0 = new Type[] { typeof(SWIGTYPE_p_webrtc__VideoFrame) };
  public delegate void SwigDelegateVideoSinkInterface_VideoFrame_0(IntPtr frame);
}

}
