/*
 * Describes what a sink asks of a video source; it is passed along with a sink to AddOrUpdateSink
 * on sources and tracks. The two flags and two optional pixel limits live in the native object.
 * Every getter and setter crosses into native code, and no value is stored in C#. Instances built
 * with the public constructor own and free their native memory.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoSinkWants : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoSinkWants(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoSinkWants obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoSinkWants() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoSinkWants(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool rotation_applied {
    set {
      WebRtcSwigPINVOKE.VideoSinkWants_rotation_applied_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.VideoSinkWants_rotation_applied_get(swigCPtr);
      return ret;
    } 
  }

  public bool black_frames {
    set {
      WebRtcSwigPINVOKE.VideoSinkWants_black_frames_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.VideoSinkWants_black_frames_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The getter wraps the pointer the native getter returns without taking ownership, so disposing
  /// the result frees nothing. A zero pointer gives null.
  /// </summary>
  public Optional_int32 max_pixel_count {
    set {
      // The value goes in by pointer; a null value becomes a zero pointer through getCPtr.
      WebRtcSwigPINVOKE.VideoSinkWants_max_pixel_count_set(swigCPtr, Optional_int32.getCPtr(value));
    } 
    get {
      IntPtr cPtr = WebRtcSwigPINVOKE.VideoSinkWants_max_pixel_count_get(swigCPtr);
      Optional_int32 ret = (cPtr == IntPtr.Zero) ? null : new Optional_int32(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Follows the same rules as max_pixel_count: the getter returns a non-owning wrapper, and the
  /// setter turns null into a zero pointer.
  /// </summary>
  public Optional_int32 max_pixel_count_step_up {
    set {
      WebRtcSwigPINVOKE.VideoSinkWants_max_pixel_count_step_up_set(swigCPtr, Optional_int32.getCPtr(value));
    } 
    get {
      IntPtr cPtr = WebRtcSwigPINVOKE.VideoSinkWants_max_pixel_count_step_up_get(swigCPtr);
      Optional_int32 ret = (cPtr == IntPtr.Zero) ? null : new Optional_int32(cPtr, false);
      return ret;
    } 
  }

  public VideoSinkWants() : this(WebRtcSwigPINVOKE.new_VideoSinkWants(), true) {
  }

}

}
