/*
 * Wraps raw native pointers in small managed classes, one class per native type, so binding code
 * can pass them to platform invoke calls while the compiler keeps the kinds apart. Each class
 * holds a single private HandleRef, which one of its two constructors sets and nothing reassigns.
 * A raw address enters only through the internal constructor and leaves only through the static
 * internal getCPtr, which turns a null wrapper into a zero pointer. The classes have no static
 * fields, no shared base and no native calls of their own, so wrappers can be created, copied and
 * dropped in any order.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque handle around a native pointer. It has no finalizer and no Dispose, so it never releases
/// the native object. That object must stay alive on the native side for as long as any call may
/// receive this handle. Every other handle type in this file follows the same pattern.
/// </summary>
public class SWIGTYPE_p_p_webrtc__MediaStreamInterface {
  /// <summary>
  /// HandleRef pairs the pointer with its managed wrapper. The wrapper then cannot be
  /// garbage-collected while a platform invoke call that takes this handle is still running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Called only by binding code inside this assembly, which already holds the raw pointer. A zero
  /// pointer is accepted as is and yields a handle that passes null to native code.
  /// </summary>
  internal SWIGTYPE_p_p_webrtc__MediaStreamInterface(IntPtr cPtr, bool futureUse) {
    // Passing this as the wrapper keeps the object reachable during a native call. A null wrapper
    // here would drop that guarantee.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets a subclass start with an empty handle. The wrapper is null because a zero pointer has
  /// nothing that needs to stay alive.
  /// </summary>
  protected SWIGTYPE_p_p_webrtc__MediaStreamInterface() {
    // Gives Handle zero and Wrapper null, the same pair getCPtr builds for a null argument, so a
    // native call cannot tell this object apart from a missing one.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Converts a wrapper into the form native calls expect. A null argument becomes a zero pointer
  /// rather than a NullReferenceException, so a native parameter that accepts null can be left out
  /// by passing null.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_p_webrtc__MediaStreamInterface obj) {
    // Equals is not overridden, so two wrappers around the same native pointer compare unequal. To
    // test for the same native object, compare getCPtr(a).Handle with getCPtr(b).Handle instead.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Has no base type or interface in common with the other handles, so the compiler rejects one kind
/// where another is expected, even though each holds just an IntPtr.
/// </summary>
public class SWIGTYPE_p_p_PollingMediaStream {
  /// <summary>
  /// Private and assigned only in the constructors, so the address a wrapper carries stays fixed
  /// for its whole lifetime, and no subclass can replace it.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Internal, so code outside the assembly cannot turn an arbitrary address into a wrapper; a
  /// non-zero address can get in only through this constructor.
  /// </summary>
  internal SWIGTYPE_p_p_PollingMediaStream(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_PollingMediaStream() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Static rather than an instance method, so it can accept null; an instance call on a null
  /// reference would throw before reaching the check.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_p_PollingMediaStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Not sealed, but an outside subclass can reach only the protected constructor, and since the
/// field is private, every such instance holds a zero pointer for good.
/// </summary>
public class SWIGTYPE_p_p_PollingPeer {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_PollingPeer(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_PollingPeer() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Example: getCPtr(null) gives Handle zero with Wrapper null, while a wrapper built from
  /// IntPtr.Zero gives Handle zero with Wrapper set to itself; native code sees zero either way.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_p_PollingPeer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Has no static fields, so two instances built from the same address are separate objects that
/// share nothing on the managed side.
/// </summary>
public class SWIGTYPE_p_p_RTCPeerConnectionFactory {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_RTCPeerConnectionFactory(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_RTCPeerConnectionFactory() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Internal too, so code outside the assembly cannot read the raw address back out of a wrapper.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_p_RTCPeerConnectionFactory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Creating, passing or collecting an instance makes no native call; native work happens only in
/// the binding calls the handle is given to.
/// </summary>
public class SWIGTYPE_p_p_VideoInput {
  private HandleRef swigCPtr;

  /// <summary>
  /// Stores the address without any check, so a wrapper may hold zero or whatever other value the
  /// binding code passed in.
  /// </summary>
  internal SWIGTYPE_p_p_VideoInput(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_VideoInput() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_p_VideoInput obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetHashCode is not overridden, so a Dictionary or HashSet keyed by these wrappers keeps one
/// entry per wrapper object rather than one per native address.
/// </summary>
public class SWIGTYPE_p_p_webrtc__PeerConnectionFactoryInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_webrtc__PeerConnectionFactoryInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_webrtc__PeerConnectionFactoryInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// The == here is not overloaded for the class, so the test is plain reference equality with
  /// null.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_p_webrtc__PeerConnectionFactoryInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// ToString is not overridden, so printing a wrapper shows its type name and never the address it
/// holds.
/// </summary>
public class SWIGTYPE_p_p_webrtc__PeerConnectionInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_webrtc__PeerConnectionInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_webrtc__PeerConnectionInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Returns the same Handle on every call for a given wrapper, because the field keeps its
  /// constructor value.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_p_webrtc__PeerConnectionInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Its whole state is one private HandleRef, so any two references to the same wrapper yield the
/// same address.
/// </summary>
public class SWIGTYPE_p_p_webrtc__VideoTrackInterface {
  private HandleRef swigCPtr;

  /// <summary>
  /// Storing this inside the constructor only records the reference; nothing reads the object
  /// before construction ends.
  /// </summary>
  internal SWIGTYPE_p_p_webrtc__VideoTrackInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_webrtc__VideoTrackInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_p_webrtc__VideoTrackInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same shape as every handle here: the class adds no members beyond the field, the two
/// constructors and getCPtr.
/// </summary>
public class SWIGTYPE_p_p_webrtc__VideoTrackSourceInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_webrtc__VideoTrackSourceInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_webrtc__VideoTrackSourceInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Returns the stored address as is, with no check that the native object behind it still exists.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_p_webrtc__VideoTrackSourceInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The managed side never dereferences the address it keeps; it only hands it back to native calls.
/// </summary>
public class SWIGTYPE_p_RawVideoType {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_RawVideoType(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Only reachable from a subclass, and the resulting Handle is zero, so such an instance can
  /// stand in as an argument but never names a native object.
  /// </summary>
  protected SWIGTYPE_p_RawVideoType() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_RawVideoType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// No conversion operator or shared base links this class to any other handle, so using an address
/// as another kind needs a new wrapper built from it.
/// </summary>
public class SWIGTYPE_p_RTCStatsCollectorCallback {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_RTCStatsCollectorCallback(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_RTCStatsCollectorCallback() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// The returned HandleRef is a struct copy, but it still refers to this wrapper, so holding it in
  /// a local keeps the wrapper reachable while the local is in use.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_RTCStatsCollectorCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Instances differ only by the address they hold; there is no other field, cached value or native
/// side effect.
/// </summary>
public class SWIGTYPE_p_rtc__ConstantLabel {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__ConstantLabel(IntPtr cPtr, bool futureUse) {
    // Passing this as Wrapper ties the keep-alive during a native call to this exact instance, not
    // to any other wrapper holding the same address.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__ConstantLabel() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__ConstantLabel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Garbage collection of an instance removes only the managed object; the address it held may still
/// be in use by native code or by other wrappers.
/// </summary>
public class SWIGTYPE_p_rtc__CryptoOptions {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__CryptoOptions(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__CryptoOptions() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A wrapper built with IntPtr.Zero takes the non-null branch yet still yields a zero Handle;
  /// only the Wrapper part differs from the null case.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__CryptoOptions obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The keep-alive from HandleRef lasts only through a platform invoke call; once the call returns,
/// the wrapper may be collected if nothing else refers to it.
/// </summary>
public class SWIGTYPE_p_rtc__Location {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__Location(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__Location() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__Location obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Cannot be built from a pointer outside the assembly, so code elsewhere obtains instances only
/// from binding methods or through a subclass.
/// </summary>
public class SWIGTYPE_p_rtc__LogMultilineState {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__LogMultilineState(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__LogMultilineState() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Any instance, including one made by a subclass, takes the non-null branch and returns its own
  /// stored pair.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__LogMultilineState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Its address is never changed and never read on the managed side except through getCPtr.
/// </summary>
public class SWIGTYPE_p_rtc__MessageData {
  private HandleRef swigCPtr;

  /// <summary>
  /// No validation on the way in: a zero address here yields a wrapper whose getCPtr result is
  /// zero, just as for null.
  /// </summary>
  internal SWIGTYPE_p_rtc__MessageData(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__MessageData() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__MessageData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Declares no public members apart from the protected constructor, so outside code can hold and
/// pass an instance but not inspect it.
/// </summary>
public class SWIGTYPE_p_rtc__MessageHandler {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__MessageHandler(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__MessageHandler() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// The null branch allocates nothing on the heap; HandleRef is a struct, so the result is
  /// returned by value.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__MessageHandler obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// A null wrapper reaches native code as a zero pointer, which is not the same as an empty optional
/// value.
/// </summary>
public class SWIGTYPE_p_rtc__OptionalT_float_t {
  /// <summary>
  /// Holds only the address; the managed side keeps no copy of the value behind it, so reading that
  /// value needs a native call.
  /// </summary>
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__OptionalT_float_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__OptionalT_float_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Does not read through the address, so the value behind it, present or not, plays no part here.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__OptionalT_float_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// As with the float variant, null here means a zero pointer, not an empty optional string.
/// </summary>
public class SWIGTYPE_p_rtc__OptionalT_std__string_t {
  /// <summary>
  /// Set once by a constructor; the text behind the address lives wholly in native memory and is
  /// never copied here.
  /// </summary>
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__OptionalT_std__string_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__OptionalT_std__string_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Returns the address unchanged and converts nothing; no managed string is involved at this
  /// level.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__OptionalT_std__string_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Like the other handles, this keeps the address opaque; nothing on the managed side interprets
/// it.
/// </summary>
public class SWIGTYPE_p_rtc__PlatformFile {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__PlatformFile(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__PlatformFile() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Null maps to zero here; a wrapper is needed for any non-zero value.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__PlatformFile obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Creating, copying or dropping this wrapper makes no native call. It therefore never changes any
/// native reference count by itself.
/// </summary>
public class SWIGTYPE_p_rtc__scoped_refptrT_DtmfSenderInterface_t {
  /// <summary>
  /// Private and fixed after construction, so one wrapper always refers to the same native address.
  /// </summary>
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__scoped_refptrT_DtmfSenderInterface_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__scoped_refptrT_DtmfSenderInterface_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Copying the returned HandleRef copies the address and the wrapper reference, never the native
  /// object behind it.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_DtmfSenderInterface_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Shares no base or interface with the other handle classes, so it cannot be passed where a
/// different handle type is declared.
/// </summary>
public class SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Leaves the object with a zero address for its whole life, since no later member can set the
  /// private field.
  /// </summary>
  protected SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Does not implement IDisposable, so a using statement cannot take an instance; its lifetime is
/// plain managed reachability.
/// </summary>
public class SWIGTYPE_p_rtc__scoped_refptrT_VideoFrameBuffer_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__scoped_refptrT_VideoFrameBuffer_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__scoped_refptrT_VideoFrameBuffer_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Null and a zero-address wrapper both reach native code as zero, so the callee sees no
  /// difference between them.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_VideoFrameBuffer_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same rule as the other handles of this kind: this wrapper never adds or drops a native
/// reference.
/// </summary>
public class SWIGTYPE_p_rtc__scoped_refptrT_webrtc__AudioDeviceModule_t {
  /// <summary>
  /// Its keep-alive covers only this managed wrapper during a call, not the native object the
  /// address names.
  /// </summary>
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__scoped_refptrT_webrtc__AudioDeviceModule_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__scoped_refptrT_webrtc__AudioDeviceModule_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Returns the stored pair unchanged for any non-null argument.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__AudioDeviceModule_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Instances hold an address and nothing else; no size, count or type tag travels with it.
/// </summary>
public class SWIGTYPE_p_rtc__scoped_refptrT_webrtc__AudioProcessorInterface_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// Accepts any IntPtr, zero included, and records this instance as the object to keep alive
  /// during native calls.
  /// </summary>
  internal SWIGTYPE_p_rtc__scoped_refptrT_webrtc__AudioProcessorInterface_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__scoped_refptrT_webrtc__AudioProcessorInterface_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__AudioProcessorInterface_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Whatever the native side keeps behind this address, the managed wrapper neither counts nor
/// enumerates it.
/// </summary>
public class SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// The conditional spares callers their own null checks before a native call.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Outside code gets instances only from binding methods, or through a subclass that can hold no
/// address but zero.
/// </summary>
public class SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoCaptureModule_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoCaptureModule_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A subclass built this way has nothing to pass but zero, whatever members it adds.
  /// </summary>
  protected SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoCaptureModule_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoCaptureModule_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The address is opaque here; no field or method reads the native value it points at.
/// </summary>
public class SWIGTYPE_p_rtc__SSLProtocolVersion {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__SSLProtocolVersion(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__SSLProtocolVersion() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// The returned pair carries this instance as Wrapper when it came from the internal constructor,
  /// and null when it came from the protected one.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__SSLProtocolVersion obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// No member here starts, stops or touches anything native; the class only carries the address.
/// </summary>
public class SWIGTYPE_p_rtc__Thread {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__Thread(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Subclasses that call this cannot later supply an address, since the field stays private to
  /// this class.
  /// </summary>
  protected SWIGTYPE_p_rtc__Thread() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__Thread obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Kept apart from the scoped_refptrT classes by type, so an address wrapped as one cannot be
/// passed where the other is declared.
/// </summary>
public class SWIGTYPE_p_RtpSenderInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_RtpSenderInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_RtpSenderInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Each call reads the field, which still holds its constructor value.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_RtpSenderInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Long type name aside, it works exactly like the shorter handles: one private HandleRef, two
/// constructors and getCPtr.
/// </summary>
public class SWIGTYPE_p_sigslot__signal2T_cricket__VideoCapturer_p_cricket__CaptureState_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_sigslot__signal2T_cricket__VideoCapturer_p_cricket__CaptureState_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_sigslot__signal2T_cricket__VideoCapturer_p_cricket__CaptureState_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Given null, builds a fresh zero pair rather than reusing a shared one; both behave the same in
  /// a native call.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_sigslot__signal2T_cricket__VideoCapturer_p_cricket__CaptureState_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Carries an address only; whatever data sits behind it stays in native memory.
/// </summary>
public class SWIGTYPE_p_StatsReports {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_StatsReports(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_StatsReports() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_StatsReports obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Null gives a zero pointer, not an empty string. An empty text value still needs a real native
/// string behind the handle.
/// </summary>
public class SWIGTYPE_p_std__string {
  /// <summary>
  /// Its address stays fixed, so the native text behind it can change only through native code,
  /// never through this wrapper.
  /// </summary>
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__string(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__string() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Converts nothing and copies no characters; only the address and wrapper reference are
  /// returned.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__string obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// A null wrapper gives a zero pointer, not an empty vector. When no entries are meant, pass a
/// handle to an actual empty vector.
/// </summary>
public class SWIGTYPE_p_std__vectorT_cricket__Candidate_t {
  /// <summary>
  /// Has no indexer, count or enumerator, so entries behind the address can be reached only through
  /// native calls.
  /// </summary>
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_cricket__Candidate_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_cricket__Candidate_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Null gives Handle zero; a wrapper with a non-zero address returns that address as is.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_cricket__Candidate_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// No element data crosses into managed code through this class; it only carries the address.
/// </summary>
public class SWIGTYPE_p_std__vectorT_cricket__VideoFormat_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_cricket__VideoFormat_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A subclass built this way always passes zero to native code.
  /// </summary>
  protected SWIGTYPE_p_std__vectorT_cricket__VideoFormat_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_cricket__VideoFormat_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// As with the other vector handles, null maps to a zero pointer rather than an empty certificate
/// list.
/// </summary>
public class SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_rtc__RTCCertificate_t_t {
  /// <summary>
  /// As with every handle here, the class holds no elements and no count, just the address.
  /// </summary>
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_rtc__RTCCertificate_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_rtc__RTCCertificate_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Non-null arguments return the stored pair, so the callee receives exactly the address given at
  /// construction.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_rtc__RTCCertificate_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// A distinct type from the RtpSenderInterface vector handle next to it, so the compiler keeps the
/// two from being swapped in a call.
/// </summary>
public class SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpReceiverInterface_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpReceiverInterface_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// The subclass path ends with Handle zero and no way to change it.
  /// </summary>
  protected SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpReceiverInterface_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpReceiverInterface_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Paired by type with its receiver counterpart above; neither converts to the other.
/// </summary>
public class SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpSenderInterface_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpSenderInterface_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpSenderInterface_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Reference check against null only; an instance with a zero address takes the other branch.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpSenderInterface_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Like the other vector handles, this gives managed code no view of the elements.
/// </summary>
public class SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_webrtc__AudioTrackInterface_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_webrtc__AudioTrackInterface_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Zero address and null wrapper, usable only where native code accepts zero.
  /// </summary>
  protected SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_webrtc__AudioTrackInterface_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_webrtc__AudioTrackInterface_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Holds one address; nothing here allocates, frees or walks native memory.
/// </summary>
public class SWIGTYPE_p_std__vectorT_webrtc__MediaStreamInterface_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_webrtc__MediaStreamInterface_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_webrtc__MediaStreamInterface_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// HandleRef keeps the wrapper itself alive during the call; the elements behind the address are
  /// not covered by that.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_webrtc__MediaStreamInterface_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Accepts any address the binding code assigns to it, with no check on what lies behind it.
/// </summary>
public class SWIGTYPE_p_void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_void(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_void() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// No member reads or builds the native value; the class only carries its address under a type of
/// its own.
/// </summary>
public class SWIGTYPE_p_webrtc__MediaConstraintsInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_webrtc__MediaConstraintsInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_webrtc__MediaConstraintsInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Null passes zero to the callee; any other instance passes its stored address.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_webrtc__MediaConstraintsInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// An instance refers to one native address for its whole lifetime; nothing here copies the object
/// behind it into managed memory.
/// </summary>
public class SWIGTYPE_p_webrtc__VideoFrame {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_webrtc__VideoFrame(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_webrtc__VideoFrame() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// For a non-null wrapper this returns the pair set in its constructor, with Wrapper set to the
  /// wrapper when the address came from the internal constructor.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_webrtc__VideoFrame obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
