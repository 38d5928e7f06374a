/*
 * Subclass of Module that adds native reference counting. Its own handle comes from the raw native
 * pointer, while the base receives the pointer upcast by RefCountedModule_SWIGUpcast.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RefCountedModule : Module {
  private HandleRef swigCPtr;

  internal RefCountedModule(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.RefCountedModule_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RefCountedModule obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // An owning wrapper throws here before base.Dispose is reached. Because the base class's
          // swigCMemOwn is cleared first, a repeat Dispose resets this handle and then calls
          // base.Dispose.
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual int AddRef() {
    int ret = WebRtcSwigPINVOKE.RefCountedModule_AddRef(swigCPtr);
    return ret;
  }

  public virtual int Release() {
    int ret = WebRtcSwigPINVOKE.RefCountedModule_Release(swigCPtr);
    return ret;
  }

}

}
