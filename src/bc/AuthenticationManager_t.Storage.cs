using System.Collections.Generic;

namespace bc
{
	partial class AuthenticationManager_t
	{
		/// <summary>
		/// Sign-in to the web services is always refused in this program, so no credentials are
		/// ever stored on disk: the dictionary stays in memory for this run and no credentials
		/// file is written.
		/// </summary>
		private void WriteAuthenticationToFile(Dictionary<string, Credentials_t> aCredentials)
		{
		}
	}
}
