/*
 * Holds the local capture settings. The protected copy constructor copies every property one by
 * one, and DeepClone is built on it. All properties are value types, enums or strings, which are
 * immutable, so the clone shares nothing that could change.
 */
using System.Text;

namespace Braterel.Media
{
	/// <summary>
	/// What local media to capture. Sizes and frame rates of -1 are unset; a null VideoDeviceName
	/// leaves the choice of device to the native side. ToString shows sizes and frame rates as
	/// min/ideal/max.
	/// </summary>
	public class MediaConfig
	{
		public bool Audio { get; set; } = true;
		public bool Video { get; set; } = true;
		public string VideoDeviceName { get; set; }

		public int MinWidth { get; set; } = -1;
		public int MinHeight { get; set; } = -1;
		public int MaxWidth { get; set; } = -1;
		public int MaxHeight { get; set; } = -1;
		public int IdealWidth { get; set; } = -1;
		public int IdealHeight { get; set; } = -1;

		public int MinFrameRate { get; set; } = -1;
		public int MaxFrameRate { get; set; } = -1;
		public int IdealFrameRate { get; set; } = -1;

		public FramePixelFormat Format { get; set; } = FramePixelFormat.Abgr;

		public MediaConfig()
		{
		}

		/// <summary>
		/// This copies all 13 properties. A property added to the class must be copied here too, or
		/// clones will silently drop it.
		/// </summary>
		protected MediaConfig(MediaConfig other)
		{
			this.Audio = other.Audio;
			this.Video = other.Video;
			this.VideoDeviceName = other.VideoDeviceName;
			this.MinWidth = other.MinWidth;
			this.MinHeight = other.MinHeight;
			this.MaxWidth = other.MaxWidth;
			this.MaxHeight = other.MaxHeight;
			this.IdealWidth = other.IdealWidth;
			this.IdealHeight = other.IdealHeight;
			this.MinFrameRate = other.MinFrameRate;
			this.MaxFrameRate = other.MaxFrameRate;
			this.IdealFrameRate = other.IdealFrameRate;
			this.Format = other.Format;
		}

		/// <summary>
		/// DeepClone is virtual, so a derived config can return its own type through the protected
		/// copy constructor.
		/// </summary>
		public virtual MediaConfig DeepClone()
		{
			return new MediaConfig(this);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Audio:").Append(Audio);
			sb.Append(", Video:").Append(Video);
			sb.Append(", VideoDeviceName:").Append(VideoDeviceName);
			// Each value is printed as min/ideal/max, not in the order the fields are declared.
			// For example, MinWidth 640, IdealWidth 1280 and MaxWidth -1 give "Width:640/1280/-1".
			// A null VideoDeviceName appends nothing.
			sb.Append(", Width:").Append(MinWidth).Append('/').Append(IdealWidth).Append('/').Append(MaxWidth);
			sb.Append(", Height:").Append(MinHeight).Append('/').Append(IdealHeight).Append('/').Append(MaxHeight);
			sb.Append(", FrameRate:").Append(MinFrameRate).Append('/').Append(IdealFrameRate).Append('/').Append(MaxFrameRate);
			sb.Append(", Format:").Append(Format);
			return sb.ToString();
		}
	}
}
