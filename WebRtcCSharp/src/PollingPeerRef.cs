/*
 * Wraps a native object that holds a reference to a polling peer, and forwards each operation to
 * the native library through WebRtcSwigPINVOKE with the stored handle as the first argument.
 * Callers drive it by polling. Update and the Has/Dequeue pairs read signaling messages, signaling
 * errors and data-channel messages. Send, CreateOffer, CreateAnswer and the stream methods push
 * work in. Native memory is freed at most once, by Dispose or the finalizer, and only when this
 * wrapper owns it.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class PollingPeerRef : IDisposable {
  /// <summary>
  /// Native address, wrapped with this object as its owner so the wrapper stays reachable for the
  /// length of each native call that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object. It is cleared before the delete, so a second
  /// Dispose or the finalizer cannot delete it twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal PollingPeerRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingPeerRef obj) {
    // A null wrapper is passed to native code as a zero handle rather than throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PollingPeerRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // After the first Dispose the handle is zero, so later calls go straight to
      // SuppressFinalize. A wrapper that does not own its object only drops the handle.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PollingPeerRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The public constructors always create owning wrappers, so the native object is deleted when
  /// this wrapper is disposed or finalized.
  /// </summary>
  public PollingPeerRef() : this(WebRtcSwigPINVOKE.new_PollingPeerRef__SWIG_0(), true) {
  }

  public PollingPeerRef(PollingPeer p) : this(WebRtcSwigPINVOKE.new_PollingPeerRef__SWIG_1(PollingPeer.getCPtr(p)), true) {
  }

  public PollingPeerRef(PollingPeerRef r) : this(WebRtcSwigPINVOKE.new_PollingPeerRef__SWIG_2(PollingPeerRef.getCPtr(r)), true) {
    // Errors raised on the native side during the call are recorded there and rethrown here as
    // managed exceptions. The same check follows several calls below.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// get, __deref__ and release wrap the returned pointer without ownership, so disposing the
  /// returned PollingPeer never deletes the native peer. A zero pointer yields null.
  /// </summary>
  public PollingPeer get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingPeerRef_get(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PollingPeer(cPtr, false);
  }

  public PollingPeer __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingPeerRef___deref__(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PollingPeer(cPtr, false);
  }

  public PollingPeer release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingPeerRef_release(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PollingPeer(cPtr, false);
  }

  public void swap(SWIGTYPE_p_p_PollingPeer pp) {
    WebRtcSwigPINVOKE.PollingPeerRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_PollingPeer.getCPtr(pp));
  }

  public void swap(PollingPeerRef r) {
    WebRtcSwigPINVOKE.PollingPeerRef_swap__SWIG_1(swigCPtr, PollingPeerRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Update() {
    WebRtcSwigPINVOKE.PollingPeerRef_Update(swigCPtr);
  }

  public void Flush() {
    WebRtcSwigPINVOKE.PollingPeerRef_Flush(swigCPtr);
  }

  public PollingPeer.ConnectionState GetConnectionState() {
    // The native integer is cast straight to the enum, with no range check.
    PollingPeer.ConnectionState ret = (PollingPeer.ConnectionState)WebRtcSwigPINVOKE.PollingPeerRef_GetConnectionState(swigCPtr);
    return ret;
  }

  public bool HasSignalingMessage() {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_HasSignalingMessage(swigCPtr);
    return ret;
  }

  public string DequeueSignalingMessage() {
    string ret = WebRtcSwigPINVOKE.PollingPeerRef_DequeueSignalingMessage(swigCPtr);
    return ret;
  }

  public void AddSignalingMessage(string msg) {
    WebRtcSwigPINVOKE.PollingPeerRef_AddSignalingMessage(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool HasSignalingError() {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_HasSignalingError(swigCPtr);
    return ret;
  }

  public string DequeueSignalingError() {
    string ret = WebRtcSwigPINVOKE.PollingPeerRef_DequeueSignalingError(swigCPtr);
    return ret;
  }

  public void CreateOffer() {
    WebRtcSwigPINVOKE.PollingPeerRef_CreateOffer(swigCPtr);
  }

  public void CreateAnswer() {
    WebRtcSwigPINVOKE.PollingPeerRef_CreateAnswer(swigCPtr);
  }

  public void Close() {
    WebRtcSwigPINVOKE.PollingPeerRef_Close(swigCPtr);
  }

  public void CloseInternal() {
    WebRtcSwigPINVOKE.PollingPeerRef_CloseInternal(swigCPtr);
  }

  public void BlockEvents() {
    WebRtcSwigPINVOKE.PollingPeerRef_BlockEvents(swigCPtr);
  }

  public void Cleanup() {
    WebRtcSwigPINVOKE.PollingPeerRef_Cleanup(swigCPtr);
  }

  public int CountOpenedDataChannels() {
    int ret = WebRtcSwigPINVOKE.PollingPeerRef_CountOpenedDataChannels(swigCPtr);
    return ret;
  }

  public bool HasDataChannelMessage() {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_HasDataChannelMessage(swigCPtr);
    return ret;
  }

  public int GetDataChannelMessageIndex() {
    int ret = WebRtcSwigPINVOKE.PollingPeerRef_GetDataChannelMessageIndex(swigCPtr);
    return ret;
  }

  public bool DequeueDataChannelMessage(ref int index, DataBuffer buffer) {
    // The native call may write back through index, so the caller's variable can change. The bool
    // result and the contents of buffer both come from native code.
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_DequeueDataChannelMessage(swigCPtr, ref index, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool DequeueDataChannelMessageByIndex(int index, DataBuffer buffer) {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_DequeueDataChannelMessageByIndex(swigCPtr, index, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Send(int index, byte[] inputBuffer, uint offset, uint length) {
    // offset and length are passed unchanged along with the array. Nothing here checks them
    // against inputBuffer.Length.
    WebRtcSwigPINVOKE.PollingPeerRef_Send(swigCPtr, index, inputBuffer, offset, length);
  }

  public void CreateDataChannel(string label, DataChannelInit config) {
    WebRtcSwigPINVOKE.PollingPeerRef_CreateDataChannel(swigCPtr, label, DataChannelInit.getCPtr(config));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetDataChannelLabel(int index) {
    string ret = WebRtcSwigPINVOKE.PollingPeerRef_GetDataChannelLabel(swigCPtr, index);
    return ret;
  }

  public int GetDataChannelCount() {
    int ret = WebRtcSwigPINVOKE.PollingPeerRef_GetDataChannelCount(swigCPtr);
    return ret;
  }

  public PollingMediaStreamRef GetRemoteStream() {
    // Unlike get, this returns a stream wrapper that owns its native object and deletes it when
    // disposed or finalized.
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.PollingPeerRef_GetRemoteStream(swigCPtr), true);
    return ret;
  }

  public void AddLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeerRef_AddLocalStream__SWIG_0(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddLocalStream(MediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeerRef_AddLocalStream__SWIG_1(swigCPtr, MediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeerRef_RemoveLocalStream(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public int AddRef() {
    // AddRef and Release return the native result directly and leave swigCMemOwn alone, so they
    // are independent of Dispose.
    int ret = WebRtcSwigPINVOKE.PollingPeerRef_AddRef(swigCPtr);
    return ret;
  }

  public int Release() {
    int ret = WebRtcSwigPINVOKE.PollingPeerRef_Release(swigCPtr);
    return ret;
  }

}

}
