// Stand-in for the account sign-in client (the native LoginManagerClient and the web service it
// talks to), which these sources don't hold. It reaches no service, so no sign-in ever succeeds:
// LogIn leaves the user signed out and HasLoggedInUser stays false.

using System;

namespace Native
{
    /// <summary>
    /// The managed shim around the native sign-in client.
    /// </summary>
    internal sealed class LoginManagerClient : IDisposable
    {
        bool mDisposed;

        /// <summary>
        /// Asks the sign-in service for a login; without a service nobody gets signed in.
        /// </summary>
        public void LogIn()
        {
            if (mDisposed)
            {
                throw new ObjectDisposedException(nameof(LoginManagerClient));
            }
        }

        public bool HasLoggedInUser()
        {
            return false;
        }

        /// <summary>
        /// Signs the user out; nobody is ever signed in here, so there is nothing to end.
        /// </summary>
        public void LogOut()
        {
        }

        public void Dispose()
        {
            mDisposed = true;
        }
    }
}
