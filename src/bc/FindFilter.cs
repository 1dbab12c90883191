/*
 * A search filter that only records which search type it is for; the featured-adventure filter
 * carries no criteria beyond the adventure type.
 */
namespace bc
{
    class FindFilter_t
    {
        private SearchType_t mSearchType;
        public FindFilter_t(SearchType_t aSearchType)
        {
            mSearchType = aSearchType;
        }

        public SearchType_t SearchType
        {
            get { return mSearchType; }
        }
    }

    class FeaturedAdventureFindFilter_t
        : FindFilter_t
    {
        public FeaturedAdventureFindFilter_t()
            : base(SearchType_t.eAdventure)
        {
        }
    }
}
