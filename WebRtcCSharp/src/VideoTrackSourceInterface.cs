namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Source of a native video track. Handed out without ownership.
/// </summary>
public class VideoTrackSourceInterface {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoTrackSourceInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoTrackSourceInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
