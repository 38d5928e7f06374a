/*
 * Echo-cancellation settings plus a raw audio access switch for native media. Each flag left null
 * is not passed to the native AudioOptions, so the native default applies.
 */
using System.Text;

namespace Braterel.Media.Native
{
  public class NativeAudioOptions
	{
		public bool? echo_cancellation { get; set; }
		public bool? extended_filter_aec { get; set; }
		public bool? delay_agnostic_aec { get; set; }
    /// <summary>
    /// raw audio access - default false
    /// </summary>
		public bool rawAudioAccess = false;

		public NativeAudioOptions() { }

		/// <summary>
		/// Every field is a value type, so this copy is fully independent of the source.
		/// </summary>
		protected NativeAudioOptions(NativeAudioOptions other)
		{
			this.echo_cancellation = other.echo_cancellation;
			this.extended_filter_aec = other.extended_filter_aec;
			this.delay_agnostic_aec = other.delay_agnostic_aec;
			this.rawAudioAccess = other.rawAudioAccess;
		}

		public NativeAudioOptions DeepClone()
		{
			return new NativeAudioOptions(this);
		}

		/// <summary>
		/// A null flag prints nothing, for example "{echo_cancellation:True, extended_filter_aec:,
		/// delay_agnostic_aec:, rawAudioAccess:False}".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("echo_cancellation:");
			sb.Append(echo_cancellation);
			sb.Append(", extended_filter_aec:");
			sb.Append(extended_filter_aec);
			sb.Append(", delay_agnostic_aec:");
			sb.Append(delay_agnostic_aec);
			sb.Append(", rawAudioAccess:");
			sb.Append(rawAudioAccess);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
