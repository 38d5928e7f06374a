namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native factory of video capturers. The wrapper only carries the native pointer.
/// </summary>
public class HLVideoCapturerFactory {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal HLVideoCapturerFactory(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(HLVideoCapturerFactory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
