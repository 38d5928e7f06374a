// Stand-in for the native WebRtcCSharp library, which cannot be had here. It replaces the library
// at the binding's entry points (WebRtcSwigPINVOKE) and does its work in process: no network, no
// codecs, no camera. This file holds what every entry uses: native objects, their pointers and
// holders, and the binding's rules for null arguments.
namespace WebRtcCSharp {

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// An object of the stand-in. Its native pointer is a GCHandle to it, made on first use and freed
/// when the object is deleted. A reference-counted object is deleted when its last reference goes.
/// </summary>
internal class NativeObject {
  private IntPtr mPtr;
  private int mRefs;

  internal IntPtr Ptr {
    get {
      lock (WebRtcSwigPINVOKE.Sync) {
        if (mPtr == IntPtr.Zero)
          mPtr = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        return mPtr;
      }
    }
  }

  internal int AddRef() {
    lock (WebRtcSwigPINVOKE.Sync) {
      return ++mRefs;
    }
  }

  internal int Release() {
    lock (WebRtcSwigPINVOKE.Sync) {
      int left = --mRefs;
      if (left <= 0)
        Delete();
      return left;
    }
  }

  /// <summary>
  /// Frees the pointer. Subclasses also let go of what the object holds.
  /// </summary>
  internal virtual void Delete() {
    lock (WebRtcSwigPINVOKE.Sync) {
      if (mPtr != IntPtr.Zero) {
        GCHandle.FromIntPtr(mPtr).Free();
        mPtr = IntPtr.Zero;
      }
    }
  }
}

/// <summary>
/// A reference-counting holder (the native scoped_refptr behind every ...Ref proxy). It holds one
/// reference to its target, or nothing.
/// </summary>
internal class Holder : NativeObject {
  internal NativeObject Target;

  internal Holder(NativeObject target) {
    Target = target;
    if (target != null)
      target.AddRef();
  }

  internal override void Delete() {
    lock (WebRtcSwigPINVOKE.Sync) {
      NativeObject target = Target;
      Target = null;
      if (target != null)
        target.Release();
      base.Delete();
    }
  }
}

/// <summary>
/// A director's delegate as the native side keeps it: like a function pointer, it does not keep the
/// managed object alive. The proxy's own field does that, until the proxy is collected.
/// </summary>
internal struct Weak<T> where T : class {
  private WeakReference<T> mTarget;

  public static implicit operator Weak<T>(T target) {
    return new Weak<T> { mTarget = (target == null) ? null : new WeakReference<T>(target) };
  }

  internal T Target {
    get {
      T target = null;
      if (mTarget != null)
        mTarget.TryGetTarget(out target);
      return target;
    }
  }
}

internal static partial class WebRtcSwigPINVOKE {
  /// <summary>
  /// Guards every object of the stand-in. Callbacks into managed code run under it, on the thread
  /// of the call that caused them, or on the microphone's timer thread.
  /// </summary>
  internal static readonly object Sync = new object();

  internal static T Native<T>(HandleRef h) where T : class {
    return (h.Handle == IntPtr.Zero) ? null : GCHandle.FromIntPtr(h.Handle).Target as T;
  }

  internal static IntPtr PtrOf(NativeObject obj) {
    return (obj == null) ? IntPtr.Zero : obj.Ptr;
  }

  /// <summary>
  /// The binding's rule for a null string or a null reference argument: the entry sets a pending
  /// ArgumentNullException, does nothing else, and the proxy throws it.
  /// </summary>
  internal static bool IsNullArg(object arg, [CallerMemberName] string entry = null) {
    if (arg != null)
      return false;
    SWIGPendingException.Set(new ArgumentNullException(entry, "null argument passed to " + entry));
    return true;
  }

  internal static bool IsNullArg(HandleRef arg, [CallerMemberName] string entry = null) {
    return arg.Handle == IntPtr.Zero && IsNullArg((object)null, entry);
  }

  /// <summary>
  /// Where the native library would act on an empty holder, or on an object that only the native
  /// library itself can make, the stand-in throws instead.
  /// </summary>
  internal static NotSupportedException NotHere([CallerMemberName] string entry = null) {
    return new NotSupportedException(entry + ": the stand-in of the native library has no object to act on");
  }

  /// <summary>
  /// The holder's target as a pointer argument, for the ...Ref entries that forward to it.
  /// </summary>
  internal static HandleRef Held(HandleRef holder, [CallerMemberName] string entry = null) {
    NativeObject target = Native<Holder>(holder).Target;
    if (target == null)
      throw NotHere(entry);
    return new HandleRef(target, target.Ptr);
  }

  internal static T HeldAs<T>(HandleRef holder) where T : class {
    Holder h = Native<Holder>(holder);
    return (h == null) ? null : h.Target as T;
  }

  /// <summary>
  /// For a proxy made from a holder: the proxy wraps what the holder holds, and owns one reference
  /// to it.
  /// </summary>
  internal static IntPtr WrapHeld<T>(HandleRef holder, [CallerMemberName] string entry = null) where T : NativeObject {
    if (IsNullArg(holder, entry))
      return IntPtr.Zero;
    T target = HeldAs<T>(holder);
    if (target == null)
      throw NotHere(entry);
    target.AddRef();
    return target.Ptr;
  }

  internal static IntPtr NewHolder(NativeObject target) {
    return new Holder(target).Ptr;
  }

  /// <summary>
  /// A copy of the holder r: a new holder with its own reference to r's target.
  /// </summary>
  internal static IntPtr CopyHolder(HandleRef r, [CallerMemberName] string entry = null) {
    if (IsNullArg(r, entry))
      return IntPtr.Zero;
    return NewHolder(Native<Holder>(r).Target);
  }

  internal static IntPtr HeldPtr(HandleRef holder) {
    return PtrOf(Native<Holder>(holder).Target);
  }

  /// <summary>
  /// Empties the holder and hands its reference to the caller.
  /// </summary>
  internal static IntPtr ReleaseHeld(HandleRef holder) {
    lock (Sync) {
      Holder h = Native<Holder>(holder);
      NativeObject target = h.Target;
      h.Target = null;
      return PtrOf(target);
    }
  }

  internal static void SwapHeld(HandleRef holder, HandleRef r, [CallerMemberName] string entry = null) {
    if (IsNullArg(r, entry))
      return;
    lock (Sync) {
      Holder a = Native<Holder>(holder);
      Holder b = Native<Holder>(r);
      NativeObject target = a.Target;
      a.Target = b.Target;
      b.Target = target;
    }
  }

  internal static void DeleteObject(HandleRef h) {
    NativeObject obj = Native<NativeObject>(h);
    if (obj != null)
      obj.Delete();
  }

  /// <summary>
  /// Byte offsets of R, G, B and A within one pixel, by VideoType: libyuv names the bytes of a
  /// 32-bit word from the high end, so memory order is the name reversed.
  /// </summary>
  private static readonly int[][] PixelLayouts = {
    new int[] { 0, 1, 2, 3 },  // kABGR: R,G,B,A
    new int[] { 2, 1, 0, 3 },  // kARGB: B,G,R,A
    new int[] { 3, 2, 1, 0 },  // kRGBA: A,B,G,R
  };

  internal static bool IsPixelType(int type) {
    return type >= 0 && type < PixelLayouts.Length;
  }

  /// <summary>
  /// Converts length bytes at src, in the given type, to R,G,B,A order, flipping the rows when
  /// the first row in memory is the bottom one.
  /// </summary>
  internal static byte[] ToRgba(IntPtr src, int width, int height, int type, bool firstRowIsBottom) {
    byte[] input = new byte[width * height * 4];
    Marshal.Copy(src, input, 0, input.Length);
    byte[] rgba = new byte[input.Length];
    int[] layout = PixelLayouts[type];
    int rowBytes = width * 4;
    for (int y = 0; y < height; y++) {
      int from = (firstRowIsBottom ? height - 1 - y : y) * rowBytes;
      for (int x = 0; x < rowBytes; x += 4) {
        for (int c = 0; c < 4; c++)
          rgba[y * rowBytes + x + c] = input[from + x + layout[c]];
      }
    }
    return rgba;
  }

  /// <summary>
  /// Writes R,G,B,A pixels to dst in the given type. Returns the bytes written, 0 when the type is
  /// not a 4-byte type or dstLength is too small.
  /// </summary>
  internal static uint FromRgba(byte[] rgba, int type, IntPtr dst, uint dstLength) {
    if (!IsPixelType(type) || dst == IntPtr.Zero || dstLength < rgba.Length)
      return 0;
    byte[] output = new byte[rgba.Length];
    int[] layout = PixelLayouts[type];
    for (int i = 0; i < rgba.Length; i += 4) {
      for (int c = 0; c < 4; c++)
        output[i + layout[c]] = rgba[i + c];
    }
    Marshal.Copy(output, 0, dst, output.Length);
    return (uint)output.Length;
  }
}

}
