namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed handle to a native holder of a media stream pointer. Disposing an owning wrapper drops its reference.
/// </summary>
public class MediaStreamRef : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MediaStreamRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaStreamRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MediaStreamRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_MediaStreamRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}

}
