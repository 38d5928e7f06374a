namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The bytes of one data-channel message. Pass an empty buffer to a dequeue call to have it filled, then read it with size and CopyTo.
/// </summary>
public class DataBuffer : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataBuffer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataBuffer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataBuffer() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_DataBuffer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public DataBuffer() : this(WebRtcSwigPINVOKE.new_DataBuffer(), true) {
  }

  public uint size() {
    return WebRtcSwigPINVOKE.DataBuffer_size(swigCPtr);
  }

  /// <summary>
  /// Copies at most bufferLength bytes into target and returns how many were copied.
  /// </summary>
  public uint CopyTo(byte[] target, uint bufferLength) {
    return WebRtcSwigPINVOKE.DataBuffer_CopyTo(swigCPtr, target, bufferLength);
  }

}

}
