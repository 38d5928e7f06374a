namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A peer connection whose events arrive by callback. Setting a handler registers a single
/// InternalObserver that forwards native events to the current handlers.
/// </summary>
public class RTCPeerConnection : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Keeps the InternalObserver, and the delegates it holds, reachable as long as this object.
  /// </summary>
  private RTCPeerConnectionObserver mObserver;
  private Action<RTCMediaStream> mOnAddStream;

  private class InternalObserver : RTCPeerConnectionObserver {
    private RTCPeerConnection mParent;
    public InternalObserver(RTCPeerConnection parent) {
      mParent = parent;
    }
    /// <summary>
    /// The handler gets its own stream object, which holds a reference to the native stream.
    /// </summary>
    public override void OnAddStream(MediaStreamRef stream) {
      if (mParent.OnAddStream != null)
        mParent.OnAddStream(new RTCMediaStream(stream));
    }
  }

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

  public DataChannelRef CreateDataChannel(string label, DataChannelInit config) {
    DataChannelRef ret = new DataChannelRef(WebRtcSwigPINVOKE.RTCPeerConnection_CreateDataChannel(swigCPtr, label, DataChannelInit.getCPtr(config)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The observer receives the offer, or the failure. Keep it alive until then.
  /// </summary>
  public void CreateOffer(RTCCreateSessionDescriptionObserver observer, PeerConnectionInterface.RTCOfferAnswerOptions options) {
    WebRtcSwigPINVOKE.RTCPeerConnection_CreateOffer(swigCPtr, RTCCreateSessionDescriptionObserver.getCPtr(observer), PeerConnectionInterface.RTCOfferAnswerOptions.getCPtr(options));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateAnswer(RTCCreateSessionDescriptionObserver observer, PeerConnectionInterface.RTCOfferAnswerOptions options) {
    WebRtcSwigPINVOKE.RTCPeerConnection_CreateAnswer(swigCPtr, RTCCreateSessionDescriptionObserver.getCPtr(observer), PeerConnectionInterface.RTCOfferAnswerOptions.getCPtr(options));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetLocalDescription(RTCSessionDescription desc) {
    WebRtcSwigPINVOKE.RTCPeerConnection_SetLocalDescription(swigCPtr, RTCSessionDescription.getCPtr(desc));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// False when the native peer refuses the description.
  /// </summary>
  public bool SetRemoteDescription(RTCSessionDescription desc) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnection_SetRemoteDescription(swigCPtr, RTCSessionDescription.getCPtr(desc));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void RegisterObserver(RTCPeerConnectionObserver observer) {
    WebRtcSwigPINVOKE.RTCPeerConnection_RegisterObserver(swigCPtr, RTCPeerConnectionObserver.getCPtr(observer));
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
      EnsureObserverInit();
      mOnAddStream = value;
    }
  }

  private void EnsureObserverInit() {
    if (mObserver == null) {
      mObserver = new InternalObserver(this);
      RegisterObserver(mObserver);
    }
  }

}

}
