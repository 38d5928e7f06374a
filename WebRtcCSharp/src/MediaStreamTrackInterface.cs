namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the native audio and video tracks. An owning wrapper cannot delete its object, because
/// the native destructor is not public.
/// </summary>
public class MediaStreamTrackInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MediaStreamTrackInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaStreamTrackInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Values are cast from native integers, so the order must match the native enum.
  /// </summary>
  public enum TrackState {
    kLive,
    kEnded
  }

}

}
