namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed handle to a native holder of a data channel pointer. RTCDataChannel wraps the channel it holds.
/// </summary>
public class DataChannelRef : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataChannelRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataChannelRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataChannelRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_DataChannelRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}

}
