namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Receives usage metrics of a peer connection. The wrapper only carries the native pointer.
/// </summary>
public class MetricsObserverInterface {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MetricsObserverInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MetricsObserverInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
