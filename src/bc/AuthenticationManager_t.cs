using bc;
using System;
using System.Collections.Generic;
using Native;

namespace bc
{
	partial class AuthenticationManager_t : Singleton_t<AuthenticationManager_t>, IDisposable
	{
		public delegate void LoginEventHandler_t();
		public delegate void LoginStateChangedEventHandler_t(string aUser);

		public event LoginEventHandler_t UserLoggedOut;
		public event LoginStateChangedEventHandler_t UserLoggedIn;

		/// <summary>
		/// Keyed by URL; each add or remove rewrites the whole dictionary to storage, so memory and
		/// file stay in step.
		/// </summary>
		private Dictionary<string, Credentials_t> mCredentialsDictionary;

		// A managed shim around the unmanged LoginManagerClient. 
		readonly LoginManagerClient mLoginManagerClient;


		/// <summary>
		/// A URL with no stored entry gives false, since GetAuthentication returns null for it.
		/// </summary>
		public bool HasCredentials(string aUrl)
		{
			return (GetAuthentication(aUrl) != null);
		}


		// Wrapper around the LoginManagerClient LogIn method. 
		public void LogIn()
		{
			mLoginManagerClient.LogIn();
		}


		// Wrapper around the LoginManagerClient HasLoggedInUser method. 
		public bool HasLoggedInUser()
		{
			return mLoginManagerClient.HasLoggedInUser();
		}


		// Wrapper around the LoginManagerClient LogOut method. 
		public void LogOut()
		{
			mLoginManagerClient.LogOut();
		}


		// Removes any record of username and password for a given URL. 
		public void RemoveAuthentication(string aUrl)
		{
			// Removing an absent URL leaves the dictionary unchanged but the file is still
			// rewritten.
			mCredentialsDictionary.Remove(aUrl);
			WriteAuthenticationToFile( mCredentialsDictionary );
		}


		// Records the username and password for a given URL and stores it.
		public void AddAuthentication(string aUrl,
									  string aUsername,
									  string aPassword,
									  string aUsernameToken,
									  string aPasswordToken,
									  string aDisplayName)
		{
			Credentials_t credentials = new Credentials_t(aUsername, aPassword, aUsernameToken, aPasswordToken, aDisplayName);
			// An existing entry for the same URL is replaced, not duplicated.
			mCredentialsDictionary[aUrl] = credentials;
			WriteAuthenticationToFile( mCredentialsDictionary );
		}


		// Gets the username and password for a given URL. 
		public Credentials_t GetAuthentication(string aUrl)
		{
			Credentials_t credentials = null;

			credentials = null;
			// ContainsKey guards the indexer, which would throw on a missing key; callers get null
			// instead.
			if (mCredentialsDictionary.ContainsKey(aUrl))
			{
				credentials = mCredentialsDictionary[aUrl];
			}

			return credentials;
		}


		// Raised when a successful logout occurs. 
		private void HandleDidLogout()
		{
			// Nothing is raised when no handler is subscribed.
			if (UserLoggedOut != null)
			{
				UserLoggedOut();
			}
		}


		/// <summary>
		/// The login client is disposed only on an explicit Dispose call, not from a finalizer
		/// path.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				((IDisposable)mLoginManagerClient).Dispose();
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
