namespace Braterel.Media
{
	/// <summary>
	/// Kinds of call events.
	/// </summary>
	public enum CallEventType
	{
		AudioFramesUpdate
	}
}
