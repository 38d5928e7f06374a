/*
 * Routes native peer connection events to managed code. Subclasses override the virtual On methods
 * they care about. The public constructor creates a native observer, then uses reflection to find
 * which callbacks the runtime type overrides. It registers a delegate only for those callbacks and
 * hands the full set, with nulls for the rest, to the native observer. When the native side fires
 * an event, the matching SwigDirector method converts raw ints and pointers into managed enums and
 * wrappers and calls the virtual method. The base On methods call back into the native default
 * implementations.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// PeerConnection observer. Derive from this class to receive PeerConnection events.
/// </summary>
public class RTCPeerConnectionObserver : IDisposable {
  /// <summary>
  /// Native pointer to the observer. It is zeroed after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native observer. The public constructor always sets it to
  /// true.
  /// </summary>
  protected bool swigCMemOwn;

  // Delegate to connect C++ director to C# director
  public delegate void SwigDelegateRTCPeerConnectionObserver_0(int new_state);
  /// <summary>
  /// Each delegate mirrors one native callback signature. Enum states cross as int and native
  /// objects as IntPtr, and the SwigDirector methods convert them back.
  /// </summary>
  public delegate void SwigDelegateRTCPeerConnectionObserver_1(int new_state);
  public delegate void SwigDelegateRTCPeerConnectionObserver_2(int new_state);
  public delegate void SwigDelegateRTCPeerConnectionObserver_3(IntPtr candidate);
  public delegate void SwigDelegateRTCPeerConnectionObserver_4(IntPtr data_channel);
  public delegate void SwigDelegateRTCPeerConnectionObserver_5(IntPtr stream);
  public delegate void SwigDelegateRTCPeerConnectionObserver_6(IntPtr stream);
  public delegate void SwigDelegateRTCPeerConnectionObserver_7();
  
  // Instance members
  private SwigDelegateRTCPeerConnectionObserver_0 swigDelegate0;
  /// <summary>
  /// The delegates are kept as fields so the GC cannot collect them while native code still holds
  /// their function pointers. Callbacks the subclass does not override stay null.
  /// </summary>
  private SwigDelegateRTCPeerConnectionObserver_1 swigDelegate1;
  private SwigDelegateRTCPeerConnectionObserver_2 swigDelegate2;
  private SwigDelegateRTCPeerConnectionObserver_3 swigDelegate3;
  private SwigDelegateRTCPeerConnectionObserver_4 swigDelegate4;
  private SwigDelegateRTCPeerConnectionObserver_5 swigDelegate5;
  private SwigDelegateRTCPeerConnectionObserver_6 swigDelegate6;
  private SwigDelegateRTCPeerConnectionObserver_7 swigDelegate7;
  
  // Type-specific method types
  private static Type[] swigMethodTypes0 = new Type[]{typeof(PeerConnectionInterface.SignalingState)};
  /// <summary>
  /// Exact parameter lists for the reflection lookup, so GetMethod matches each callback's
  /// signature and not some other overload.
  /// </summary>
  private static Type[] swigMethodTypes1 = new Type[]{typeof(PeerConnectionInterface.IceConnectionState)};
  private static Type[] swigMethodTypes2 = new Type[]{typeof(PeerConnectionInterface.IceGatheringState)};
  private static Type[] swigMethodTypes3 = new Type[]{typeof(IceCandidateInterface)};
  private static Type[] swigMethodTypes4 = new Type[]{typeof(DataChannelInterface)};
  private static Type[] swigMethodTypes5 = new Type[]{typeof(MediaStreamRef)};
  private static Type[] swigMethodTypes6 = new Type[]{typeof(MediaStreamRef)};
  private static Type[] swigMethodTypes7 = new Type[]{};
  
  /// <summary>
  /// The internal constructor only wraps an existing pointer and never connects delegates, so such
  /// an instance receives no managed callbacks.
  /// </summary>
  internal RTCPeerConnectionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCPeerConnectionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCPeerConnectionObserver() {
    Dispose();
  }

  /// <summary>
  /// The native observer is deleted once, only if owned. After that the stored delegates are no
  /// longer reachable from native code through this object.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionObserver(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Director connection must follow native construction, because it needs the valid handle set by
  /// the chained constructor.
  /// </summary>
  public RTCPeerConnectionObserver() : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionObserver(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Calling the base implementation forwards to the native default handler, with the enum passed
  /// as its int value.
  /// </summary>
  public virtual void OnSignalingChange(PeerConnectionInterface.SignalingState new_state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnSignalingChange(swigCPtr, (int)new_state);
  }

  public virtual void OnIceConnectionChange(PeerConnectionInterface.IceConnectionState new_state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnIceConnectionChange(swigCPtr, (int)new_state);
  }

  public virtual void OnIceGatheringChange(PeerConnectionInterface.IceGatheringState new_state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnIceGatheringChange(swigCPtr, (int)new_state);
  }

  public virtual void OnIceCandidate(IceCandidateInterface candidate) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnIceCandidate(swigCPtr, IceCandidateInterface.getCPtr(candidate));
  }

  public virtual void OnDataChannel(DataChannelInterface data_channel) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnDataChannel(swigCPtr, DataChannelInterface.getCPtr(data_channel));
  }

  /// <summary>
  /// A native error queued during the default handler is rethrown here.
  /// </summary>
  public virtual void OnAddStream(MediaStreamRef stream) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnAddStream(swigCPtr, MediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void OnRemoveStream(MediaStreamRef stream) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnRemoveStream(swigCPtr, MediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void OnRenegotiationNeeded() {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnRenegotiationNeeded(swigCPtr);
  }

  /// <summary>
  /// A delegate is created only for overridden methods, and null is passed for the rest.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnSignalingChange", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRTCPeerConnectionObserver_0(SwigDirectorOnSignalingChange);
    if (SwigDerivedClassHasMethod("OnIceConnectionChange", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateRTCPeerConnectionObserver_1(SwigDirectorOnIceConnectionChange);
    if (SwigDerivedClassHasMethod("OnIceGatheringChange", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateRTCPeerConnectionObserver_2(SwigDirectorOnIceGatheringChange);
    if (SwigDerivedClassHasMethod("OnIceCandidate", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateRTCPeerConnectionObserver_3(SwigDirectorOnIceCandidate);
    if (SwigDerivedClassHasMethod("OnDataChannel", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateRTCPeerConnectionObserver_4(SwigDirectorOnDataChannel);
    if (SwigDerivedClassHasMethod("OnAddStream", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateRTCPeerConnectionObserver_5(SwigDirectorOnAddStream);
    if (SwigDerivedClassHasMethod("OnRemoveStream", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateRTCPeerConnectionObserver_6(SwigDirectorOnRemoveStream);
    if (SwigDerivedClassHasMethod("OnRenegotiationNeeded", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateRTCPeerConnectionObserver_7(SwigDirectorOnRenegotiationNeeded);
    // All eight slots are passed in a fixed order that must match the native side's parameter
    // order.
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7);
  }

  /// <summary>
  /// The base class declares all eight methods, so the lookup always finds one. It is true only
  /// when the declaring type is a subclass. For example, if a class overrides only OnIceCandidate,
  /// that lookup's DeclaringType is the subclass and returns true, while OnSignalingChange resolves
  /// to RTCPeerConnectionObserver and returns false.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(RTCPeerConnectionObserver));
    return hasDerivedMethod;
  }

  /// <summary>
  /// The int is cast to the enum with no range check, so unknown native values arrive as unnamed
  /// enum values.
  /// </summary>
  private void SwigDirectorOnSignalingChange(int new_state) {
    OnSignalingChange((PeerConnectionInterface.SignalingState)new_state);
  }

  private void SwigDirectorOnIceConnectionChange(int new_state) {
    OnIceConnectionChange((PeerConnectionInterface.IceConnectionState)new_state);
  }

  private void SwigDirectorOnIceGatheringChange(int new_state) {
    OnIceGatheringChange((PeerConnectionInterface.IceGatheringState)new_state);
  }

  /// <summary>
  /// A zero pointer becomes null. Otherwise the wrapper is non-owning, so disposing it leaves the
  /// native candidate alone.
  /// </summary>
  private void SwigDirectorOnIceCandidate(IntPtr candidate) {
    OnIceCandidate((candidate == IntPtr.Zero) ? null : new IceCandidateInterface(candidate, false));
  }

  /// <summary>
  /// Same handling as candidates: null for zero, otherwise a non-owning wrapper.
  /// </summary>
  private void SwigDirectorOnDataChannel(IntPtr data_channel) {
    OnDataChannel((data_channel == IntPtr.Zero) ? null : new DataChannelInterface(data_channel, false));
  }

  /// <summary>
  /// Unlike the candidate and data channel callbacks, this has no zero check, so a non-null
  /// MediaStreamRef is always passed, even for a zero pointer.
  /// </summary>
  private void SwigDirectorOnAddStream(IntPtr stream) {
    OnAddStream(new MediaStreamRef(stream, false));
  }

  /// <summary>
  /// Same handling as OnAddStream: always a non-owning MediaStreamRef, with no zero check.
  /// </summary>
  private void SwigDirectorOnRemoveStream(IntPtr stream) {
    OnRemoveStream(new MediaStreamRef(stream, false));
  }

  /// <summary>
  /// There are no arguments to convert, so this dispatches straight to the virtual method.
  /// </summary>
  private void SwigDirectorOnRenegotiationNeeded() {
    OnRenegotiationNeeded();
  }

}

}
