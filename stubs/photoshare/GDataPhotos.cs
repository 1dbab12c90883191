// Stand-in for the Google GData .NET client library's photo service (namespaces
// Google.GData.Photos, Google.GData.Extensions, Google.GData.Extensions.MediaRss and
// Google.Picasa), which no package registry here serves. The service keeps the credentials and
// the request factory it is given and reaches no web service: every query and upload fails with
// GDataRequestException, so the login is refused and nothing is listed or uploaded.

using System;
using System.Collections.Generic;
using System.IO;
using Google.GData.Client;
using Google.GData.Extensions.MediaRss;

namespace Google.GData.Extensions
{
    /// <summary>
    /// The media group of an entry: its thumbnails.
    /// </summary>
    internal class MediaGroup
    {
        public List<MediaThumbnail> Thumbnails { get; } = new List<MediaThumbnail>();
    }
}

namespace Google.GData.Extensions.MediaRss
{
    internal class MediaThumbnail
    {
        public string Url { get; set; }
    }
}

namespace Google.GData.Photos
{
    /// <summary>
    /// A photo or album entry.
    /// </summary>
    internal class PicasaEntry : AtomEntry
    {
        public Google.GData.Extensions.MediaGroup Media { get; } = new Google.GData.Extensions.MediaGroup();
    }

    /// <summary>
    /// A feed of photo or album entries.
    /// </summary>
    internal class PicasaFeed
    {
        public AtomEntryCollection Entries { get; } = new AtomEntryCollection();
    }

    /// <summary>
    /// A query for the albums of a user.
    /// </summary>
    internal class AlbumQuery : FeedQuery
    {
        public AlbumQuery(string aBaseUri)
            : base(aBaseUri)
        {
        }
    }

    /// <summary>
    /// Builds the feed URIs of the photo service; the stand-in's base lies under the reserved
    /// .invalid domain, since it reaches no service.
    /// </summary>
    internal static class PicasaQuery
    {
        const string BaseUri = "https://photos.invalid/data/feed/api/user/";

        public static string CreatePicasaUri(string aUser)
        {
            return BaseUri + Uri.EscapeDataString(aUser ?? string.Empty);
        }

        public static string CreatePicasaUri(string aUser, string aAlbumId)
        {
            return CreatePicasaUri(aUser) + "/albumid/" + Uri.EscapeDataString(aAlbumId ?? string.Empty);
        }
    }

    /// <summary>
    /// The photo service. It keeps the credentials and request factory it is given; every request
    /// fails because the stand-in reaches no service.
    /// </summary>
    internal class PicasaService
    {
        public PicasaService(string aApplicationName)
        {
            ApplicationName = aApplicationName;
            RequestFactory = new GDataRequestFactory(aApplicationName);
        }

        public string ApplicationName { get; }

        public IGDataRequestFactory RequestFactory { get; set; }

        public GDataCredentials Credentials { get; private set; }

        public void setUserCredentials(string aUsername, string aPassword)
        {
            Credentials = new GDataCredentials(aUsername, aPassword);
        }

        public PicasaFeed Query(FeedQuery aQuery)
        {
            throw NotAvailable();
        }

        public Stream Query(Uri aUri)
        {
            throw NotAvailable();
        }

        public AtomEntry Insert(Uri aFeedUri, Stream aStream, string aContentType, string aSlug)
        {
            throw NotAvailable();
        }

        static GDataRequestException NotAvailable()
        {
            return new GDataRequestException("The photo sharing service is not available.");
        }
    }
}

namespace Google.Picasa
{
    /// <summary>
    /// An album read from an album entry.
    /// </summary>
    internal class Album
    {
        public AtomEntry AtomEntry { get; set; }

        public string Id => AtomEntry?.Id;

        public string Title => AtomEntry?.Title.Text;

        public string Summary => AtomEntry?.Summary.Text;
    }
}
