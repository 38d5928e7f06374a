namespace WebRtcCSharp {

/// <summary>
/// Pixel layouts a frame can be copied in. Each is 4 bytes a pixel, named in libyuv's order, so the
/// bytes in memory run the other way: kABGR is R,G,B,A, kARGB is B,G,R,A and kRGBA is A,B,G,R.
/// </summary>
public enum VideoType {
  kABGR,
  kARGB,
  kRGBA
}

}
