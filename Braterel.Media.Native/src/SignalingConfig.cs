namespace Braterel.Net
{
	/// <summary>
	/// How a network finds other networks: its signaling transport. Networks with the same
	/// transport reach each other by address.
	/// </summary>
	public class SignalingConfig
	{
		private InProcessSignaling mTransport;
		public InProcessSignaling Transport { get { return mTransport; } }

		public SignalingConfig(InProcessSignaling transport)
		{
			mTransport = transport;
		}
	}
}
