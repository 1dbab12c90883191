using System.Drawing;
using Native;

namespace bc
{
    /// <summary>
    /// An album of the photo sharing service the photos can go to: its id, title, summary and,
    /// when the service has one, a cover image. The album keeps its own copy of the cover, so the
    /// caller's holder may be disposed.
    /// </summary>
    internal class PhotoAlbum_t
    {
        public PhotoAlbum_t( string aId, string aTitle, string aSummary )
        {
            mId = aId ?? string.Empty;
            mTitle = aTitle ?? string.Empty;
            mSummary = aSummary ?? string.Empty;
        }

        public PhotoAlbum_t( string aId, string aTitle, string aSummary, ImageHolder aCover )
            : this( aId, aTitle, aSummary )
        {
            if ( aCover != null && aCover.Get() != null )
            {
                mCover = new Bitmap( aCover.Get() );
            }
        }

        public string Id
        {
            get { return mId; }
        }

        public string Title
        {
            get { return mTitle; }
        }

        public string Summary
        {
            get { return mSummary; }
        }

        /// <summary>
        /// Null when the album has no cover.
        /// </summary>
        public Image Cover
        {
            get { return mCover; }
        }

        private readonly string mId;
        private readonly string mTitle;
        private readonly string mSummary;
        private readonly Image mCover;
    }
}
