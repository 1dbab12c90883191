using System;

namespace bc
{
    /// <summary>
    /// Carries the text typed in the find box.
    /// </summary>
    internal class SearchTextChangedEventArgs_t : EventArgs
    {
        public SearchTextChangedEventArgs_t( string aSearchText )
        {
            mSearchText = aSearchText;
        }

        public string SearchText
        {
            get { return mSearchText; }
        }

        private readonly string mSearchText;
    }
}
