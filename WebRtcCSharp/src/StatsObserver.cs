namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Receives legacy statistics reports. No member is called from managed code; the wrapper only carries the native pointer.
/// </summary>
public class StatsObserver {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StatsObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StatsObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
