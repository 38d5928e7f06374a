/*
 * Holds a native smart reference to a video input and lets C# code use the input through it. A
 * reference can be created empty, from a VideoInput, or as a copy of another reference. AddDevice,
 * UpdateFrame and RemoveDevice forward to the referenced input with the same exception check as
 * VideoInput. get, __deref__ and release return VideoInput wrappers that do not own native memory,
 * so disposing them frees nothing. The reference object itself is deleted in Dispose or the
 * finalizer when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoInputRef : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoInputRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoInputRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoInputRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoInputRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public VideoInputRef() : this(WebRtcSwigPINVOKE.new_VideoInputRef__SWIG_0(), true) {
  }

  /// <summary>
  /// A null input reaches the native constructor as a zero pointer through getCPtr.
  /// </summary>
  public VideoInputRef(VideoInput p) : this(WebRtcSwigPINVOKE.new_VideoInputRef__SWIG_1(VideoInput.getCPtr(p)), true) {
  }

  /// <summary>
  /// The copy gets its own native reference object, separate from r's, so each wrapper frees its
  /// own object on disposal.
  /// </summary>
  public VideoInputRef(VideoInputRef r) : this(WebRtcSwigPINVOKE.new_VideoInputRef__SWIG_2(VideoInputRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public VideoInput get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoInputRef_get(swigCPtr);
    // A zero pointer, as an empty reference gives, returns null. Otherwise the wrapper is
    // non-owning, so disposing it leaves the input untouched.
    VideoInput ret = (cPtr == IntPtr.Zero) ? null : new VideoInput(cPtr, false);
    return ret;
  }

  public VideoInput __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoInputRef___deref__(swigCPtr);
    VideoInput ret = (cPtr == IntPtr.Zero) ? null : new VideoInput(cPtr, false);
    return ret;
  }

  /// <summary>
  /// The returned wrapper does not own the object, so nothing on the C# side frees it after
  /// release.
  /// </summary>
  public VideoInput release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoInputRef_release(swigCPtr);
    VideoInput ret = (cPtr == IntPtr.Zero) ? null : new VideoInput(cPtr, false);
    return ret;
  }

  public void swap(SWIGTYPE_p_p_VideoInput pp) {
    // Swaps with a raw pointer-to-pointer handle; unlike the other overload, this call does not
    // check for a pending native exception.
    WebRtcSwigPINVOKE.VideoInputRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_VideoInput.getCPtr(pp));
  }

  public void swap(VideoInputRef r) {
    // Exchanges what the two native references point to; each C# wrapper keeps its own pointer.
    WebRtcSwigPINVOKE.VideoInputRef_swap__SWIG_1(swigCPtr, VideoInputRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddDevice(string name, int width, int height, int fps) {
    WebRtcSwigPINVOKE.VideoInputRef_AddDevice(swigCPtr, name, width, height, fps);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe bool UpdateFrame(string name, byte[] dataPtr, int length, int width, int height, VideoType type, int rotation, bool firstRowIsBottom) {
    // Pinned only for this native call, as in VideoInput.UpdateFrame.
    fixed (byte* pinnedData = dataPtr) {
      bool ret = WebRtcSwigPINVOKE.VideoInputRef_UpdateFrame(swigCPtr, name, (IntPtr)pinnedData, length, width, height, (int)type, rotation, firstRowIsBottom);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public void RemoveDevice(string name) {
    WebRtcSwigPINVOKE.VideoInputRef_RemoveDevice(swigCPtr, name);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public int AddRef() {
    // Returns the integer the native AddRef reports; Dispose does not call this or Release.
    int ret = WebRtcSwigPINVOKE.VideoInputRef_AddRef(swigCPtr);
    return ret;
  }

  public int Release() {
    int ret = WebRtcSwigPINVOKE.VideoInputRef_Release(swigCPtr);
    return ret;
  }

}

}
