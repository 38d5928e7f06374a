/*
 * Wraps a native peer that is driven by calls such as Update and Flush. It exposes queues of
 * signaling messages, signaling errors and data channel messages, each read through a Has and
 * Dequeue pair. Like PollingMediaStream, it derives from RefCountInterface, handing the upcast
 * pointer to the base and keeping the original one. An integer index selects a data channel in
 * Send, the label lookup and the by-index dequeue.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class PollingPeer : RefCountInterface {
  private HandleRef swigCPtr;

  internal PollingPeer(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.PollingPeer_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingPeer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PollingPeer() {
    Dispose();
  }

  /// <summary>
  /// Deletes through the PollingPeer entry and clears the inherited ownership flag first, so
  /// base.Dispose no longer sees ownership.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PollingPeer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public void Update() {
    WebRtcSwigPINVOKE.PollingPeer_Update(swigCPtr);
  }

  public void Flush() {
    WebRtcSwigPINVOKE.PollingPeer_Flush(swigCPtr);
  }

  /// <summary>
  /// The members take the implicit values 0 through 7 in the listed order. These must match the
  /// integers returned by native code, because GetConnectionState casts without checking.
  /// </summary>
  public enum ConnectionState {
    Invalid,
    Initialized,
    Connecting,
    Connected,
    Disconnecting,
    Disconnected,
    Destroying,
    Destroyed,
  }

  public ConnectionState GetConnectionState() {
    return (ConnectionState)WebRtcSwigPINVOKE.PollingPeer_GetConnectionState(swigCPtr);
  }

  public bool HasSignalingMessage() {
    return WebRtcSwigPINVOKE.PollingPeer_HasSignalingMessage(swigCPtr);
  }

  public string DequeueSignalingMessage() {
    return WebRtcSwigPINVOKE.PollingPeer_DequeueSignalingMessage(swigCPtr);
  }

  /// <summary>
  /// Any error the native side records while taking msg is rethrown here.
  /// </summary>
  public void AddSignalingMessage(string msg) {
    WebRtcSwigPINVOKE.PollingPeer_AddSignalingMessage(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool HasSignalingError() {
    return WebRtcSwigPINVOKE.PollingPeer_HasSignalingError(swigCPtr);
  }

  public string DequeueSignalingError() {
    return WebRtcSwigPINVOKE.PollingPeer_DequeueSignalingError(swigCPtr);
  }

  public void CreateOffer() {
    WebRtcSwigPINVOKE.PollingPeer_CreateOffer(swigCPtr);
  }

  public void CreateAnswer() {
    WebRtcSwigPINVOKE.PollingPeer_CreateAnswer(swigCPtr);
  }

  public void Close() {
    WebRtcSwigPINVOKE.PollingPeer_Close(swigCPtr);
  }

  public void CloseInternal() {
    WebRtcSwigPINVOKE.PollingPeer_CloseInternal(swigCPtr);
  }

  public void BlockEvents() {
    WebRtcSwigPINVOKE.PollingPeer_BlockEvents(swigCPtr);
  }

  public void Cleanup() {
    WebRtcSwigPINVOKE.PollingPeer_Cleanup(swigCPtr);
  }

  public int CountOpenedDataChannels() {
    return WebRtcSwigPINVOKE.PollingPeer_CountOpenedDataChannels(swigCPtr);
  }

  public bool HasDataChannelMessage() {
    return WebRtcSwigPINVOKE.PollingPeer_HasDataChannelMessage(swigCPtr);
  }

  public int GetDataChannelMessageIndex() {
    return WebRtcSwigPINVOKE.PollingPeer_GetDataChannelMessageIndex(swigCPtr);
  }

  /// <summary>
  /// index is passed by reference, so after the call the caller's variable holds whatever native
  /// code wrote into it. buffer is passed as its native pointer, and a null buffer arrives as zero.
  /// </summary>
  public bool DequeueDataChannelMessage(ref int index, DataBuffer buffer) {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_DequeueDataChannelMessage(swigCPtr, ref index, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes the index by value, so the caller's variable is never changed.
  /// </summary>
  public bool DequeueDataChannelMessageByIndex(int index, DataBuffer buffer) {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_DequeueDataChannelMessageByIndex(swigCPtr, index, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The array, offset and length go to native code as they are. Nothing here checks that offset
  /// plus length fits inside inputBuffer, and no native error is rethrown.
  /// </summary>
  public void Send(int index, byte[] inputBuffer, uint offset, uint length) {
    WebRtcSwigPINVOKE.PollingPeer_Send(swigCPtr, index, inputBuffer, offset, length);
  }

  public void CreateDataChannel(string label, DataChannelInit config) {
    WebRtcSwigPINVOKE.PollingPeer_CreateDataChannel(swigCPtr, label, DataChannelInit.getCPtr(config));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetDataChannelLabel(int index) {
    return WebRtcSwigPINVOKE.PollingPeer_GetDataChannelLabel(swigCPtr, index);
  }

  public int GetDataChannelCount() {
    return WebRtcSwigPINVOKE.PollingPeer_GetDataChannelCount(swigCPtr);
  }

  /// <summary>
  /// Returns an owning PollingMediaStreamRef, so disposing it deletes that holder and not the peer.
  /// </summary>
  public PollingMediaStreamRef GetRemoteStream() {
    return new PollingMediaStreamRef(WebRtcSwigPINVOKE.PollingPeer_GetRemoteStream(swigCPtr), true);
  }

  /// <summary>
  /// Both AddLocalStream overloads and RemoveLocalStream rethrow errors recorded natively. A null
  /// holder reaches native code as a zero pointer.
  /// </summary>
  public void AddLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeer_AddLocalStream__SWIG_0(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddLocalStream(MediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeer_AddLocalStream__SWIG_1(swigCPtr, MediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeer_RemoveLocalStream(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
