namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// One video frame as a stream's OnFrame handler receives it. The wrapper a handler gets is valid only during that call: copy what is needed.
/// </summary>
public class RTCVideoFrame : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCVideoFrame(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCVideoFrame obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCVideoFrame() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCVideoFrame(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public int GetWidth() {
    return WebRtcSwigPINVOKE.RTCVideoFrame_GetWidth(swigCPtr);
  }

  public int GetHeight() {
    return WebRtcSwigPINVOKE.RTCVideoFrame_GetHeight(swigCPtr);
  }

  public int GetRotation() {
    return WebRtcSwigPINVOKE.RTCVideoFrame_GetRotation(swigCPtr);
  }

  /// <summary>
  /// Bytes of the frame at 4 bytes a pixel, what GetImageDataABGR writes.
  /// </summary>
  public int GetByteSize32Bit() {
    return WebRtcSwigPINVOKE.RTCVideoFrame_GetByteSize32Bit(swigCPtr);
  }

  public uint CalculateByteSize(VideoType type) {
    return WebRtcSwigPINVOKE.RTCVideoFrame_CalculateByteSize(swigCPtr, (int)type);
  }

  /// <summary>
  /// The array is pinned for the call only. Both copy calls return the bytes written, 0 when
  /// bufferByteLength is too small for the frame.
  /// </summary>
  public unsafe uint GetImageDataABGR(byte[] ptrToBuffer, uint bufferByteLength) {
    fixed (byte* swig_ptrTo_ptrToBuffer = ptrToBuffer) {
      return WebRtcSwigPINVOKE.RTCVideoFrame_GetImageDataABGR(swigCPtr, (IntPtr)swig_ptrTo_ptrToBuffer, bufferByteLength);
    }
  }

  public unsafe uint GetImageData(VideoType type, byte[] ptrToBuffer, uint bufferByteLength) {
    fixed (byte* swig_ptrTo_ptrToBuffer = ptrToBuffer) {
      return WebRtcSwigPINVOKE.RTCVideoFrame_GetImageData(swigCPtr, (IntPtr)swig_ptrTo_ptrToBuffer, (int)type, bufferByteLength);
    }
  }

}

}
