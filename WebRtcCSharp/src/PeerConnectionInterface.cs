/*
 * Wraps a native peer connection pointer and declares the types used to set one up and to read its
 * states. RTCConfiguration, RTCOfferAnswerOptions and IceServer each create their own native
 * object through the public constructor and delete it in Dispose, which their finalizers also
 * call. Their properties are write-only or return non-owning wrappers, so values go straight to
 * native memory and nothing is cached on the managed side. The enums have no explicit values and
 * match native integers by position.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native peer connection, handed out without ownership. Its nested types configure peer
/// connections and describe their states.
/// </summary>
public class PeerConnectionInterface {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// HandleRef ties the pointer to this wrapper, so the wrapper stays reachable while a native call
  /// that takes the handle is running.
  /// </summary>
  internal PeerConnectionInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle rather than a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(PeerConnectionInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Configuration of a new peer connection: the ICE servers it is made with.
  /// </summary>
  public class RTCConfiguration : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal RTCConfiguration(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(RTCConfiguration obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~RTCConfiguration() {
      Dispose();
    }

    /// <summary>
    /// The ownership flag is cleared before the delete and the handle is zeroed after it, so a
    /// second Dispose, or the finalizer after an explicit Dispose, does nothing; a non-owning
    /// wrapper only forgets the pointer.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_RTCConfiguration(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Passes true for ownership, so Dispose or the finalizer deletes the native configuration.
    /// </summary>
    public RTCConfiguration() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_RTCConfiguration(), true) {
    }

    /// <summary>
    /// The configuration's own list, wrapped without ownership: add servers to it directly.
    /// </summary>
    public IceServers servers {
      get {
        // Each read makes a new non-owning wrapper, so disposing it never deletes the list; a zero
        // native pointer gives null.
        IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionInterface_RTCConfiguration_servers_get(swigCPtr);
        return (cPtr == IntPtr.Zero) ? null : new IceServers(cPtr, false);
      }
    }

  }

  /// <summary>
  /// Options of an offer or answer. A value of 1 asks to receive that kind of media even with no local track of it.
  /// </summary>
  public class RTCOfferAnswerOptions : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal RTCOfferAnswerOptions(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(RTCOfferAnswerOptions obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~RTCOfferAnswerOptions() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_RTCOfferAnswerOptions(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Owned like RTCConfiguration; there are no getters, so values that have been set cannot be
    /// read back from managed code.
    /// </summary>
    public RTCOfferAnswerOptions() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_RTCOfferAnswerOptions(), true) {
    }

    /// <summary>
    /// The int reaches the native field unchanged, with no range check here.
    /// </summary>
    public int offer_to_receive_audio {
      set {
        WebRtcSwigPINVOKE.PeerConnectionInterface_RTCOfferAnswerOptions_offer_to_receive_audio_set(swigCPtr, value);
      }
    }

    public int offer_to_receive_video {
      set {
        WebRtcSwigPINVOKE.PeerConnectionInterface_RTCOfferAnswerOptions_offer_to_receive_video_set(swigCPtr, value);
      }
    }

  }

  /// <summary>
  /// One ICE server: its address and the credentials for it.
  /// </summary>
  public class IceServer : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal IceServer(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(IceServer obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IceServer() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_IceServer(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public IceServer() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_IceServer(), true) {
    }

    /// <summary>
    /// Each setter marshals the string into the native field at once; with no getters, nothing is
    /// kept on the managed side.
    /// </summary>
    public string uri {
      set {
        WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_uri_set(swigCPtr, value);
      }
    }

    public string username {
      set {
        WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_username_set(swigCPtr, value);
      }
    }

    public string password {
      set {
        WebRtcSwigPINVOKE.PeerConnectionInterface_IceServer_password_set(swigCPtr, value);
      }
    }

  }

  /// <summary>
  /// The enums below are cast from native integers, so their order must match the native enums.
  /// </summary>
  public enum StatsOutputLevel {
    kStatsOutputLevelStandard,
    kStatsOutputLevelDebug
  }

  /// <summary>
  /// Positions give the values: a native 3 casts to kHaveRemoteOffer and 5 to kClosed, so inserting
  /// a member shifts every later one.
  /// </summary>
  public enum SignalingState {
    kStable,
    kHaveLocalOffer,
    kHaveLocalPrAnswer,
    kHaveRemoteOffer,
    kHaveRemotePrAnswer,
    kClosed
  }

  /// <summary>
  /// kIceConnectionNew is 0 and kIceConnectionMax is 7; reordering these breaks every cast from
  /// native.
  /// </summary>
  public enum IceConnectionState {
    kIceConnectionNew,
    kIceConnectionChecking,
    kIceConnectionConnected,
    kIceConnectionCompleted,
    kIceConnectionFailed,
    kIceConnectionDisconnected,
    kIceConnectionClosed,
    kIceConnectionMax
  }

  /// <summary>
  /// Values run from 0 to 2, so kIceGatheringComplete is 2.
  /// </summary>
  public enum IceGatheringState {
    kIceGatheringNew,
    kIceGatheringGathering,
    kIceGatheringComplete
  }

}

}
