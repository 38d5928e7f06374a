namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native observer of offer and answer creation. The wrapper only carries the native pointer.
/// </summary>
public class CreateSessionDescriptionObserver {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CreateSessionDescriptionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CreateSessionDescriptionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
