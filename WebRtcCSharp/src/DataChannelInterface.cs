namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native data channel, handed to observers without ownership.
/// </summary>
public class DataChannelInterface {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataChannelInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataChannelInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Values are cast from native integers, so the order must match the native enum.
  /// </summary>
  public enum DataState {
    kConnecting,
    kOpen,
    kClosing,
    kClosed
  }

}

}
