namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A media stream whose video frames arrive by callback. Setting OnFrame registers a single InternalSink that forwards native frames to the current handler.
/// </summary>
public class RTCMediaStream : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCMediaStream(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCMediaStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCMediaStream() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCMediaStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Wraps the stream that the holder holds, with a reference of its own.
  /// </summary>
  public RTCMediaStream(MediaStreamRef stream) : this(WebRtcSwigPINVOKE.new_RTCMediaStream(MediaStreamRef.getCPtr(stream)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Keeps the InternalSink, and the delegate it holds, reachable as long as this stream object.
  /// </summary>
  private VideoSinkInterface_VideoFrame mSink;
  private Action<RTCVideoFrame> mOnFrame;

  /// <summary>
  /// The handler is read when each frame arrives, so replacing it, or setting it to null, takes
  /// effect for later frames.
  /// </summary>
  private class InternalSink : VideoSinkInterface_VideoFrame {
    private RTCMediaStream mParent;
    public InternalSink(RTCMediaStream parent) {
      mParent = parent;
    }
    public override void OnFrame(SWIGTYPE_p_webrtc__VideoFrame frame) {
      if (mParent.OnFrame != null)
        mParent.OnFrame(new RTCVideoFrame(SWIGTYPE_p_webrtc__VideoFrame.getCPtr(frame).Handle, false));
    }
  }

  public void AddVideoSink(VideoSinkInterface_VideoFrame_Base sink) {
    WebRtcSwigPINVOKE.RTCMediaStream_AddVideoSink(swigCPtr, VideoSinkInterface_VideoFrame_Base.getCPtr(sink));
  }

  public void RemoveVideoSink(VideoSinkInterface_VideoFrame_Base sink) {
    WebRtcSwigPINVOKE.RTCMediaStream_RemoveVideoSink(swigCPtr, VideoSinkInterface_VideoFrame_Base.getCPtr(sink));
  }

  public Action<RTCVideoFrame> OnFrame {
    private get {
      return mOnFrame;
    }
    set {
      EnsureSinkInit();
      mOnFrame = value;
    }
  }

  /// <summary>
  /// Only the first handler assignment creates and adds the sink, so it is added at most once.
  /// </summary>
  private void EnsureSinkInit() {
    if (mSink == null) {
      mSink = new InternalSink(this);
      AddVideoSink(mSink);
    }
  }

  public bool HasAudioTrack() {
    return WebRtcSwigPINVOKE.RTCMediaStream_HasAudioTrack(swigCPtr);
  }

  public bool HasVideoTrack() {
    return WebRtcSwigPINVOKE.RTCMediaStream_HasVideoTrack(swigCPtr);
  }

  public void SetVolume(double volume) {
    WebRtcSwigPINVOKE.RTCMediaStream_SetVolume(swigCPtr, volume);
  }

  /// <summary>
  /// The native side keeps only the pointer: keep the callback alive until it is unregistered.
  /// </summary>
  public void RegisterAudioCallback(RTCAudioCallback callback) {
    WebRtcSwigPINVOKE.RTCMediaStream_RegisterAudioCallback(swigCPtr, RTCAudioCallback.getCPtr(callback));
  }

  public void UnregisterAudioCallback(RTCAudioCallback callback) {
    WebRtcSwigPINVOKE.RTCMediaStream_UnregisterAudioCallback(swigCPtr, RTCAudioCallback.getCPtr(callback));
  }

}

}
