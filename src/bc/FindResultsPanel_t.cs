/*
 * A Windows Forms control that shows the results of a search. It has a header strip with a back
 * button, a heading label, a Yelp icon and the top-right buttons, then a point filter panel, a
 * status table and a scrolling list that shares one context menu. SearchStarted records the query
 * text and SearchCompleted puts a placeholder row into the list if it is still empty. The Filter
 * setter switches the search type, shows or hides the filter panels and rewrites the heading.
 * SuspendListLayout and ResumeListLayout nest through one counter, so the list stays frozen until
 * the outermost resume.
 */
namespace bc
{
    /// <summary>
    /// Window that displays the list of objects found by a recent search.
    /// </summary>
    internal partial class FindResultsPanel_t : System.Windows.Forms.UserControl
    {
        #region Event handlers
        /// <summary>
        /// Relayed by HandleFilterChanged with the original sender and arguments, not with this
        /// control as sender.
        /// </summary>
        public event System.EventHandler FilterChanged;
        #endregion

        #region Fields
        /// <summary>
        /// Win32 message that turns a window's painting off (wParam 0) or back on (wParam 1).
        /// </summary>
        private const uint WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Used only to switch painting of the result list off and on around batch changes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint msg, System.IntPtr wParam, System.IntPtr lParam);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mTopTableLayout;
        private System.Windows.Forms.PictureBox mBackPictureBox;
        private System.Windows.Forms.PictureBox mYelpIcon;
        private System.Windows.Forms.Label mSearchTypeLabel;
        private FindHeaderButtons_t mTopRightButtons;
        private FindPOIFilterPanel_t mPoiFilterPanel;
        private System.Windows.Forms.Panel mAdventureFilterPanel;
        private FindStatusTable_t mStatusPanel;
        private ControlListTable_t mFancyViewPanel;
        private System.Windows.Forms.ContextMenuStrip mContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mCreateWaypointMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDownloadAdventureMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCreateRouteFromTrailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddNamedTrailToRouteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCreateRouteFromResultMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSaveSearchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddToRouteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShowOnMapMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPrintMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOpenMenuItem;
        private System.Windows.Forms.ToolTip mToolTip;
        /// <summary>
        /// Depth of nested SuspendListLayout calls; only the change from 0 to 1 and from 1 to 0
        /// touches the list control.
        /// </summary>
        private uint mSuspendCount;
        /// <summary>
        /// Starts as ePoint and is changed by the Filter and SearchType setters.
        /// </summary>
        private SearchType_t mSearchType;
        /// <summary>
        /// Text of the last SearchStarted call, used by the placeholder row when a search finds
        /// nothing.
        /// </summary>
        private string mSearchText;
        /// <summary>
        /// Image restored when the mouse leaves the back button.
        /// </summary>
        private System.Drawing.Image mBackImage;
        private System.Drawing.Image mBackHighlightImage;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the panel for the point search; the find view sets the filter it shows. The back
        /// button shows its resource image, and the same image while the mouse is over it.
        /// </summary>
        public FindResultsPanel_t()
        {
            InitializeComponent();
            mSearchType = SearchType_t.ePoint;
            mSearchText = string.Empty;
            // Both images are read after InitializeComponent has applied the resources, and both
            // are the same picture, so hovering swaps the image for itself.
            mBackImage = mBackPictureBox.Image;
            mBackHighlightImage = mBackPictureBox.Image;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Does not clear the list; it only saves the text and puts the status table into its
        /// searching state.
        /// </summary>
        public void SearchStarted(string aSearchText)
        {
            mSearchText = aSearchText;
            mStatusPanel.SearchStarted();
        }

        public void SearchCompleted()
        {
            // Adds one placeholder row, built from the saved text and type, only when no rows were
            // added. The suspend/resume pair makes the list repaint once, or later if an outer
            // suspend is still active.
            if (mFancyViewPanel.Controls.Count == 0)
            {
                SuspendListLayout();
                mFancyViewPanel.AddListItem(new FindResultEmptyListItem_t(mSearchText, mSearchType, false));
                ResumeListLayout();
            }

            mStatusPanel.SearchCompleted();
        }

        /// <summary>
        /// The Handle property creates the window handle if it does not exist yet. Each call must
        /// be matched by one ResumeListLayout, or the list never repaints.
        /// </summary>
        public void SuspendListLayout()
        {
            if (mSuspendCount == 0)
            {
                mFancyViewPanel.SuspendLayout();
                SendMessage(mFancyViewPanel.Handle, WM_SETREDRAW, (System.IntPtr)0, (System.IntPtr)0);
            }
            ++mSuspendCount;
        }

        /// <summary>
        /// Example: two suspends leave the count at 2. The first resume lowers it to 1 and changes
        /// nothing visible, and the second lowers it to 0 and restores layout and painting. A
        /// resume at 0 returns early, so the unsigned counter cannot wrap.
        /// </summary>
        public void ResumeListLayout()
        {
            if (mSuspendCount == 0)
            {
                return;
            }
            --mSuspendCount;
            if (mSuspendCount == 0)
            {
                mFancyViewPanel.ResumeLayout();
                SendMessage(mFancyViewPanel.Handle, WM_SETREDRAW, (System.IntPtr)1, (System.IntPtr)0);
                // Needed because nothing was painted while redraw was off.
                Refresh();
            }
        }

        /// <summary>
        /// Opens a fixed site address through GlobalFunctions.OpenUrl, whatever the current results
        /// are.
        /// </summary>
        private void HandleYelpIconClick(object sender, System.EventArgs e)
        {
            string url = null;
            url = "http://www.yelp.com";
            GlobalFunctions.OpenUrl(url);
        }

        private void HandleFilterChanged(object sender, System.EventArgs e)
        {
            // Copying the delegate to a local first means a subscriber removed after the null
            // check cannot cause a call on null.
            System.EventHandler handler = FilterChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Designer-style setup; it must run before the constructor reads the back button's image.
        /// The results table stacks the header, filter panels, status table, border and scroll area
        /// in rows 0, 1, 2, 4, 5 and 6. The header table holds back, heading and top-right buttons
        /// in columns 0 to 2. Resources are looked up by the names passed to ApplyResources. The
        /// Suspend/BeginInit calls at the start are paired with the Resume/EndInit calls at the
        /// end, so layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;
            System.Windows.Forms.TableLayoutPanel theResultsLayoutPanel = null;
            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(FindResultsPanel_t));
            this.mTopTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mTopRightButtons = new FindHeaderButtons_t();
            this.mSearchTypeLabel = new System.Windows.Forms.Label();
            this.mYelpIcon = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.TableLayoutPanel theHeadingTable = null;
            this.mPoiFilterPanel = new FindPOIFilterPanel_t();
            this.mAdventureFilterPanel = new System.Windows.Forms.Panel();
            this.mStatusPanel = new FindStatusTable_t();
            System.Windows.Forms.Panel theScrollPanel = null;
            this.mFancyViewPanel = new bc.ControlListTable_t();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateWaypointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDownloadAdventureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateRouteFromTrailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddNamedTrailToRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateRouteFromResultMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddToRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveSearchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.Label theBorderLabel = null;
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mBackPictureBox = new System.Windows.Forms.PictureBox();
            theResultsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theHeadingTable = new System.Windows.Forms.TableLayoutPanel();
            theScrollPanel = new System.Windows.Forms.Panel();
            theBorderLabel = new System.Windows.Forms.Label();
            theResultsLayoutPanel.SuspendLayout();
            this.mTopTableLayout.SuspendLayout();
            theHeadingTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpIcon)).BeginInit();
            theScrollPanel.SuspendLayout();
            this.mContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBackPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // theResultsLayoutPanel
            // 
            resources.ApplyResources(theResultsLayoutPanel, "theResultsLayoutPanel");
            theResultsLayoutPanel.Controls.Add(this.mTopTableLayout, 0, 0);
            theResultsLayoutPanel.Controls.Add(this.mPoiFilterPanel, 0, 1);
            theResultsLayoutPanel.Controls.Add(this.mAdventureFilterPanel, 0, 2);
            theResultsLayoutPanel.Controls.Add(this.mStatusPanel, 0, 4);
            theResultsLayoutPanel.Controls.Add(theBorderLabel, 0, 5);
            theResultsLayoutPanel.Controls.Add(theScrollPanel, 0, 6);
            theResultsLayoutPanel.Name = "theResultsLayoutPanel";
            // 
            // mTopTableLayout
            // 
            resources.ApplyResources(this.mTopTableLayout, "mTopTableLayout");
            this.mTopTableLayout.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mTopTableLayout.Controls.Add(this.mBackPictureBox, 0, 0);
            this.mTopTableLayout.Controls.Add(this.mTopRightButtons, 2, 0);
            this.mTopTableLayout.Controls.Add(theHeadingTable, 1, 0);
            this.mTopTableLayout.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.mTopTableLayout.Name = "mTopTableLayout";
            // 
            // mTopRightButtons
            // 
            resources.ApplyResources(this.mTopRightButtons, "mTopRightButtons");
            this.mTopRightButtons.Name = "mTopRightButtons";
            // 
            // theHeadingTable
            // 
            resources.ApplyResources(theHeadingTable, "theHeadingTable");
            theHeadingTable.Controls.Add(this.mSearchTypeLabel, 2, 0);
            theHeadingTable.Controls.Add(this.mYelpIcon, 1, 0);
            theHeadingTable.Name = "theHeadingTable";
            // 
            // mSearchTypeLabel
            // 
            resources.ApplyResources(this.mSearchTypeLabel, "mSearchTypeLabel");
            this.mSearchTypeLabel.AutoEllipsis = true;
            this.mSearchTypeLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchTypeLabel.Name = "mSearchTypeLabel";
            // 
            // mYelpIcon
            // 
            resources.ApplyResources(this.mYelpIcon, "mYelpIcon");
            this.mYelpIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mYelpIcon.Name = "mYelpIcon";
            this.mYelpIcon.TabStop = false;
            this.mYelpIcon.Click += new System.EventHandler(this.HandleYelpIconClick);
            // 
            // mPoiFilterPanel
            // 
            resources.ApplyResources(this.mPoiFilterPanel, "mPoiFilterPanel");
            this.mPoiFilterPanel.Name = "mPoiFilterPanel";
            // 
            // mAdventureFilterPanel
            // 
            resources.ApplyResources(this.mAdventureFilterPanel, "mAdventureFilterPanel");
            this.mAdventureFilterPanel.Name = "mAdventureFilterPanel";
            // 
            // mStatusPanel
            // 
            resources.ApplyResources(this.mStatusPanel, "mStatusPanel");
            this.mStatusPanel.Name = "mStatusPanel";
            // 
            // theScrollPanel
            // 
            resources.ApplyResources(theScrollPanel, "theScrollPanel");
            theScrollPanel.Controls.Add(this.mFancyViewPanel);
            theScrollPanel.Name = "theScrollPanel";
            // 
            // mFancyViewPanel
            // 
            resources.ApplyResources(this.mFancyViewPanel, "mFancyViewPanel");
            this.mFancyViewPanel.ContextMenuStrip = this.mContextMenu;
            this.mFancyViewPanel.Name = "mFancyViewPanel";
            // 
            // mContextMenu
            // 
            this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mOpenMenuItem,
            this.mCreateWaypointMenuItem,
            this.mDownloadAdventureMenuItem,
            this.mCreateRouteFromTrailMenuItem,
            this.mAddNamedTrailToRouteMenuItem,
            this.mCreateRouteFromResultMenuItem,
            this.mAddToRouteMenuItem,
            this.mShowOnMapMenuItem,
            this.mPrintMenuItem,
            this.mSaveSearchMenuItem});
            this.mContextMenu.Name = "mContextMenu";
            resources.ApplyResources(this.mContextMenu, "mContextMenu");
            // 
            // mOpenMenuItem
            // 
            this.mOpenMenuItem.Name = "mOpenMenuItem";
            resources.ApplyResources(this.mOpenMenuItem, "mOpenMenuItem");
            // 
            // mCreateWaypointMenuItem
            // 
            resources.ApplyResources(this.mCreateWaypointMenuItem, "mCreateWaypointMenuItem");
            this.mCreateWaypointMenuItem.Name = "mCreateWaypointMenuItem";
            // 
            // mDownloadAdventureMenuItem
            // 
            resources.ApplyResources(this.mDownloadAdventureMenuItem, "mDownloadAdventureMenuItem");
            this.mDownloadAdventureMenuItem.Name = "mDownloadAdventureMenuItem";
            // 
            // mCreateRouteFromTrailMenuItem
            // 
            resources.ApplyResources(this.mCreateRouteFromTrailMenuItem, "mCreateRouteFromTrailMenuItem");
            this.mCreateRouteFromTrailMenuItem.Name = "mCreateRouteFromTrailMenuItem";
            // 
            // mAddNamedTrailToRouteMenuItem
            // 
            resources.ApplyResources(this.mAddNamedTrailToRouteMenuItem, "mAddNamedTrailToRouteMenuItem");
            this.mAddNamedTrailToRouteMenuItem.Name = "mAddNamedTrailToRouteMenuItem";
            // 
            // mCreateRouteFromResultMenuItem
            // 
            resources.ApplyResources(this.mCreateRouteFromResultMenuItem, "mCreateRouteFromResultMenuItem");
            this.mCreateRouteFromResultMenuItem.Name = "mCreateRouteFromResultMenuItem";
            // 
            // mAddToRouteMenuItem
            // 
            resources.ApplyResources(this.mAddToRouteMenuItem, "mAddToRouteMenuItem");
            this.mAddToRouteMenuItem.Name = "mAddToRouteMenuItem";
            // 
            // mShowOnMapMenuItem
            // 
            resources.ApplyResources(this.mShowOnMapMenuItem, "mShowOnMapMenuItem");
            this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
            // 
            // mPrintMenuItem
            // 
            resources.ApplyResources(this.mPrintMenuItem, "mPrintMenuItem");
            this.mPrintMenuItem.Name = "mPrintMenuItem";
            // 
            // mSaveSearchMenuItem
            // 
            resources.ApplyResources(this.mSaveSearchMenuItem, "mSaveSearchMenuItem");
            this.mSaveSearchMenuItem.Name = "mSaveSearchMenuItem";
            // 
            // theBorderLabel
            // 
            resources.ApplyResources(theBorderLabel, "theBorderLabel");
            theBorderLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            theBorderLabel.Name = "theBorderLabel";
            // 
            // mBackPictureBox
            // 
            resources.ApplyResources(this.mBackPictureBox, "mBackPictureBox");
            this.mBackPictureBox.Name = "mBackPictureBox";
            this.mBackPictureBox.TabStop = false;
            this.mBackPictureBox.MouseLeave += new System.EventHandler(this.HandleBackMouseLeave);
            this.mBackPictureBox.MouseEnter += new System.EventHandler(this.HandleBackMouseEnter);
            // 
            // FindResultsPanel_t
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(theResultsLayoutPanel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this, "$this");
            this.Name = "FindResultsPanel_t";
            theResultsLayoutPanel.ResumeLayout(false);
            theResultsLayoutPanel.PerformLayout();
            this.mTopTableLayout.ResumeLayout(false);
            this.mTopTableLayout.PerformLayout();
            theHeadingTable.ResumeLayout(false);
            theHeadingTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpIcon)).EndInit();
            theScrollPanel.ResumeLayout(false);
            theScrollPanel.PerformLayout();
            this.mContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mBackPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Wired to MouseEnter in InitializeComponent; MouseLeave restores mBackImage.
        /// </summary>
        private void HandleBackMouseEnter(object aSender, System.EventArgs aArgs)
        {
            mBackPictureBox.Image = mBackHighlightImage;
        }

        private void HandleBackMouseLeave(object aSender, System.EventArgs aArgs)
        {
            mBackPictureBox.Image = mBackImage;
        }

        /// <summary>
        /// Disposes the components the designer made (menu, tool tip).
        /// </summary>
        private void ReleaseManagedResources()
        {
            // Set to null afterwards so a second Dispose call skips it.
            if (components != null)
            {
                components.Dispose();
                components = null;
            }
        }

        /// <summary>
        /// On explicit disposal the designer components go first, and the finally block still
        /// disposes the base control if that throws. From a finalizer only the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the main panel for showing a summarized view of results.
        /// </summary>
        public ControlListTable_t FancyViewPanel
        {
            get { return mFancyViewPanel; }
        }

        /// <summary>
        /// Gets the close button.
        /// </summary>
        public System.Windows.Forms.PictureBox CloseButton
        {
            // Forwarded from the header button control, so callers attach handlers directly to
            // that picture box.
            get { return mTopRightButtons.CloseButton; }
        }

        /// <summary>
        /// Gets the back button.
        /// </summary>
        public System.Windows.Forms.PictureBox BackButton
        {
            get { return mBackPictureBox; }
        }

        /// <summary>
        /// Gets the advanced options button.
        /// </summary>
        public System.Windows.Forms.PictureBox AdvancedButton
        {
            get { return mTopRightButtons.OptionsButton; }
        }

        /// <summary>
        /// Gets the refresh results button.
        /// </summary>
        public System.Windows.Forms.PictureBox RefreshButton
        {
            // Forwarded from the status table, as is StopButton.
            get { return mStatusPanel.RefreshButton; }
        }

        /// <summary>
        /// Gets the stop search button.
        /// </summary>
        public System.Windows.Forms.PictureBox StopButton
        {
            get { return mStatusPanel.StopButton; }
        }

        /// <summary>
        /// Gets context menu for results.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip ResultsContextMenu
        {
            get { return mContextMenu; }
        }

        /// <summary>
        /// Gets the context menu item for creating a waypoint.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem CreateWaypointMenuItem
        {
            get { return mCreateWaypointMenuItem; }
        }

        /// <summary>
        /// Gets the context menu item for downloading an adventure.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem DownloadAdventureMenuItem
        {
            get { return mDownloadAdventureMenuItem; }
        }

        /// <summary>
        /// Gets the context menu item for creating a route from the current trail result.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem CreateRouteFromTrailMenuItem
        {
            get { return mCreateRouteFromTrailMenuItem; }
        }

        /// <summary>
        /// Gets the context menu item for adding current items to a route.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem AddTrailToRouteMenuItem
        {
            get { return mAddNamedTrailToRouteMenuItem; }
        }

        /// <summary>
        /// Gets the context menu item for creating a route form the current task results.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem CreateRouteFromResultMenuItem
        {
            get { return mCreateRouteFromResultMenuItem; }
        }

        /// <summary>
        /// Gets the context menu item for adding a view to an existing route.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem AddToRouteMenuItem
        {
            get { return mAddToRouteMenuItem; }
        }

        /// <summary>
        /// Gets the context menu item for showing a view on the map
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem ShowOnMapMenuItem
        {
            get { return mShowOnMapMenuItem; }
        }

        /// <summary>
        /// Gets the context menu item for printing the current selection.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem PrintMenuItem
        {
            get { return mPrintMenuItem; }
        }

        /// <summary>
        /// Gets the context menu item for saving the current search results.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem SaveSearchMenuItem
        {
            get { return mSaveSearchMenuItem; }
        }

        /// <summary>
        /// Get more information about the search result.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem MoreInfoMenuItem
        {
            get { return mOpenMenuItem; }
        }

        /// <summary>
        /// Gets and sets the type of items within this result set.
        /// </summary>
        public System.Enum SearchType
        {
            get { return mSearchType; }
            // Unboxing a null value throws. This setter does not refresh the heading or the filter
            // panels; only the Filter setter does.
            set { mSearchType = (SearchType_t)value; }
        }

        /// <summary>
        /// Gets and sets the results filter.
        /// </summary>
        public FindFilter_t Filter
        {
            get
            {
                // When the point filter panel is hidden, a new filter carrying only the search
                // type is returned, and the panel's own settings are ignored.
                if (mPoiFilterPanel.Visible)
                {
                    return mPoiFilterPanel.Filter;
                }
                return new FindFilter_t(mSearchType);
            }
            set
            {
                // The value must not be null. The header and list are suspended so every
                // visibility and text change below is laid out once.
                mSearchType = value.SearchType;
                mTopTableLayout.SuspendLayout();
                SuspendListLayout();

                switch (mSearchType)
                {
                    // Only point searches show a filter panel, loaded with the given filter; the
                    // adventure panel stays hidden in every branch.
                    case SearchType_t.ePoint:
                        mPoiFilterPanel.Visible = true;
                        mPoiFilterPanel.Filter = value;
                        mAdventureFilterPanel.Visible = false;
                        break;
                    default:
                        mPoiFilterPanel.Visible = false;
                        mAdventureFilterPanel.Visible = false;
                        break;
                }

                mSearchTypeLabel.Text = GlobalFunctions.GetSearchTypeName(mSearchType);
                mSearchTypeLabel.Visible = true;
                // The Yelp icon appears only for eYelp searches.
                mYelpIcon.Visible = mSearchType == SearchType_t.eYelp;
                mTopTableLayout.ResumeLayout();
                // Repaints the list only if this call ends the outermost suspend.
                ResumeListLayout();
            }
        }
        #endregion
    }
}
