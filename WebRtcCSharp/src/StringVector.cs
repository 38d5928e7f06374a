/*
 * Exposes a native list of strings by count and index, reading each item through a native call. It
 * deletes the list on Dispose or finalization when it owns it.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native list of strings, such as the names GetVideoDevices returns.
/// </summary>
public class StringVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_StringVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Asks the native list on every read; nothing is cached.
  /// </summary>
  public int Count {
    get {
      return WebRtcSwigPINVOKE.StringVector_size(swigCPtr);
    }
  }

  /// <summary>
  /// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
  /// </summary>
  public string this[int index] {
    get {
      string ret = WebRtcSwigPINVOKE.StringVector_getitem(swigCPtr, index);
      // The native getter reports a bad index by setting a pending exception and returning null,
      // so this check must come right after the call.
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

}

}
