/*
 * Carries a pointer to a native session description for handing to native calls; with no Dispose
 * or finalizer, it never deletes that object.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native session description. Handed out without ownership.
/// </summary>
public class SessionDescriptionInterface {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SessionDescriptionInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SessionDescriptionInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
