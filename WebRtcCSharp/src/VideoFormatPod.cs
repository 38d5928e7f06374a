/*
 * Wraps a native video-format record so C# code can read and write its width, height, interval and
 * fourcc fields. Every getter and setter goes straight to the native object through the handle,
 * and nothing is cached on the managed side. An instance made with the public constructor owns its
 * native memory and frees it in Dispose or the finalizer. An instance built from an existing
 * pointer frees it only when told it owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoFormatPod : IDisposable {
  /// <summary>
  /// Native pointer used by every property; Dispose sets it to zero, and it stays zero afterwards.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoFormatPod(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoFormatPod obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoFormatPod() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a repeated Dispose cannot free the same
          // native object a second time.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoFormatPod(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public int width {
    set {
      WebRtcSwigPINVOKE.VideoFormatPod_width_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.VideoFormatPod_width_get(swigCPtr);
      return ret;
    } 
  }

  public int height {
    set {
      WebRtcSwigPINVOKE.VideoFormatPod_height_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.VideoFormatPod_height_get(swigCPtr);
      return ret;
    } 
  }

  public long interval {
    set {
      WebRtcSwigPINVOKE.VideoFormatPod_interval_set(swigCPtr, value);
    } 
    get {
      long ret = WebRtcSwigPINVOKE.VideoFormatPod_interval_get(swigCPtr);
      return ret;
    } 
  }

  public uint fourcc {
    set {
      WebRtcSwigPINVOKE.VideoFormatPod_fourcc_set(swigCPtr, value);
    } 
    get {
      uint ret = WebRtcSwigPINVOKE.VideoFormatPod_fourcc_get(swigCPtr);
      return ret;
    } 
  }

  public VideoFormatPod() : this(WebRtcSwigPINVOKE.new_VideoFormatPod(), true) {
  }

}

}
