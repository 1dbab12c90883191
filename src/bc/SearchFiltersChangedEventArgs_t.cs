using System;

namespace bc
{
    /// <summary>
    /// Carries the filter of a detailed search that the user asked for.
    /// </summary>
    internal class SearchFiltersChangedEventArgs_t : EventArgs
    {
        public SearchFiltersChangedEventArgs_t( FindFilter_t aFilter )
        {
            mFilter = aFilter;
        }

        public FindFilter_t Filter
        {
            get { return mFilter; }
        }

        private readonly FindFilter_t mFilter;
    }
}
