/*
 * Wraps a native reference-counted object and exposes its AddRef and Release results. Dispose
 * never deletes the native object; an owning wrapper throws MethodAccessException instead.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RefCountInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RefCountInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RefCountInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership is cleared before the throw. A second Dispose therefore no longer throws; it
          // drops the handle and suppresses finalization.
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual int AddRef() {
    int ret = WebRtcSwigPINVOKE.RefCountInterface_AddRef(swigCPtr);
    return ret;
  }

  public virtual int Release() {
    int ret = WebRtcSwigPINVOKE.RefCountInterface_Release(swigCPtr);
    return ret;
  }

}

}
