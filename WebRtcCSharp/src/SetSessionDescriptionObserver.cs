namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native observer of setting a session description. The wrapper only carries the native pointer.
/// </summary>
public class SetSessionDescriptionObserver {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SetSessionDescriptionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SetSessionDescriptionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
