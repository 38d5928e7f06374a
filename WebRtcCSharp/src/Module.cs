namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the native modules. An owning wrapper cannot delete its object, because the native
/// destructor is not public.
/// </summary>
public class Module : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Module(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Module obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}

}
