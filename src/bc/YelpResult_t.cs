using Native;

namespace bc
{
    /// <summary>
    /// A business found through the Yelp search: besides what every find result has, the number
    /// of reviews and the addresses of the rating image and of a photo, which the result panel
    /// loads from the web.
    /// </summary>
    internal class YelpResult_t : FindResult_t
    {
        public YelpResult_t( int aReviewCount, string aRatingImageLink, string aPhotoLink )
        {
            mReviewCount = aReviewCount;
            mRatingImageLink = aRatingImageLink ?? string.Empty;
            mPhotoLink = aPhotoLink ?? string.Empty;
        }

        public int ReviewCount
        {
            get { return mReviewCount; }
        }

        public string RatingImageLink
        {
            get { return mRatingImageLink; }
        }

        public string PhotoLink
        {
            get { return mPhotoLink; }
        }

        private readonly int mReviewCount;
        private readonly string mRatingImageLink;
        private readonly string mPhotoLink;
    }
}
