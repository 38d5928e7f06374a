namespace WebRtcCSharp {

using System;

/// <summary>
/// The binding's entry points into the native library. The entries themselves are declared in the
/// other part of this class, beside the native library.
/// </summary>
internal static partial class WebRtcSwigPINVOKE {

  /// <summary>
  /// A native error cannot cross the call boundary. The entry that fails stores it here, and the
  /// proxy throws it once the call has returned. Each thread has its own pending exception.
  /// </summary>
  internal class SWIGPendingException {
    [ThreadStatic]
    private static Exception pendingException;

    public static bool Pending {
      get {
        return pendingException != null;
      }
    }

    /// <summary>
    /// A second error before the first is retrieved is dropped: only the first error of a call is
    /// reported.
    /// </summary>
    public static void Set(Exception e) {
      if (pendingException == null)
        pendingException = e;
    }

    public static Exception Retrieve() {
      Exception e = pendingException;
      pendingException = null;
      return e;
    }
  }
}

}
