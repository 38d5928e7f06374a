/*
 * Keeps a native ICE candidate pointer in a HandleRef tied to this wrapper; getCPtr hands that
 * handle to native calls, or a zero handle for null.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native ICE candidate. Handed to observers without ownership.
/// </summary>
public class IceCandidateInterface {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IceCandidateInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IceCandidateInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
