/*
 * Wraps a native data channel and offers its events as Action properties. The first time any of
 * these properties is set, one InternalObserver is created and registered with the native channel.
 * The observer reads the current delegates on each event, so later assignments swap handlers
 * without registering again.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RTCDataChannel : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Holds the registered observer so it stays reachable for as long as this channel. It is null
  /// until a handler property is first set.
  /// </summary>
  private RTCDataChannelObserver mObserver;
  private Action mOnOpen;
  private Action mOnClose;
  private Action<string> mOnError;
  private Action<DataBuffer> mOnMessage;
  private class InternalObserver : RTCDataChannelObserver {
    private RTCDataChannel mParent;
    public InternalObserver(RTCDataChannel parent) {
      mParent = parent;
    }
    ~InternalObserver() {
      // Unregisters only while the parent still has a native handle. After Dispose the handle is
      // zero and this step is skipped.
      if (mParent.swigCPtr.Handle != IntPtr.Zero) {
        mParent.UnregisterObserver();
      }
      mParent = null;
    }
    public override void OnOpen() {
      // Each callback checks for null, so an event with no assigned handler is ignored.
      if (mParent.mOnOpen != null)
        mParent.mOnOpen();
    }
    public override void OnClose() {
      if (mParent.OnClose != null)
        mParent.OnClose();
    }
    public override void OnMessage(DataBuffer buffer) {
      if (mParent.OnMessage != null)
        mParent.OnMessage(buffer);
    }
    public override void OnError(string error) {
      if (mParent.OnError != null)
        mParent.OnError(error);
    }
  };


  internal RTCDataChannel(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCDataChannel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCDataChannel() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCDataChannel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public RTCDataChannel(DataChannelRef dataChannel) : this(WebRtcSwigPINVOKE.new_RTCDataChannel(DataChannelRef.getCPtr(dataChannel)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RegisterObserver(RTCDataChannelObserver observer) {
    WebRtcSwigPINVOKE.RTCDataChannel_RegisterObserver(swigCPtr, RTCDataChannelObserver.getCPtr(observer));
  }

  public void UnregisterObserver() {
    WebRtcSwigPINVOKE.RTCDataChannel_UnregisterObserver(swigCPtr);
  }

  public string label() {
    string ret = WebRtcSwigPINVOKE.RTCDataChannel_label(swigCPtr);
    return ret;
  }

  public int id() {
    int ret = WebRtcSwigPINVOKE.RTCDataChannel_id(swigCPtr);
    return ret;
  }

  public DataChannelInterface.DataState state() {
    DataChannelInterface.DataState ret = (DataChannelInterface.DataState)WebRtcSwigPINVOKE.RTCDataChannel_state(swigCPtr);
    return ret;
  }

  public void Send(byte[] dataPtr, uint byteOffset, uint dataByteLen) {
    WebRtcSwigPINVOKE.RTCDataChannel_Send(swigCPtr, dataPtr, byteOffset, dataByteLen);
  }

  public void Close() {
    WebRtcSwigPINVOKE.RTCDataChannel_Close(swigCPtr);
  }

  public Action OnOpen {
    // The getters are private, so outside code can only assign handlers; the nested observer is
    // what reads them.
    private get {
      return mOnOpen;
    }
    set {
      // Registration happens even when the value assigned is null.
      EnsureObserverInit();
      mOnOpen = value;
    }
  }

  public Action OnClose {
    private get {
      return mOnClose;
    }
    set {
      EnsureObserverInit();
      mOnClose = value;
    }
  }

  public Action<string> OnError {
    private get {
      return mOnError;
    }
    set {
      EnsureObserverInit();
      mOnError = value;
    }
  }

  public Action<DataBuffer> OnMessage {
    private get {
      return mOnMessage;
    }
    set {
      EnsureObserverInit();
      mOnMessage = value;
    }
  }

  private void EnsureObserverInit() {
    // Runs at most once per channel, because nothing here sets mObserver back to null.
    if (mObserver == null) {
      mObserver = new InternalObserver(this);
      RegisterObserver(mObserver);
    }
  }
}

}
