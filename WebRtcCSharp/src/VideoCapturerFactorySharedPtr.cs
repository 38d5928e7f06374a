namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Shared pointer to a native factory of video capturers. The wrapper only carries the native pointer.
/// </summary>
public class VideoCapturerFactorySharedPtr {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VideoCapturerFactorySharedPtr(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoCapturerFactorySharedPtr obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
