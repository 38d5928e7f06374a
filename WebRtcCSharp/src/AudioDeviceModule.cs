/*
 * Wraps a native audio device module pointer for managed code. Disposal drops only the managed
 * handles, and an owning wrapper throws instead of deleting.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The factory's native audio device module, handed out without ownership.
/// </summary>
public class AudioDeviceModule : RefCountedModule {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted by the upcast call, while this class keeps the unconverted
  /// one for its own native calls.
  /// </summary>
  internal AudioDeviceModule(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.AudioDeviceModule_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AudioDeviceModule obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

}

}
