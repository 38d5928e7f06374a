/*
 * Wraps a native reference to a peer connection factory. Disposing the wrapper deletes that
 * reference when the wrapper owns it. The reference forwards the same factory API as
 * RTCPeerConnectionFactory, calling native entry points that take the reference's handle instead
 * of the factory's. get, __deref__ and release hand out non-owning RTCPeerConnectionFactory
 * wrappers for the referenced factory. AddRef and Release expose the native reference count
 * directly. Instances come from RTCPeerConnectionFactory.Create, from another reference, or from a
 * factory wrapper. Where the native side can report failure, a queued native exception is rethrown
 * after the call.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RTCPeerConnectionFactoryRef : IDisposable {
  /// <summary>
  /// Native pointer to the reference object, not to the factory it refers to. It is zeroed once
  /// disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native reference on Dispose. Every public constructor
  /// sets it to true.
  /// </summary>
  protected bool swigCMemOwn;

  internal RTCPeerConnectionFactoryRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so a null reference can be passed to native calls such
  /// as the copy constructor or swap.
  /// </summary>
  internal static HandleRef getCPtr(RTCPeerConnectionFactoryRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCPeerConnectionFactoryRef() {
    Dispose();
  }

  /// <summary>
  /// The reference is deleted only if owned, and the flag is cleared first so repeated calls cannot
  /// delete it twice. A zeroed handle turns later calls into no-ops. There is no base class to
  /// dispose.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionFactoryRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new native reference object, owned by this wrapper.
  /// </summary>
  public RTCPeerConnectionFactoryRef() : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_0(), true) {
  }

  /// <summary>
  /// A null p passes a zero handle, so the native reference is built from a null pointer.
  /// </summary>
  public RTCPeerConnectionFactoryRef(RTCPeerConnectionFactory p) : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_1(RTCPeerConnectionFactory.getCPtr(p)), true) {
  }

  /// <summary>
  /// Copy of another reference. Any error the native copy queues is rethrown here, after the owning
  /// wrapper for the new copy already exists.
  /// </summary>
  public RTCPeerConnectionFactoryRef(RTCPeerConnectionFactoryRef r) : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_2(RTCPeerConnectionFactoryRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper does not own the factory, so disposing it leaves the reference and the
  /// factory untouched. A zero pointer gives null.
  /// </summary>
  public RTCPeerConnectionFactory get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_get(swigCPtr);
    RTCPeerConnectionFactory ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Same conversion as get: a non-owning wrapper, or null for a zero pointer.
  /// </summary>
  public RTCPeerConnectionFactory __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef___deref__(swigCPtr);
    RTCPeerConnectionFactory ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Also returns a non-owning wrapper, so Dispose on the result never deletes the factory the
  /// native release handed back.
  /// </summary>
  public RTCPeerConnectionFactory release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_release(swigCPtr);
    RTCPeerConnectionFactory ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Exchanges the held pointer with the one stored at pp. No native exception is checked here,
  /// unlike the reference overload below.
  /// </summary>
  public void swap(SWIGTYPE_p_p_RTCPeerConnectionFactory pp) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_RTCPeerConnectionFactory.getCPtr(pp));
  }

  /// <summary>
  /// Exchanges contents with another reference wrapper. A native error, for example from a null r,
  /// is rethrown.
  /// </summary>
  public void swap(RTCPeerConnectionFactoryRef r) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_swap__SWIG_1(swigCPtr, RTCPeerConnectionFactoryRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// An instance method here, unlike the static one on the factory. It passes this reference's
  /// handle and returns a new owning reference.
  /// </summary>
  public RTCPeerConnectionFactoryRef Create() {
    RTCPeerConnectionFactoryRef ret = new RTCPeerConnectionFactoryRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Create(swigCPtr), true);
    return ret;
  }

  public void AddVideoCaptureFactory(VideoCapturerFactorySharedPtr factory) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_AddVideoCaptureFactory__SWIG_0(swigCPtr, VideoCapturerFactorySharedPtr.getCPtr(factory));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddVideoCaptureFactory(HLVideoCapturerFactory factory) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_AddVideoCaptureFactory__SWIG_1(swigCPtr, HLVideoCapturerFactory.getCPtr(factory));
  }

  public bool IsInitialized() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_IsInitialized(swigCPtr);
    return ret;
  }

  public bool Initialize() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Initialize(swigCPtr);
    return ret;
  }

  public void SetGlobalSpeakerMute(bool value) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_SetGlobalSpeakerMute(swigCPtr, value);
  }

  public bool GetGlobalSpeakerMute() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetGlobalSpeakerMute(swigCPtr);
    return ret;
  }

  public bool HasGlobalSpeakerMute() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_HasGlobalSpeakerMute(swigCPtr);
    return ret;
  }

  public void SetLoudspeakerStatus(bool value) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_SetLoudspeakerStatus(swigCPtr, value);
  }

  public bool GetLoudspeakerStatus() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetLoudspeakerStatus(swigCPtr);
    return ret;
  }

  /// <summary>
  /// A zero result gives null. The exception check runs only after the owning RTCPeerConnection
  /// wrapper is made.
  /// </summary>
  public RTCPeerConnection CreatePeerConnection(PeerConnectionInterface.RTCConfiguration configuration) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePeerConnection(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration));
    RTCPeerConnection ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnection(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingPeerRef CreatePollingPeer(PeerConnectionInterface.RTCConfiguration configuration) {
    // The wrapper is created unconditionally, so a zero native pointer still yields a non-null
    // PollingPeerRef.
    PollingPeerRef ret = new PollingPeerRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingPeer(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string GetDebugDeviceInfo() {
    string ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetDebugDeviceInfo(swigCPtr);
    return ret;
  }

  public RTCMediaStream CreateMediaStream(MediaConstraints constraints) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreateMediaStream__SWIG_0(swigCPtr, MediaConstraints.getCPtr(constraints));
    RTCMediaStream ret = (cPtr == IntPtr.Zero) ? null : new RTCMediaStream(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public RTCMediaStream CreateMediaStream(MediaConstraints constraints, AudioOptions options) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreateMediaStream__SWIG_1(swigCPtr, MediaConstraints.getCPtr(constraints), AudioOptions.getCPtr(options));
    RTCMediaStream ret = (cPtr == IntPtr.Zero) ? null : new RTCMediaStream(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_0(swigCPtr, MediaConstraints.getCPtr(constraints)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints, AudioOptions options) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_1(swigCPtr, MediaConstraints.getCPtr(constraints), AudioOptions.getCPtr(options)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned vector owns its native memory and frees it on Dispose.
  /// </summary>
  public StringVector GetVideoDevices() {
    StringVector ret = new StringVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetVideoDevices(swigCPtr), true);
    return ret;
  }

  public VideoInputRef GetVideoInput() {
    VideoInputRef ret = new VideoInputRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetVideoInput(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Non-owning, so disposing the result does not delete the native thread.
  /// </summary>
  public SWIGTYPE_p_rtc__Thread GetSignalingThread() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetSignalingThread(swigCPtr);
    SWIGTYPE_p_rtc__Thread ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_rtc__Thread(cPtr, false);
    return ret;
  }

  public AudioDeviceModule GetAudioDeviceModule() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetAudioDeviceModule(swigCPtr);
    AudioDeviceModule ret = (cPtr == IntPtr.Zero) ? null : new AudioDeviceModule(cPtr, false);
    return ret;
  }

  /// <summary>
  /// An instance method here that also passes the reference handle, whereas the factory's version
  /// is static.
  /// </summary>
  public bool InitAndroidContext(IntPtr context) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_InitAndroidContext(swigCPtr, context);
    return ret;
  }

  /// <summary>
  /// Returns the count value reported natively. Every AddRef needs a matching Release, or the
  /// factory is never freed.
  /// </summary>
  public int AddRef() {
    int ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_AddRef(swigCPtr);
    return ret;
  }

  /// <summary>
  /// May drop the count so that the native side frees the factory, after which wrappers from get
  /// become dangling.
  /// </summary>
  public int Release() {
    int ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Release(swigCPtr);
    return ret;
  }

}

}
