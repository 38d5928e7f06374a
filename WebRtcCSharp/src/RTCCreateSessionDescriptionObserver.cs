/*
 * Lets managed code receive the result of creating a session description. Subclasses override
 * OnSuccess or OnFailure, and the constructor registers delegates with the native object for just
 * those overrides. Native code then calls back through SwigDirectorOnSuccess or
 * SwigDirectorOnFailure, which wrap the arguments and dispatch to the virtual methods.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RTCCreateSessionDescriptionObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Held in fields so the delegates handed to native code stay reachable for as long as this
  /// observer lives.
  /// </summary>
  private SwigDelegateRTCCreateSessionDescriptionObserver_0 swigDelegate0;
  private SwigDelegateRTCCreateSessionDescriptionObserver_1 swigDelegate1;

  internal RTCCreateSessionDescriptionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCCreateSessionDescriptionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCCreateSessionDescriptionObserver() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCCreateSessionDescriptionObserver(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public RTCCreateSessionDescriptionObserver() : this(WebRtcSwigPINVOKE.new_RTCCreateSessionDescriptionObserver(), true) {
    SwigDirectorConnect();
  }

  public virtual void OnSuccess(RTCSessionDescription desc) {
    // When the runtime type overrides OnSuccess, the native entry point with SwigExplicit in its
    // name is called; otherwise the plain one is. So a call to base.OnSuccess from inside an
    // override takes the first path.
    if (SwigDerivedClassHasMethod("OnSuccess", swigMethodTypes0)) WebRtcSwigPINVOKE.RTCCreateSessionDescriptionObserver_OnSuccessSwigExplicitRTCCreateSessionDescriptionObserver(swigCPtr, RTCSessionDescription.getCPtr(desc));
    else WebRtcSwigPINVOKE.RTCCreateSessionDescriptionObserver_OnSuccess(swigCPtr, RTCSessionDescription.getCPtr(desc));
  }

  public virtual void OnFailure(string error) {
    if (SwigDerivedClassHasMethod("OnFailure", swigMethodTypes1)) WebRtcSwigPINVOKE.RTCCreateSessionDescriptionObserver_OnFailureSwigExplicitRTCCreateSessionDescriptionObserver(swigCPtr, error);
    else WebRtcSwigPINVOKE.RTCCreateSessionDescriptionObserver_OnFailure(swigCPtr, error);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  private void SwigDirectorConnect() {
    // For a subclass that overrides only OnFailure, swigDelegate0 stays null and swigDelegate1 is
    // set, so only failure callbacks reach managed code.
    if (SwigDerivedClassHasMethod("OnSuccess", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRTCCreateSessionDescriptionObserver_0(SwigDirectorOnSuccess);
    if (SwigDerivedClassHasMethod("OnFailure", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateRTCCreateSessionDescriptionObserver_1(SwigDirectorOnFailure);
    WebRtcSwigPINVOKE.RTCCreateSessionDescriptionObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // The lookup uses the exact parameter types from swigMethodTypes0 or swigMethodTypes1, so an
    // overload with other parameters is not matched.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(RTCCreateSessionDescriptionObserver));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnSuccess(IntPtr desc) {
    // The description wrapper is created as owning, so it deletes the native description when
    // disposed or finalized. A zero pointer becomes null.
    OnSuccess((desc == IntPtr.Zero) ? null : new RTCSessionDescription(desc, true));
  }

  private void SwigDirectorOnFailure(string error) {
    OnFailure(error);
  }

  private static Type[] swigMethodTypes0 = new Type[] { typeof(RTCSessionDescription) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(string) };
  public delegate void SwigDelegateRTCCreateSessionDescriptionObserver_0(IntPtr desc);
  public delegate void SwigDelegateRTCCreateSessionDescriptionObserver_1(string error);
}

}
