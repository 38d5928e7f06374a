/*
 * Holds a native smart reference to a video track and exposes the track's operations directly on
 * the reference. Constructors make an empty reference, wrap a VideoTrackInterface, or copy another
 * reference, and the wrapper owns and frees the reference object. get, __deref__ and release
 * return non-owning VideoTrackInterface wrappers. The sink, source, kind, id, enabled, state and
 * observer calls forward to the referenced track. AddRef and Release return whatever count native
 * code reports.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoTrackRef : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoTrackRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoTrackRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoTrackRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoTrackRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public VideoTrackRef() : this(WebRtcSwigPINVOKE.new_VideoTrackRef__SWIG_0(), true) {
  }

  /// <summary>
  /// A null track reaches the native constructor as a zero pointer.
  /// </summary>
  public VideoTrackRef(VideoTrackInterface p) : this(WebRtcSwigPINVOKE.new_VideoTrackRef__SWIG_1(VideoTrackInterface.getCPtr(p)), true) {
  }

  /// <summary>
  /// The copy owns a native reference object separate from r's, so both wrappers need disposing.
  /// </summary>
  public VideoTrackRef(VideoTrackRef r) : this(WebRtcSwigPINVOKE.new_VideoTrackRef__SWIG_2(VideoTrackRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public VideoTrackInterface get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoTrackRef_get(swigCPtr);
    // A zero pointer, as an empty reference gives, returns null; otherwise the wrapper does not
    // own the track.
    VideoTrackInterface ret = (cPtr == IntPtr.Zero) ? null : new VideoTrackInterface(cPtr, false);
    return ret;
  }

  public VideoTrackInterface __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoTrackRef___deref__(swigCPtr);
    VideoTrackInterface ret = (cPtr == IntPtr.Zero) ? null : new VideoTrackInterface(cPtr, false);
    return ret;
  }

  public VideoTrackInterface release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoTrackRef_release(swigCPtr);
    // The returned wrapper is non-owning, so nothing on the C# side frees the track after release.
    VideoTrackInterface ret = (cPtr == IntPtr.Zero) ? null : new VideoTrackInterface(cPtr, false);
    return ret;
  }

  public void swap(SWIGTYPE_p_p_webrtc__VideoTrackInterface pp) {
    // Swaps with a raw pointer-to-pointer handle, and does not check for a pending native
    // exception.
    WebRtcSwigPINVOKE.VideoTrackRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_webrtc__VideoTrackInterface.getCPtr(pp));
  }

  public void swap(VideoTrackRef r) {
    // Exchanges the tracks the two native references point to; each C# wrapper keeps its own
    // pointer.
    WebRtcSwigPINVOKE.VideoTrackRef_swap__SWIG_1(swigCPtr, VideoTrackRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddOrUpdateSink(VideoSinkInterface_VideoFrame_Base sink, VideoSinkWants wants) {
    // A null sink or wants is passed as a zero pointer; native exceptions are rethrown here, but
    // not by RemoveSink.
    WebRtcSwigPINVOKE.VideoTrackRef_AddOrUpdateSink(swigCPtr, VideoSinkInterface_VideoFrame_Base.getCPtr(sink), VideoSinkWants.getCPtr(wants));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveSink(VideoSinkInterface_VideoFrame_Base sink) {
    WebRtcSwigPINVOKE.VideoTrackRef_RemoveSink(swigCPtr, VideoSinkInterface_VideoFrame_Base.getCPtr(sink));
  }

  public VideoTrackSourceInterface GetSource() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoTrackRef_GetSource(swigCPtr);
    VideoTrackSourceInterface ret = (cPtr == IntPtr.Zero) ? null : new VideoTrackSourceInterface(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Read from native code through this reference on every access, with no value cached.
  /// </summary>
  public string kAudioKind {
    get {
      string ret = WebRtcSwigPINVOKE.VideoTrackRef_kAudioKind_get(swigCPtr);
      return ret;
    } 
  }

  public string kVideoKind {
    get {
      string ret = WebRtcSwigPINVOKE.VideoTrackRef_kVideoKind_get(swigCPtr);
      return ret;
    } 
  }

  public string kind() {
    string ret = WebRtcSwigPINVOKE.VideoTrackRef_kind(swigCPtr);
    return ret;
  }

  public string id() {
    string ret = WebRtcSwigPINVOKE.VideoTrackRef_id(swigCPtr);
    return ret;
  }

  public bool enabled() {
    bool ret = WebRtcSwigPINVOKE.VideoTrackRef_enabled(swigCPtr);
    return ret;
  }

  public MediaStreamTrackInterface.TrackState state() {
    // The native integer is cast straight to the enum, so a value that matches none of its members
    // stays a plain number.
    MediaStreamTrackInterface.TrackState ret = (MediaStreamTrackInterface.TrackState)WebRtcSwigPINVOKE.VideoTrackRef_state(swigCPtr);
    return ret;
  }

  public bool set_enabled(bool enable) {
    // Returns whatever the native setter reports, unchanged.
    bool ret = WebRtcSwigPINVOKE.VideoTrackRef_set_enabled(swigCPtr, enable);
    return ret;
  }

  public int AddRef() {
    int ret = WebRtcSwigPINVOKE.VideoTrackRef_AddRef(swigCPtr);
    return ret;
  }

  public int Release() {
    int ret = WebRtcSwigPINVOKE.VideoTrackRef_Release(swigCPtr);
    return ret;
  }

  public void RegisterObserver(ObserverInterface observer) {
    // The observer is passed only as a pointer; this wrapper keeps no managed reference to it.
    WebRtcSwigPINVOKE.VideoTrackRef_RegisterObserver(swigCPtr, ObserverInterface.getCPtr(observer));
  }

  public void UnregisterObserver(ObserverInterface observer) {
    WebRtcSwigPINVOKE.VideoTrackRef_UnregisterObserver(swigCPtr, ObserverInterface.getCPtr(observer));
  }

}

}
