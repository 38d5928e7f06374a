namespace Braterel.Media
{
	/// <summary>
	/// One video frame as bytes: Width x Height pixels of 4 bytes each, and the rotation in degrees
	/// that the frame should be shown with.
	/// </summary>
	public class RawFrame
	{
		private byte[] mBuffer;
		public byte[] Buffer { get { return mBuffer; } }
		private int mWidth;
		public int Width { get { return mWidth; } }
		private int mHeight;
		public int Height { get { return mHeight; } }
		public int Rotation { get; set; }

		public RawFrame(byte[] buffer, int width, int height, int rotation)
		{
			mBuffer = buffer;
			mWidth = width;
			mHeight = height;
			Rotation = rotation;
		}
	}
}
