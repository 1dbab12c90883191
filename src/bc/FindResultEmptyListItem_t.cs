using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The entry a result list shows when a search found nothing: "No results found for" and the
    /// searched text. It cannot be selected. In the top results (aInTopResults) the entry sits
    /// under its search type's header and is indented like the results would be.
    /// </summary>
    internal class FindResultEmptyListItem_t : ControlListTable_t
    {
        public FindResultEmptyListItem_t( string aSearchText, SearchType_t aSearchType, bool aInTopResults )
        {
            mSearchType = aSearchType;
            IsSelectable = false;

            Label lText = new Label();
            lText.AutoSize = true;
            lText.ForeColor = SystemColors.GrayText;
            lText.Margin = new Padding( aInTopResults ? 20 : 3, 6, 3, 6 );
            lText.Text = string.Format( Module1.GetResManager2().GetString( "No results found for \"{0}\"" ), aSearchText ?? string.Empty );
            Controls.Add( lText, 0, 0 );
        }

        public SearchType_t SearchType
        {
            get { return mSearchType; }
        }

        private readonly SearchType_t mSearchType;
    }
}
