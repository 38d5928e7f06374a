/*
 * Wraps a native peer connection factory so managed code can create peer connections, polling
 * peers and media streams, control global speaker state and query video and audio devices. Each
 * method passes the factory's native handle to a matching native call and wraps any returned
 * pointer in a managed object. Returned objects either own their native memory and delete it on
 * Dispose, or only borrow it. Calls that can fail natively check for a queued native exception and
 * rethrow it as a managed one. The static Create is the entry point, and it returns an owning
 * RTCPeerConnectionFactoryRef rather than a bare factory.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
///  Factory class used for creating PeerConnection and media stream objects.
/// </summary>
public class RTCPeerConnectionFactory : RefCountInterface {
  /// <summary>
  /// Native pointer to the factory itself. The HandleRef keeps this wrapper reachable for the GC
  /// while a native call that uses it is running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets an upcast pointer and the ownership flag, and it releases its own handle
  /// in its Dispose. This class keeps the non-upcast pointer for factory-specific calls.
  /// </summary>
  internal RTCPeerConnectionFactory(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native calls receive a null pointer instead of the
  /// call throwing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(RTCPeerConnectionFactory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCPeerConnectionFactory() {
    Dispose();
  }

  /// <summary>
  /// The native delete runs only when this wrapper owns the memory. The flag is cleared before the
  /// delete and the handle is zeroed afterwards, so a second call, such as the finalizer after an
  /// explicit Dispose, does nothing. base.Dispose must still run so the base releases its
  /// separately held handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionFactory(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Static and needs no existing factory. The result is an owning reference wrapper, so disposing
  /// it releases that reference.
  /// </summary>
  public static RTCPeerConnectionFactoryRef Create() {
    RTCPeerConnectionFactoryRef ret = new RTCPeerConnectionFactoryRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_Create(), true);
    return ret;
  }

  public void AddVideoCaptureFactory(VideoCapturerFactorySharedPtr factory) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_AddVideoCaptureFactory__SWIG_0(swigCPtr, VideoCapturerFactorySharedPtr.getCPtr(factory));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the shared-pointer overload, this overload does not check for a queued native exception
  /// after the call.
  /// </summary>
  public void AddVideoCaptureFactory(HLVideoCapturerFactory factory) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_AddVideoCaptureFactory__SWIG_1(swigCPtr, HLVideoCapturerFactory.getCPtr(factory));
  }

  public bool IsInitialized() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_IsInitialized(swigCPtr);
    return ret;
  }

  public bool Initialize() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_Initialize(swigCPtr);
    return ret;
  }

  public void SetGlobalSpeakerMute(bool value) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SetGlobalSpeakerMute(swigCPtr, value);
  }

  public bool GetGlobalSpeakerMute() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetGlobalSpeakerMute(swigCPtr);
    return ret;
  }

  public bool HasGlobalSpeakerMute() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_HasGlobalSpeakerMute(swigCPtr);
    return ret;
  }

  public void SetLoudspeakerStatus(bool value) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SetLoudspeakerStatus(swigCPtr, value);
  }

  public bool GetLoudspeakerStatus() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetLoudspeakerStatus(swigCPtr);
    return ret;
  }

  /// <summary>
  /// A zero native result becomes null, otherwise an owning wrapper. The exception check runs after
  /// wrapping, so if it throws, the new wrapper is left for the finalizer to delete.
  /// </summary>
  public RTCPeerConnection CreatePeerConnection(PeerConnectionInterface.RTCConfiguration configuration) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePeerConnection(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration));
    RTCPeerConnection ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnection(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The PollingPeerRef is built even when the native call returns a zero pointer, so callers
  /// cannot detect failure by testing for null.
  /// </summary>
  public PollingPeerRef CreatePollingPeer(PeerConnectionInterface.RTCConfiguration configuration) {
    PollingPeerRef ret = new PollingPeerRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingPeer(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string GetDebugDeviceInfo() {
    string ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetDebugDeviceInfo(swigCPtr);
    return ret;
  }

  public RTCMediaStream CreateMediaStream(MediaConstraints constraints) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreateMediaStream__SWIG_0(swigCPtr, MediaConstraints.getCPtr(constraints));
    RTCMediaStream ret = (cPtr == IntPtr.Zero) ? null : new RTCMediaStream(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public RTCMediaStream CreateMediaStream(MediaConstraints constraints, AudioOptions options) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreateMediaStream__SWIG_1(swigCPtr, MediaConstraints.getCPtr(constraints), AudioOptions.getCPtr(options));
    RTCMediaStream ret = (cPtr == IntPtr.Zero) ? null : new RTCMediaStream(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(swigCPtr, MediaConstraints.getCPtr(constraints)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints, AudioOptions options) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(swigCPtr, MediaConstraints.getCPtr(constraints), AudioOptions.getCPtr(options)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StringVector GetVideoDevices() {
    StringVector ret = new StringVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetVideoDevices(swigCPtr), true);
    return ret;
  }

  public VideoInputRef GetVideoInput() {
    VideoInputRef ret = new VideoInputRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetVideoInput(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Wrapped with ownership false, so disposing the returned object never deletes the native
  /// thread.
  /// </summary>
  public SWIGTYPE_p_rtc__Thread GetSignalingThread() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetSignalingThread(swigCPtr);
    SWIGTYPE_p_rtc__Thread ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_rtc__Thread(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Also non-owning, so the module's lifetime stays with the native side.
  /// </summary>
  public AudioDeviceModule GetAudioDeviceModule() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetAudioDeviceModule(swigCPtr);
    AudioDeviceModule ret = (cPtr == IntPtr.Zero) ? null : new AudioDeviceModule(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Static and takes no factory handle, so it can run before any factory exists.
  /// </summary>
  public static bool InitAndroidContext(IntPtr context) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_InitAndroidContext(context);
    return ret;
  }

}

}
