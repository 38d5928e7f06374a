namespace Braterel.Media
{
	/// <summary>
	/// Pixel layout of a RawFrame, 4 bytes a pixel: Abgr is the native kABGR layout, Rgba the
	/// native kRGBA layout.
	/// </summary>
	public enum FramePixelFormat
	{
		Abgr,
		Rgba
	}
}
