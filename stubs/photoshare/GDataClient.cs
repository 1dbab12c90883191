// Stand-in for the Google GData .NET client library (namespace Google.GData.Client), which no
// package registry here serves. It keeps what the program hands it (queries, proxy, credentials)
// and reaches no web service: every request fails with GDataRequestException, so a login to the
// photo sharing service is refused and no album or upload is ever reported.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Google.GData.Client
{
    /// <summary>
    /// The failure of a request to the service; the stand-in raises it for every request.
    /// </summary>
    internal class GDataRequestException : Exception
    {
        public GDataRequestException(string aMessage)
            : base(aMessage)
        {
        }
    }

    /// <summary>
    /// The service refused the user's credentials.
    /// </summary>
    internal class AuthenticationException : GDataRequestException
    {
        public AuthenticationException(string aMessage)
            : base(aMessage)
        {
        }
    }

    /// <summary>
    /// The user name and password given to a service.
    /// </summary>
    internal class GDataCredentials
    {
        public GDataCredentials(string aUsername, string aPassword)
        {
            Username = aUsername;
            Password = aPassword;
        }

        public string Username { get; }

        public string Password { get; }
    }

    internal interface IGDataRequestFactory
    {
    }

    /// <summary>
    /// Makes the service's requests; it keeps the proxy they would go through.
    /// </summary>
    internal class GDataRequestFactory : IGDataRequestFactory
    {
        public GDataRequestFactory(string aApplicationName)
        {
            ApplicationName = aApplicationName;
        }

        public string ApplicationName { get; }

        public IWebProxy Proxy { get; set; }
    }

    /// <summary>
    /// A query for a feed at a URI.
    /// </summary>
    internal class FeedQuery
    {
        public FeedQuery(string aBaseUri)
        {
            Uri = new Uri(aBaseUri);
        }

        public Uri Uri { get; }

        public int NumberToRetrieve { get; set; }
    }

    /// <summary>
    /// A text element of an entry (title, summary).
    /// </summary>
    internal class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// One entry of a feed.
    /// </summary>
    internal class AtomEntry
    {
        public AtomTextConstruct Title { get; } = new AtomTextConstruct();

        public AtomTextConstruct Summary { get; } = new AtomTextConstruct();

        public string Id { get; set; }

        /// <summary>
        /// Writes the entry back to the service, which the stand-in cannot reach.
        /// </summary>
        public virtual AtomEntry Update()
        {
            throw new GDataRequestException("The photo sharing service is not available.");
        }
    }

    /// <summary>
    /// The entries of a feed.
    /// </summary>
    internal class AtomEntryCollection : List<AtomEntry>
    {
    }
}
