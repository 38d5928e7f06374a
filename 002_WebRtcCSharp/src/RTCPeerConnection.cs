namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A peer connection whose events arrive by callback.
/// </summary>
public class RTCPeerConnection : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  private Action<RTCMediaStream> mOnAddStream;

  internal RTCPeerConnection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCPeerConnection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCPeerConnection() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public void AddStream(RTCMediaStream stream) {
    WebRtcSwigPINVOKE.RTCPeerConnection_AddStream(swigCPtr, RTCMediaStream.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveStream(RTCMediaStream stream) {
    WebRtcSwigPINVOKE.RTCPeerConnection_RemoveStream(swigCPtr, RTCMediaStream.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Called with the other side's stream once it is known.
  /// </summary>
  public Action<RTCMediaStream> OnAddStream {
    private get {
      return mOnAddStream;
    }
    set {
      mOnAddStream = value;
    }
  }

}

}
