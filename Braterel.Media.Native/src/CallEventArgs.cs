using System;

namespace Braterel.Media
{
	/// <summary>
	/// Base of all call events: tells which kind of event it is.
	/// </summary>
	public class CallEventArgs : EventArgs
	{
		private CallEventType mType;
		public CallEventType Type { get { return mType; } }

		public CallEventArgs(CallEventType type)
		{
			mType = type;
		}
	}
}
