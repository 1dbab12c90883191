using System.Drawing;
using Native;

namespace bc
{
    /// <summary>
    /// One photo to upload: the name it gets, the file, the outcome the upload reports (Status,
    /// empty until tried) and a thumbnail for the result list. The upload keeps its own copy of
    /// the thumbnail, so the caller's holder may be disposed.
    /// </summary>
    internal class PhotoUpload_t
    {
        public PhotoUpload_t( string aName, string aFilePath, string aStatus, ImageHolder aThumbnail )
        {
            mName = aName ?? string.Empty;
            mFilePath = aFilePath ?? string.Empty;
            mStatus = aStatus ?? string.Empty;
            if ( aThumbnail != null && aThumbnail.Get() != null )
            {
                mThumbnail = new Bitmap( aThumbnail.Get() );
            }
        }

        public string Name
        {
            get { return mName; }
        }

        public string FilePath
        {
            get { return mFilePath; }
        }

        public string Status
        {
            get { return mStatus; }
            set { mStatus = value ?? string.Empty; }
        }

        /// <summary>
        /// Null when no thumbnail could be made.
        /// </summary>
        public Image Thumbnail
        {
            get { return mThumbnail; }
        }

        private readonly string mName;
        private readonly string mFilePath;
        private string mStatus;
        private readonly Image mThumbnail;
    }
}
