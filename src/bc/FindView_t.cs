using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The find pane: the top results (a few results per search type, under a header per type,
    /// with a toggle button per type) and the detailed results of one type. The find controller
    /// tells it which types are searched, which filter the detailed list shows, and where each new
    /// result goes.
    /// </summary>
    internal class FindView_t : UserControl
    {
        public FindView_t( FindTopResultsPanel_t aTopPanel, FindResultsPanel_t aDetailedPanel )
        {
            mTopPanel = aTopPanel;
            mDetailedPanel = aDetailedPanel;
            mTopPanel.Dock = DockStyle.Fill;
            mDetailedPanel.Dock = DockStyle.Fill;
            Controls.Add( mDetailedPanel );
            Controls.Add( mTopPanel );
            // The close button of either panel's header closes the pane.
            mTopPanel.CloseButton.Click += delegate { Visible = false; };
            mDetailedPanel.CloseButton.Click += delegate { Visible = false; };
        }

        /// <summary>
        /// Checks the type's toggle button in the top results and shows the type's section.
        /// </summary>
        public void AddSearchTypeTop( SearchType_t aSearchType )
        {
            SetSearchTypeChecked( aSearchType, true );
        }

        public void RemoveSearchTypeTop( SearchType_t aSearchType )
        {
            SetSearchTypeChecked( aSearchType, false );
        }

        public void SetSearchFilterDetailed( FindFilter_t aFilter )
        {
            mDetailedPanel.Filter = aFilter;
        }

        public bool ResultsAreVisible()
        {
            return Visible && ( mTopPanel.Visible || mDetailedPanel.Visible );
        }

        /// <summary>
        /// Shows the result at aInsertIndex of aResults in its type's section of the top results,
        /// at the same position (the section's header row comes first).
        /// </summary>
        public void AddResultToTopPanel( FindResults_t aResults, int aInsertIndex )
        {
            ControlListIntf lSection = mTopPanel.ListForSearchType( aResults.SearchType );
            InsertResult( lSection, aResults.Results[ aInsertIndex ], aInsertIndex + 1, mTopPanel.ResultsContextMenu );
        }

        public void AddResultToDetailedPanel( FindResults_t aResults, int aInsertIndex )
        {
            InsertResult( mDetailedPanel.FancyViewPanel, aResults.Results[ aInsertIndex ], aInsertIndex, mDetailedPanel.ResultsContextMenu );
        }

        /// <summary>
        /// A selectable entry that shows the result's name and carries the result in Tag, so
        /// selecting by result finds it (Module1.SelectByTag); the entry's context menu is the
        /// panel's menu of commands on the selected result.
        /// </summary>
        private static void InsertResult( ControlListIntf aList, FindResult_t aResult, int aRow, ContextMenuStrip aMenu )
        {
            Control lListControl = (Control)aList;
            ResultEntry_t lEntry = new ResultEntry_t( aResult, aMenu );
            int lRow = System.Math.Min( System.Math.Max( aRow, 0 ), lListControl.Controls.Count );
            Module1.InsertChildList( aList, lListControl, lEntry, lRow );
        }

        /// <summary>
        /// A result's entry: a press on its name selects it, as a click on the entry does, and a
        /// double click on the name is the entry's double click.
        /// </summary>
        private sealed class ResultEntry_t : ControlListTable_t
        {
            public ResultEntry_t( FindResult_t aResult, ContextMenuStrip aMenu )
            {
                IsSelectable = true;
                Tag = aResult;
                ContextMenuStrip = aMenu;
                Label lName = new Label();
                lName.AutoSize = true;
                lName.Margin = new Padding( 20, 3, 3, 3 );
                lName.Text = aResult.Name;
                lName.ContextMenuStrip = aMenu;
                lName.MouseDown += delegate { IsSelected = true; };
                lName.DoubleClick += delegate( object aSender, System.EventArgs aArgs ) { OnDoubleClick( aArgs ); };
                Controls.Add( lName, 0, 0 );
            }
        }

        private void SetSearchTypeChecked( SearchType_t aSearchType, bool aChecked )
        {
            ToolStripButton lButton = null;
            switch ( aSearchType )
            {
                case SearchType_t.ePoint: lButton = mTopPanel.PoiButton; break;
                case SearchType_t.eAddress: lButton = mTopPanel.AddressButton; break;
                case SearchType_t.eNamedTrail: lButton = mTopPanel.NamedTrailButton; break;
                case SearchType_t.eAdventure: lButton = mTopPanel.AdventureButton; break;
                case SearchType_t.eConnectActivity: lButton = mTopPanel.ConnectButton; break;
                case SearchType_t.eGeocache: lButton = mTopPanel.OpenCachingButton; break;
                case SearchType_t.eUserData: lButton = mTopPanel.UserDataButton; break;
                case SearchType_t.eYelp: lButton = mTopPanel.YelpButton; break;
            }
            if ( lButton != null )
            {
                lButton.Checked = aChecked;
            }
            ( (Control)mTopPanel.ListForSearchType( aSearchType ) ).Visible = aChecked;
        }

        private readonly FindTopResultsPanel_t mTopPanel;
        private readonly FindResultsPanel_t mDetailedPanel;
    }
}
