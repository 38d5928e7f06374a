/*
 * Collects settings for a new data channel in a native object that this wrapper allocates and
 * owns. Both settings are write-only and go straight to native memory, so nothing is cached on the
 * managed side.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Settings of a new data channel. The defaults give an ordered channel that retransmits until delivery.
/// </summary>
public class DataChannelInit : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataChannelInit(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataChannelInit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataChannelInit() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_DataChannelInit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Owned, so Dispose or the finalizer deletes the native settings.
  /// </summary>
  public DataChannelInit() : this(WebRtcSwigPINVOKE.new_DataChannelInit(), true) {
  }

  public bool ordered {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_ordered_set(swigCPtr, value);
    }
  }

  /// <summary>
  /// No range check is made here, and the int goes to native code as given.
  /// </summary>
  public int maxRetransmits {
    set {
      WebRtcSwigPINVOKE.DataChannelInit_maxRetransmits_set(swigCPtr, value);
    }
  }

}

}
