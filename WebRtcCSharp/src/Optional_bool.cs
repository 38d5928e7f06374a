/*
 * Wraps a native optional bool. Wrappers built from a value own it and delete it on disposal.
 * Wrappers returned by the AudioOptions getters do not, so disposing them frees nothing.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native optional bool. A wrapper made from a value holds that value.
/// </summary>
public class Optional_bool : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Optional_bool(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle for native calls.
  /// </summary>
  internal static HandleRef getCPtr(Optional_bool obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Optional_bool() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Zeroing the handle makes later calls skip deletion.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_Optional_bool(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Optional_bool(bool value) : this(WebRtcSwigPINVOKE.new_Optional_bool(value), true) {
  }

  /// <summary>
  /// Read from native code on each call. Check it before value() to tell unset from false.
  /// </summary>
  public bool has_value() {
    bool ret = WebRtcSwigPINVOKE.Optional_bool_has_value(swigCPtr);
    return ret;
  }

  /// <summary>
  /// False when no value is set.
  /// </summary>
  public bool value() {
    bool ret = WebRtcSwigPINVOKE.Optional_bool_value(swigCPtr);
    return ret;
  }

}

}
