/*
 * Builds a native list of ICE servers. Each Add hands one server to native code, and Count reads
 * the native size. The wrapper owns the list it allocates and deletes it on Dispose or
 * finalization.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native list of ICE servers that a peer connection is configured with.
/// </summary>
public class IceServers : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IceServers(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IceServers obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IceServers() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_IceServers(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public IceServers() : this(WebRtcSwigPINVOKE.new_IceServers(), true) {
  }

  public void Add(PeerConnectionInterface.IceServer server) {
    WebRtcSwigPINVOKE.IceServers_Add(swigCPtr, PeerConnectionInterface.IceServer.getCPtr(server));
    // An error the native side recorded during Add is rethrown here as a managed exception.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public int Count {
    get {
      // Read from native code on each access, not cached.
      return WebRtcSwigPINVOKE.IceServers_size(swigCPtr);
    }
  }

}

}
