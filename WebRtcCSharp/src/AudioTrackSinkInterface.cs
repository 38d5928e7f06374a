namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Receives raw audio of a track. RTCAudioCallback is the subclass that managed code overrides.
/// </summary>
public class AudioTrackSinkInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal AudioTrackSinkInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AudioTrackSinkInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// audio_data points at number_of_frames frames of number_of_channels samples, each
  /// bits_per_sample wide. It is valid only during the call.
  /// </summary>
  public virtual void OnData(SWIGTYPE_p_void audio_data, int bits_per_sample, int sample_rate, uint number_of_channels, uint number_of_frames) {
    WebRtcSwigPINVOKE.AudioTrackSinkInterface_OnData(swigCPtr, SWIGTYPE_p_void.getCPtr(audio_data), bits_per_sample, sample_rate, number_of_channels, number_of_frames);
  }

}

}
