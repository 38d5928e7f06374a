/*
 * Base class for receiving data-channel events from native code. Its virtual methods call the
 * native implementation. A subclass overrides any of OnOpen, OnMessage, OnClose and OnError, and
 * the public constructor registers delegates only for those overrides. Native events then arrive
 * through the SwigDirector methods, which convert native arguments and call the virtual methods.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RTCDataChannelObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// The four delegate fields stay null for methods that are not overridden. Otherwise they keep
  /// their delegates reachable while native code may call them.
  /// </summary>
  private SwigDelegateRTCDataChannelObserver_0 swigDelegate0;
  private SwigDelegateRTCDataChannelObserver_1 swigDelegate1;
  private SwigDelegateRTCDataChannelObserver_2 swigDelegate2;
  private SwigDelegateRTCDataChannelObserver_3 swigDelegate3;

  internal RTCDataChannelObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCDataChannelObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCDataChannelObserver() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCDataChannelObserver(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// These base implementations forward to the native object rather than doing nothing.
  /// </summary>
  public virtual void OnOpen() {
    WebRtcSwigPINVOKE.RTCDataChannelObserver_OnOpen(swigCPtr);
  }

  public virtual void OnMessage(DataBuffer buffer) {
    WebRtcSwigPINVOKE.RTCDataChannelObserver_OnMessage(swigCPtr, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void OnClose() {
    WebRtcSwigPINVOKE.RTCDataChannelObserver_OnClose(swigCPtr);
  }

  public virtual void OnError(string error) {
    WebRtcSwigPINVOKE.RTCDataChannelObserver_OnError(swigCPtr, error);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public RTCDataChannelObserver() : this(WebRtcSwigPINVOKE.new_RTCDataChannelObserver(), true) {
    // Only the public constructor connects delegates. The internal pointer constructor wraps an
    // existing native object without registering callbacks.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnOpen", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRTCDataChannelObserver_0(SwigDirectorOnOpen);
    if (SwigDerivedClassHasMethod("OnMessage", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateRTCDataChannelObserver_1(SwigDirectorOnMessage);
    if (SwigDerivedClassHasMethod("OnClose", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateRTCDataChannelObserver_2(SwigDirectorOnClose);
    if (SwigDerivedClassHasMethod("OnError", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateRTCDataChannelObserver_3(SwigDirectorOnError);
    // Null delegates are passed for methods that are not overridden, so those events are not
    // routed to managed code.
    WebRtcSwigPINVOKE.RTCDataChannelObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(RTCDataChannelObserver));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnOpen() {
    OnOpen();
  }

  private void SwigDirectorOnMessage(IntPtr buffer) {
    // The buffer wrapper does not own the native buffer, so disposing it never deletes native
    // memory.
    OnMessage(new DataBuffer(buffer, false));
  }

  private void SwigDirectorOnClose() {
    OnClose();
  }

  private void SwigDirectorOnError(string error) {
    OnError(error);
  }

  /// <summary>
  /// The empty type arrays match the parameterless OnOpen and OnClose.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(DataBuffer) };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  private static Type[] swigMethodTypes3 = new Type[] { typeof(string) };
  public delegate void SwigDelegateRTCDataChannelObserver_0();
  public delegate void SwigDelegateRTCDataChannelObserver_1(IntPtr buffer);
  public delegate void SwigDelegateRTCDataChannelObserver_2();
  public delegate void SwigDelegateRTCDataChannelObserver_3(string error);
}

}
