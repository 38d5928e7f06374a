/*
 * Wraps a native video input to which the program pushes raw frames under a device name. A device
 * is registered with AddDevice, fed with UpdateFrame and taken out with RemoveDevice. Each call
 * checks for an exception raised on the native side and rethrows it in C#. The base class holds
 * the same object as its base type, and Dispose clears this layer before the base.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoInput : RefCountInterface {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted to its base type while this class keeps the original, so
  /// each layer calls native functions with the pointer type it expects.
  /// </summary>
  internal VideoInput(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.VideoInput_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoInput obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoInput() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoInput(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Base disposal runs last, after this layer's pointer has been zeroed.
      base.Dispose();
    }
  }

  public void AddDevice(string name, int width, int height, int fps) {
    WebRtcSwigPINVOKE.VideoInput_AddDevice(swigCPtr, name, width, height, fps);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe bool UpdateFrame(string name, byte[] dataPtr, int length, int width, int height, VideoType type, int rotation, bool firstRowIsBottom) {
    // The array is pinned so the garbage collector cannot move it while native code reads it. It
    // stays fixed only for this call, and length is passed as given, separate from the array.
    fixed (byte* pinnedData = dataPtr) {
      bool ret = WebRtcSwigPINVOKE.VideoInput_UpdateFrame(swigCPtr, name, (IntPtr)pinnedData, length, width, height, (int)type, rotation, firstRowIsBottom);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public void RemoveDevice(string name) {
    WebRtcSwigPINVOKE.VideoInput_RemoveDevice(swigCPtr, name);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
