using System;

namespace bc
{
    /// <summary>
    /// Names the search type that a find toolbar button or a "more results" link acts on.
    /// </summary>
    internal class SearchTypeEventArgs_t : EventArgs
    {
        public SearchTypeEventArgs_t( SearchType_t aSearchType )
        {
            mSearchType = aSearchType;
        }

        public SearchType_t SearchType
        {
            get { return mSearchType; }
        }

        private readonly SearchType_t mSearchType;
    }
}
