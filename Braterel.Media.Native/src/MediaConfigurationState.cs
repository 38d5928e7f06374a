namespace Braterel.Media
{
	/// <summary>
	/// Where a network's local media configuration stands.
	/// </summary>
	public enum MediaConfigurationState
	{
		NotConfigured,
		Configuring,
		Successful,
		Failed
	}
}
