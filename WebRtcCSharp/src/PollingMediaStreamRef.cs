/*
 * Holds a native PollingMediaStream and follows the same ownership pattern as PeerConnectionRef:
 * Dispose deletes the native holder only when this wrapper owns it. The stream's query and image
 * methods are repeated here as holder entries, so callers can use the holder directly without
 * calling get first. Views obtained through get, __deref__ or release do not own the stream, while
 * GetInternal returns an owning MediaStreamRef.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class PollingMediaStreamRef : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native holder. The flag is cleared before the delete, so the
  /// delete happens only once.
  /// </summary>
  protected bool swigCMemOwn;

  internal PollingMediaStreamRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingMediaStreamRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PollingMediaStreamRef() {
    Dispose();
  }

  /// <summary>
  /// Zeroes the handle even for a non-owning wrapper, so later calls pass a null holder to native
  /// code.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PollingMediaStreamRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public PollingMediaStreamRef() : this(WebRtcSwigPINVOKE.new_PollingMediaStreamRef__SWIG_0(), true) {
  }

  public PollingMediaStreamRef(PollingMediaStream p) : this(WebRtcSwigPINVOKE.new_PollingMediaStreamRef__SWIG_1(PollingMediaStream.getCPtr(p)), true) {
  }

  /// <summary>
  /// Copies from another holder. A recorded native error is thrown after this wrapper already owns
  /// the new native holder.
  /// </summary>
  public PollingMediaStreamRef(PollingMediaStreamRef r) : this(WebRtcSwigPINVOKE.new_PollingMediaStreamRef__SWIG_2(PollingMediaStreamRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns null when the native call gives zero. Otherwise it returns a view whose disposal
  /// leaves the stream alive.
  /// </summary>
  public PollingMediaStream get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingMediaStreamRef_get(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PollingMediaStream(cPtr, false);
  }

  public PollingMediaStream __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingMediaStreamRef___deref__(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PollingMediaStream(cPtr, false);
  }

  public PollingMediaStream release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingMediaStreamRef_release(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PollingMediaStream(cPtr, false);
  }

  public void swap(SWIGTYPE_p_p_PollingMediaStream pp) {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_PollingMediaStream.getCPtr(pp));
  }

  public void swap(PollingMediaStreamRef r) {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_swap__SWIG_1(swigCPtr, PollingMediaStreamRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public MediaStreamRef GetInternal() {
    return new MediaStreamRef(WebRtcSwigPINVOKE.PollingMediaStreamRef_GetInternal(swigCPtr), true);
  }

  public bool HasVideoTrack() {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_HasVideoTrack(swigCPtr);
  }

  public bool HasAudioTrack() {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_HasAudioTrack(swigCPtr);
  }

  public uint CalculateByteSize(VideoType type) {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_CalculateByteSize(swigCPtr, (int)type);
  }

  /// <summary>
  /// Follows the same rule as the stream's GetImageData: the array is pinned only during the call,
  /// bufferByteLength must not exceed the array length, and a null or empty array is sent as a zero
  /// pointer.
  /// </summary>
  public unsafe uint GetImageData(VideoType type, byte[] ptrToBuffer, uint bufferByteLength) {
    fixed (byte* swig_ptrTo_ptrToBuffer = ptrToBuffer) {
      return WebRtcSwigPINVOKE.PollingMediaStreamRef_GetImageData(swigCPtr, (int)type, (IntPtr)swig_ptrTo_ptrToBuffer, bufferByteLength);
    }
  }

  public bool HasFrame() {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_HasFrame(swigCPtr);
  }

  public void FreeCurrentImage() {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_FreeCurrentImage(swigCPtr);
  }

  public int GetWidth() {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_GetWidth(swigCPtr);
  }

  public int GetHeight() {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_GetHeight(swigCPtr);
  }

  public int GetRotation() {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_GetRotation(swigCPtr);
  }

  public void SetVolume(double volume) {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_SetVolume(swigCPtr, volume);
  }

  /// <summary>
  /// AddRef and Release return the native integer unchanged and leave this wrapper's ownership flag
  /// and handle as they are.
  /// </summary>
  public int AddRef() {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_AddRef(swigCPtr);
  }

  public int Release() {
    return WebRtcSwigPINVOKE.PollingMediaStreamRef_Release(swigCPtr);
  }

}

}
