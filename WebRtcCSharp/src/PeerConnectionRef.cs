/*
 * Wraps a native holder object around a peer connection and forwards each call to a matching
 * native entry in WebRtcSwigPINVOKE, passing swigCPtr as the target. A wrapper either owns its
 * native holder (swigCMemOwn true), in which case Dispose or the finalizer deletes it once, or
 * only views one it must not delete. Raw interface pointers come back as non-owning wrappers or
 * null, while value results come back as owning wrappers. Calls that can record a native error
 * check the SWIGPendingException slot straight after the call and rethrow it here.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class PeerConnectionRef : IDisposable {
  /// <summary>
  /// Native address of the wrapped holder. HandleRef ties it to this wrapper, so the wrapper is not
  /// finalized while a native call is still using the pointer. Dispose sets it to zero, after which
  /// every forwarding method passes a null native pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native holder. It is protected so that a derived class
  /// can read or clear it.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer, and cMemoryOwn decides whether Dispose will later delete
  /// it. Every public constructor routes through here with true.
  /// </summary>
  internal PeerConnectionRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers hand this object to native code. A null wrapper yields a zero pointer
  /// instead of throwing, so a null argument reaches the native side as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(PeerConnectionRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers a wrapper that was never disposed by running the same Dispose, which does nothing if
  /// Dispose already ran.
  /// </summary>
  ~PeerConnectionRef() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking the wrapper serializes two Dispose calls, so the native delete runs at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so no later pass can reach the delete for
          // the same object.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PeerConnectionRef(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned it, so a non-owning view also
        // stops pointing at the holder.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed even when nothing was deleted, because the finalizer would only
      // repeat this no-op.
      GC.SuppressFinalize(this);
    }
  }

  public PeerConnectionRef() : this(WebRtcSwigPINVOKE.new_PeerConnectionRef__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds an owned holder around p. A null p is sent to native code as a zero pointer.
  /// </summary>
  public PeerConnectionRef(PeerConnectionInterface p) : this(WebRtcSwigPINVOKE.new_PeerConnectionRef__SWIG_1(PeerConnectionInterface.getCPtr(p)), true) {
  }

  /// <summary>
  /// This is the copy constructor. Any error the native copy records is thrown only after this
  /// wrapper already owns the new pointer, so a failed copy is left for the finalizer to delete.
  /// </summary>
  public PeerConnectionRef(PeerConnectionRef r) : this(WebRtcSwigPINVOKE.new_PeerConnectionRef__SWIG_2(PeerConnectionRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a view created with ownership false, or null when the native pointer is zero.
  /// Disposing the view never deletes the connection.
  /// </summary>
  public PeerConnectionInterface get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef_get(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PeerConnectionInterface(cPtr, false);
  }

  /// <summary>
  /// Gives the same non-owning result as get, reached through the native dereference entry.
  /// </summary>
  public PeerConnectionInterface __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef___deref__(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PeerConnectionInterface(cPtr, false);
  }

  /// <summary>
  /// The result is also wrapped with ownership false, so disposing the returned object never
  /// deletes the native interface.
  /// </summary>
  public PeerConnectionInterface release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef_release(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PeerConnectionInterface(cPtr, false);
  }

  public void swap(SWIGTYPE_p_p_webrtc__PeerConnectionInterface pp) {
    WebRtcSwigPINVOKE.PeerConnectionRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_webrtc__PeerConnectionInterface.getCPtr(pp));
  }

  /// <summary>
  /// Any error that the native swap records is rethrown here. The overload taking a
  /// pointer-to-pointer above has no such check.
  /// </summary>
  public void swap(PeerConnectionRef r) {
    WebRtcSwigPINVOKE.PeerConnectionRef_swap__SWIG_1(swigCPtr, PeerConnectionRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owning wrapper around the native result. Disposing it deletes that result, not the
  /// connection, and remote_streams below works the same way.
  /// </summary>
  public SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t local_streams() {
    return new SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_local_streams(swigCPtr), true);
  }

  public SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t remote_streams() {
    return new SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_remote_streams(swigCPtr), true);
  }

  /// <summary>
  /// Returns the native boolean unchanged. No exception check follows, so a failure shows up only
  /// as false.
  /// </summary>
  public bool AddStream(MediaStreamInterface stream) {
    return WebRtcSwigPINVOKE.PeerConnectionRef_AddStream(swigCPtr, MediaStreamInterface.getCPtr(stream));
  }

  public void RemoveStream(MediaStreamInterface stream) {
    WebRtcSwigPINVOKE.PeerConnectionRef_RemoveStream(swigCPtr, MediaStreamInterface.getCPtr(stream));
  }

  /// <summary>
  /// The owning sender wrapper is built before the pending-exception check. If the native call
  /// failed, the exception is thrown and the wrapper is dropped without being returned.
  /// </summary>
  public SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t AddTrack(MediaStreamTrackInterface track, SWIGTYPE_p_std__vectorT_webrtc__MediaStreamInterface_p_t streams) {
    SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_AddTrack(swigCPtr, MediaStreamTrackInterface.getCPtr(track), SWIGTYPE_p_std__vectorT_webrtc__MediaStreamInterface_p_t.getCPtr(streams)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool RemoveTrack(SWIGTYPE_p_RtpSenderInterface sender) {
    return WebRtcSwigPINVOKE.PeerConnectionRef_RemoveTrack(swigCPtr, SWIGTYPE_p_RtpSenderInterface.getCPtr(sender));
  }

  public SWIGTYPE_p_rtc__scoped_refptrT_DtmfSenderInterface_t CreateDtmfSender(AudioTrackInterface track) {
    return new SWIGTYPE_p_rtc__scoped_refptrT_DtmfSenderInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_CreateDtmfSender(swigCPtr, AudioTrackInterface.getCPtr(track)), true);
  }

  public SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t CreateSender(string kind, string stream_id) {
    SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_CreateSender(swigCPtr, kind, stream_id), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpSenderInterface_t_t GetSenders() {
    return new SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpSenderInterface_t_t(WebRtcSwigPINVOKE.PeerConnectionRef_GetSenders(swigCPtr), true);
  }

  public SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpReceiverInterface_t_t GetReceivers() {
    return new SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpReceiverInterface_t_t(WebRtcSwigPINVOKE.PeerConnectionRef_GetReceivers(swigCPtr), true);
  }

  /// <summary>
  /// level is passed as its integer value, so the enum's numbering must match the native one.
  /// </summary>
  public bool GetStats(StatsObserver observer, MediaStreamTrackInterface track, PeerConnectionInterface.StatsOutputLevel level) {
    return WebRtcSwigPINVOKE.PeerConnectionRef_GetStats__SWIG_0(swigCPtr, StatsObserver.getCPtr(observer), MediaStreamTrackInterface.getCPtr(track), (int)level);
  }

  public void GetStats(SWIGTYPE_p_RTCStatsCollectorCallback callback) {
    WebRtcSwigPINVOKE.PeerConnectionRef_GetStats__SWIG_1(swigCPtr, SWIGTYPE_p_RTCStatsCollectorCallback.getCPtr(callback));
  }

  /// <summary>
  /// Returns an owning DataChannelRef. A recorded native error is rethrown only after that wrapper
  /// exists.
  /// </summary>
  public DataChannelRef CreateDataChannel(string label, DataChannelInit config) {
    DataChannelRef ret = new DataChannelRef(WebRtcSwigPINVOKE.PeerConnectionRef_CreateDataChannel(swigCPtr, label, DataChannelInit.getCPtr(config)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a non-owning view of the current local description, or null when the native call
  /// returns zero. remote_description follows the same rule.
  /// </summary>
  public SessionDescriptionInterface local_description() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef_local_description(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SessionDescriptionInterface(cPtr, false);
  }

  public SessionDescriptionInterface remote_description() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef_remote_description(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SessionDescriptionInterface(cPtr, false);
  }

  /// <summary>
  /// The constraint overloads of CreateOffer and CreateAnswer skip the pending-exception check,
  /// while the RTCOfferAnswerOptions overloads perform it.
  /// </summary>
  public void CreateOffer(CreateSessionDescriptionObserver observer, SWIGTYPE_p_webrtc__MediaConstraintsInterface constraints) {
    WebRtcSwigPINVOKE.PeerConnectionRef_CreateOffer__SWIG_0(swigCPtr, CreateSessionDescriptionObserver.getCPtr(observer), SWIGTYPE_p_webrtc__MediaConstraintsInterface.getCPtr(constraints));
  }

  public void CreateOffer(CreateSessionDescriptionObserver observer, PeerConnectionInterface.RTCOfferAnswerOptions options) {
    WebRtcSwigPINVOKE.PeerConnectionRef_CreateOffer__SWIG_1(swigCPtr, CreateSessionDescriptionObserver.getCPtr(observer), PeerConnectionInterface.RTCOfferAnswerOptions.getCPtr(options));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateAnswer(CreateSessionDescriptionObserver observer, PeerConnectionInterface.RTCOfferAnswerOptions options) {
    WebRtcSwigPINVOKE.PeerConnectionRef_CreateAnswer__SWIG_0(swigCPtr, CreateSessionDescriptionObserver.getCPtr(observer), PeerConnectionInterface.RTCOfferAnswerOptions.getCPtr(options));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateAnswer(CreateSessionDescriptionObserver observer, SWIGTYPE_p_webrtc__MediaConstraintsInterface constraints) {
    WebRtcSwigPINVOKE.PeerConnectionRef_CreateAnswer__SWIG_1(swigCPtr, CreateSessionDescriptionObserver.getCPtr(observer), SWIGTYPE_p_webrtc__MediaConstraintsInterface.getCPtr(constraints));
  }

  /// <summary>
  /// Both description setters forward the observer and description pointers without an exception
  /// check. A null desc arrives natively as a zero pointer.
  /// </summary>
  public void SetLocalDescription(SetSessionDescriptionObserver observer, SessionDescriptionInterface desc) {
    WebRtcSwigPINVOKE.PeerConnectionRef_SetLocalDescription(swigCPtr, SetSessionDescriptionObserver.getCPtr(observer), SessionDescriptionInterface.getCPtr(desc));
  }

  public void SetRemoteDescription(SetSessionDescriptionObserver observer, SessionDescriptionInterface desc) {
    WebRtcSwigPINVOKE.PeerConnectionRef_SetRemoteDescription(swigCPtr, SetSessionDescriptionObserver.getCPtr(observer), SessionDescriptionInterface.getCPtr(desc));
  }

  /// <summary>
  /// Both UpdateIce overloads and SetConfiguration check for a recorded native error before
  /// returning the native boolean.
  /// </summary>
  public bool UpdateIce(IceServers configuration, SWIGTYPE_p_webrtc__MediaConstraintsInterface constraints) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_UpdateIce__SWIG_0(swigCPtr, IceServers.getCPtr(configuration), SWIGTYPE_p_webrtc__MediaConstraintsInterface.getCPtr(constraints));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool UpdateIce(IceServers configuration) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_UpdateIce__SWIG_1(swigCPtr, IceServers.getCPtr(configuration));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool SetConfiguration(PeerConnectionInterface.RTCConfiguration config) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_SetConfiguration(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(config));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool AddIceCandidate(IceCandidateInterface candidate) {
    return WebRtcSwigPINVOKE.PeerConnectionRef_AddIceCandidate(swigCPtr, IceCandidateInterface.getCPtr(candidate));
  }

  public bool RemoveIceCandidates(SWIGTYPE_p_std__vectorT_cricket__Candidate_t candidates) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_RemoveIceCandidates(swigCPtr, SWIGTYPE_p_std__vectorT_cricket__Candidate_t.getCPtr(candidates));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void RegisterUMAObserver(MetricsObserverInterface observer) {
    WebRtcSwigPINVOKE.PeerConnectionRef_RegisterUMAObserver(swigCPtr, MetricsObserverInterface.getCPtr(observer));
  }

  /// <summary>
  /// Each state getter casts the native integer directly. An unknown value becomes an unnamed enum
  /// value instead of raising an error.
  /// </summary>
  public PeerConnectionInterface.SignalingState signaling_state() {
    return (PeerConnectionInterface.SignalingState)WebRtcSwigPINVOKE.PeerConnectionRef_signaling_state(swigCPtr);
  }

  public PeerConnectionInterface.IceConnectionState ice_connection_state() {
    return (PeerConnectionInterface.IceConnectionState)WebRtcSwigPINVOKE.PeerConnectionRef_ice_connection_state(swigCPtr);
  }

  public PeerConnectionInterface.IceGatheringState ice_gathering_state() {
    return (PeerConnectionInterface.IceGatheringState)WebRtcSwigPINVOKE.PeerConnectionRef_ice_gathering_state(swigCPtr);
  }

  /// <summary>
  /// max_size_bytes is passed through as a 64-bit value with no range check here.
  /// </summary>
  public bool StartRtcEventLog(SWIGTYPE_p_rtc__PlatformFile file, long max_size_bytes) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_StartRtcEventLog(swigCPtr, SWIGTYPE_p_rtc__PlatformFile.getCPtr(file), max_size_bytes);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void StopRtcEventLog() {
    WebRtcSwigPINVOKE.PeerConnectionRef_StopRtcEventLog(swigCPtr);
  }

  /// <summary>
  /// Close acts on the native connection but does not dispose this wrapper, whose handle stays set
  /// until Dispose.
  /// </summary>
  public void Close() {
    WebRtcSwigPINVOKE.PeerConnectionRef_Close(swigCPtr);
  }

  /// <summary>
  /// AddRef and Release forward to the native holder and return its integer unchanged. They touch
  /// neither swigCMemOwn nor the handle.
  /// </summary>
  public int AddRef() {
    return WebRtcSwigPINVOKE.PeerConnectionRef_AddRef(swigCPtr);
  }

  public int Release() {
    return WebRtcSwigPINVOKE.PeerConnectionRef_Release(swigCPtr);
  }
}

}
