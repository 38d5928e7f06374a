/*
 * Wraps a native polling media stream that reports whether tracks or a frame are present and can
 * copy the current image into a caller's byte array. It derives from RefCountInterface: the base
 * gets the pointer produced by the native upcast, while this class keeps the original pointer for
 * its own calls.
 */
namespace WebRtcCSharp {
using System;
using System.Runtime.InteropServices;

public class PollingMediaStream : RefCountInterface {
  private HandleRef swigCPtr;

  internal PollingMediaStream(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.PollingMediaStream_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingMediaStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PollingMediaStream() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is inherited from the base. Clearing it before base.Dispose runs means the
        // base no longer sees ownership of the object just deleted.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PollingMediaStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Returns an owning MediaStreamRef, so disposing it deletes that holder and not this stream.
  /// </summary>
  public MediaStreamRef GetInternal() {
    return new MediaStreamRef(WebRtcSwigPINVOKE.PollingMediaStream_GetInternal(swigCPtr), true);
  }

  public bool HasVideoTrack() {
    return WebRtcSwigPINVOKE.PollingMediaStream_HasVideoTrack(swigCPtr);
  }

  public bool HasAudioTrack() {
    return WebRtcSwigPINVOKE.PollingMediaStream_HasAudioTrack(swigCPtr);
  }

  public uint CalculateByteSize(VideoType type) {
    return WebRtcSwigPINVOKE.PollingMediaStream_CalculateByteSize(swigCPtr, (int)type);
  }

  /// <summary>
  /// The array is pinned only for the call, and native code sees just the pointer and
  /// bufferByteLength. bufferByteLength must therefore not exceed ptrToBuffer.Length, and a null or
  /// empty array arrives as a zero pointer.
  /// </summary>
  public unsafe uint GetImageData(VideoType type, byte[] ptrToBuffer, uint bufferByteLength) {
    fixed (byte* swig_ptrTo_ptrToBuffer = ptrToBuffer) {
      return WebRtcSwigPINVOKE.PollingMediaStream_GetImageData(swigCPtr, (int)type, (IntPtr)swig_ptrTo_ptrToBuffer, bufferByteLength);
    }
  }

  public bool HasFrame() {
    return WebRtcSwigPINVOKE.PollingMediaStream_HasFrame(swigCPtr);
  }

  public void FreeCurrentImage() {
    WebRtcSwigPINVOKE.PollingMediaStream_FreeCurrentImage(swigCPtr);
  }

  public int GetWidth() {
    return WebRtcSwigPINVOKE.PollingMediaStream_GetWidth(swigCPtr);
  }

  public int GetHeight() {
    return WebRtcSwigPINVOKE.PollingMediaStream_GetHeight(swigCPtr);
  }

  public int GetRotation() {
    return WebRtcSwigPINVOKE.PollingMediaStream_GetRotation(swigCPtr);
  }

  public void SetVolume(double volume) {
    WebRtcSwigPINVOKE.PollingMediaStream_SetVolume(swigCPtr, volume);
  }

}

}
