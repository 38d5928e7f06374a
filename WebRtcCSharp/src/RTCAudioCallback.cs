/*
 * Connects a managed audio sink to the native library. Constructing it registers a callback
 * delegate, and native code then calls OnData through SwigDirectorOnData with each block of audio.
 * CopyBuffer copies native audio data into a byte array supplied by the caller.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RTCAudioCallback : AudioTrackSinkInterface {
  /// <summary>
  /// Handle to this class's own native type. The base class holds a separately upcast pointer to
  /// the same object.
  /// </summary>
  private HandleRef swigCPtr;
  private SwigDelegateRTCAudioCallback_0 swigDelegate0;

  internal RTCAudioCallback(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.RTCAudioCallback_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCAudioCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCAudioCallback() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn belongs to the base class, so clearing it here also changes what
        // base.Dispose sees when it runs afterwards.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCAudioCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public RTCAudioCallback() : this(WebRtcSwigPINVOKE.new_RTCAudioCallback(), true) {
    // Must run after the native object exists, because it registers delegates on swigCPtr.
    SwigDirectorConnect();
  }

  public bool IsValid() {
    bool ret = WebRtcSwigPINVOKE.RTCAudioCallback_IsValid(swigCPtr);
    return ret;
  }

  public unsafe uint CopyBuffer(SWIGTYPE_p_void audio_data, int bits_per_sample, int sample_rate, uint number_of_channels, uint number_of_frames, byte[] ptrToBuffer, uint bufferLength) {
    unsafe {
      // fixed pins ptrToBuffer so the garbage collector cannot move it while native code writes
      // into it. A null or empty array gives a null pointer. bufferLength is passed as given and
      // is not taken from the array length.
      fixed (byte *p_arr = ptrToBuffer) {
        uint ret = WebRtcSwigPINVOKE.RTCAudioCallback_CopyBuffer(swigCPtr, SWIGTYPE_p_void.getCPtr(audio_data), bits_per_sample, sample_rate, number_of_channels, number_of_frames, (IntPtr)p_arr, bufferLength);
        return ret;
      }
    }
  }

  private void SwigDirectorConnect() {
    // The delegate is created only when a subclass overrides OnData; otherwise null is passed and
    // native code gets no managed callback. Keeping it in a field keeps it reachable for as long
    // as this object lives.
    if (SwigDerivedClassHasMethod("OnData", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRTCAudioCallback_0(SwigDirectorOnData);
    WebRtcSwigPINVOKE.RTCAudioCallback_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // True only when the method found is declared by a subclass, meaning it is overridden.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(RTCAudioCallback));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnData(IntPtr audio_data, int bits_per_sample, int sample_rate, uint number_of_channels, uint number_of_frames) {
    OnData((audio_data == IntPtr.Zero) ? null : new SWIGTYPE_p_void(audio_data, false), bits_per_sample, sample_rate, number_of_channels, number_of_frames);
  }

  private static Type[] swigMethodTypes0 = new Type[] { typeof(SWIGTYPE_p_void), typeof(int), typeof(int), typeof(uint), typeof(uint) };
  public delegate void SwigDelegateRTCAudioCallback_0(IntPtr audio_data, int bits_per_sample, int sample_rate, uint number_of_channels, uint number_of_frames);
}

}
