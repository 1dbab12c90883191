using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The header of one search type in the top results: the type's title, with that type's
    /// results listed below it as children. While a search runs the title says so; a search that
    /// found nothing for the type leaves an empty-result entry under it.
    /// </summary>
    internal class FindResultHeader_t : ControlListTable_t
    {
        public FindResultHeader_t( SearchType_t aSearchType, string aTitle )
        {
            mSearchType = aSearchType;
            mTitleText = aTitle ?? string.Empty;
            mSearchText = string.Empty;
            IsSelectable = false;

            mTitle = new Label();
            mTitle.AutoSize = true;
            mTitle.Font = new Font( Font, FontStyle.Bold );
            mTitle.Margin = new Padding( 3, 6, 3, 3 );
            mTitle.Text = mTitleText;
            mTitle.Dock = DockStyle.Top;
            Controls.Add( mTitle );
        }

        public SearchType_t SearchType
        {
            get { return mSearchType; }
        }

        /// <summary>
        /// Drops the results of the previous search and shows that a search for aSearchText runs.
        /// </summary>
        public void SearchStarted( string aSearchText )
        {
            mSearchText = aSearchText ?? string.Empty;
            ClearAllChildren();
            mTitle.Text = mTitleText + " - " + Module1.GetResManager2().GetString( "Searching..." );
        }

        public void SearchCompleted()
        {
            mTitle.Text = mTitleText;
            List<ControlListIntf> lResults = new List<ControlListIntf>();
            GetAllSelectable( lResults );
            if ( lResults.Count == 0 )
            {
                AddListItem( new FindResultEmptyListItem_t( mSearchText, mSearchType, true ) );
            }
        }

        private readonly SearchType_t mSearchType;
        private readonly string mTitleText;
        private readonly Label mTitle;
        private string mSearchText;
    }
}
