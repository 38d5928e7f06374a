/*
 * MediaConfig extended with NativeAudioOptions. The network reads rawAudioAccess when creating
 * peers and the echo settings when creating local streams.
 */
using Braterel.Media;

namespace Braterel.Media.Native
{
  public class NativeMediaConfig : MediaConfig
  {
		public NativeAudioOptions AudioOptions
		{
			get { return mOptions; }
			set { mOptions = value; }
		}
		

		private NativeAudioOptions mOptions = new NativeAudioOptions();
		

		public NativeMediaConfig() : base()
		{
		}
		/// <summary>
		/// Clones the options as well, so changing the copy's AudioOptions leaves the source
		/// untouched.
		/// </summary>
		protected NativeMediaConfig(NativeMediaConfig config) : base(config)
		{
			this.mOptions = config.mOptions.DeepClone();
		}

		public override MediaConfig DeepClone()
		{
			return new NativeMediaConfig(this);
		}
		public override string ToString()
		{
			string baseString = base.ToString();
			return "{" + baseString + ", NativeAudioOptions:" + mOptions.ToString() + "}";
		}
	}
}
