namespace bc
{
	/// <summary>
	/// What the authentication manager keeps for one address: the user's name and password,
	/// the tokens the service gave for them, and the name it shows for the user.
	/// </summary>
	internal class Credentials_t
	{
		public Credentials_t( string aUsername, string aPassword, string aUsernameToken, string aPasswordToken, string aDisplayName )
		{
			mUsername = aUsername;
			mPassword = aPassword;
			mUsernameToken = aUsernameToken;
			mPasswordToken = aPasswordToken;
			mDisplayName = aDisplayName;
		}

		public string Username
		{
			get { return mUsername; }
		}

		public string Password
		{
			get { return mPassword; }
		}

		public string UsernameToken
		{
			get { return mUsernameToken; }
		}

		public string PasswordToken
		{
			get { return mPasswordToken; }
		}

		public string DisplayName
		{
			get { return mDisplayName; }
		}

		private readonly string mUsername;
		private readonly string mPassword;
		private readonly string mUsernameToken;
		private readonly string mPasswordToken;
		private readonly string mDisplayName;
	}
}
