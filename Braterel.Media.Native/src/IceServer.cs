namespace Braterel.Net
{
	/// <summary>
	/// A STUN or TURN server for the peers. Username and Credential stay null when the server
	/// needs none.
	/// </summary>
	public class IceServer
	{
		private string mUrl;
		public string Url { get { return mUrl; } }
		private string mUsername;
		public string Username { get { return mUsername; } }
		private string mCredential;
		public string Credential { get { return mCredential; } }

		public IceServer(string url, string username = null, string credential = null)
		{
			mUrl = url;
			mUsername = username;
			mCredential = credential;
		}
	}
}
