/*
 * Wraps a native session description built from a type and SDP text, and reads both back through
 * native calls. When the wrapper owns the object, Dispose or the finalizer deletes it once.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A session description, the offer or answer of a peer connection.
/// </summary>
public class RTCSessionDescription : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCSessionDescription(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCSessionDescription obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCSessionDescription() {
    Dispose();
  }

  /// <summary>
  /// Under the lock, ownership is cleared and the handle zeroed, so any later call, the finalizer's
  /// included, does nothing. A pointer the wrapper does not own is only dropped, never deleted.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCSessionDescription(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public RTCSessionDescription(string type, string sdp) : this(WebRtcSwigPINVOKE.new_RTCSessionDescription(type, sdp), true) {
    // A native failure is stored as a pending exception and thrown here, once the call has
    // returned.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// "offer" or "answer".
  /// </summary>
  public string type() {
    return WebRtcSwigPINVOKE.RTCSessionDescription_type(swigCPtr);
  }

  public string sdp() {
    return WebRtcSwigPINVOKE.RTCSessionDescription_sdp(swigCPtr);
  }

}

}
