namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native media stream. The wrapper only carries the native pointer.
/// </summary>
public class MediaStreamInterface {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MediaStreamInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaStreamInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
