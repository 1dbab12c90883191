/*
 * A WinForms user control for search results: a dark header row with a title and the options and
 * close buttons, a toolbar of image-only source buttons, a status row, a thin border line and a
 * results list inside a scrolling panel, plus a context menu for result actions. Owning code
 * reaches every button and menu item through read-only properties and attaches its own handlers.
 * SearchStarted, SearchCompleted and ClearResults pass each call on to every FindResultHeader_t in
 * mHeaders. The last two wrap that work in SuspendListLayout and ResumeListLayout, a nesting
 * counter that keeps the results list from redrawing until the outermost resume.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace bc
{
    internal partial class FindTopResultsPanel_t
    : UserControl
    {
        /// <summary>
        /// Nesting depth of SuspendListLayout calls; the results list stays suspended while this is
        /// above zero.
        /// </summary>
        private uint mSuspendCount;
        /// <summary>
        /// Container that owns the context menu, which is built with it, so disposing the container
        /// also disposes the menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label mTopResultsLabel;
        private FindHeaderButtons_t mTopRightButtons;
        private System.Windows.Forms.ToolStripButton mPoiButton;
        private System.Windows.Forms.ToolStripButton mAddressButton;
        private System.Windows.Forms.ToolStripButton mAdventuresButton;
        private System.Windows.Forms.ToolStripButton mConnectButton;
        private System.Windows.Forms.ToolStripButton mOpenCachingButton;
        private System.Windows.Forms.ToolStripButton mUserDataButton;
        private System.Windows.Forms.ToolStripButton mNamedTrailsButton;
        private System.Windows.Forms.ToolStripButton mYelpButton;
        private FindStatusTable_t mStatusPanel;
        private ControlListTable_t mResultsList;
        /// <summary>
        /// One result header per search type; ListForSearchType indexes it, and the search methods
        /// walk its values.
        /// </summary>
        private Dictionary<SearchType_t, FindResultHeader_t> mHeaders;
        private System.Windows.Forms.ContextMenuStrip mContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mCreateWaypointMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddToTripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDownloadAdventureMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCreateRouteFromTrailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddNamedTrailToRouteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCreateRouteFromResultMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddToRouteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShowOnMapMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPrintMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSaveSearchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOpenMenuItem;

        /// <summary>
        /// Builds the control tree: the main table holds the header in row 0, the toolbar in row 1,
        /// the status panel in row 2, the border label in row 3 and the scrolling panel with the
        /// results list in row 4.
        /// </summary>
        private void InitializeComponent ( )
        {
            System.Windows.Forms.TableLayoutPanel mainTableLayout;
            System.Windows.Forms.ToolStripItem[] toolStripItems;
            System.Windows.Forms.ToolStripItem[] menuItems;

            this.components = new System.ComponentModel.Container();
            // Each ApplyResources call copies the properties stored under the given key from this
            // type's resources, so those keys must match the resource entries or the settings are
            // not applied.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindTopResultsPanel_t));
            this.mTopResultsLabel = new System.Windows.Forms.Label();
            this.mTopRightButtons = new FindHeaderButtons_t();
            this.mPoiButton = new System.Windows.Forms.ToolStripButton();
            this.mAddressButton = new System.Windows.Forms.ToolStripButton();
            this.mAdventuresButton = new System.Windows.Forms.ToolStripButton();
            this.mConnectButton = new System.Windows.Forms.ToolStripButton();
            this.mOpenCachingButton = new System.Windows.Forms.ToolStripButton();
            this.mUserDataButton = new System.Windows.Forms.ToolStripButton();
            this.mNamedTrailsButton = new System.Windows.Forms.ToolStripButton();
            this.mYelpButton = new System.Windows.Forms.ToolStripButton();
            this.mStatusPanel = new FindStatusTable_t();
            this.mResultsList = new ControlListTable_t();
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
            this.mAddToTripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveSearchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.TableLayoutPanel headerTableLayout = new System.Windows.Forms.TableLayoutPanel();
            mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.ToolStrip toolStrip = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.Panel scrollingPanel = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label borderLabel = new System.Windows.Forms.Label();
            toolStripItems = null;
            menuItems = null;

            {
                // Every container suspends layout before children are added and resources applied,
                // so no layout pass runs at each step; each is resumed at the end.
                headerTableLayout.SuspendLayout();
                mainTableLayout.SuspendLayout();
                toolStrip.SuspendLayout();
                scrollingPanel.SuspendLayout();
                this.mContextMenu.SuspendLayout();
                this.SuspendLayout();
                resources.ApplyResources(headerTableLayout, "theHeaderTableLayout");
                headerTableLayout.BackColor = System.Drawing.SystemColors.ControlDarkDark;
                headerTableLayout.Controls.Add(this.mTopResultsLabel, 0, 0);
                headerTableLayout.Controls.Add(this.mTopRightButtons, 1, 0);
                // FixedSize stops the header table from adding rows or columns, so it holds only
                // the label and the button group in its two cells.
                headerTableLayout.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
                headerTableLayout.Name = "theHeaderTableLayout";
                resources.ApplyResources(this.mTopResultsLabel, "mTopResultsLabel");
                this.mTopResultsLabel.AutoEllipsis = true;
                this.mTopResultsLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
                this.mTopResultsLabel.Name = "mTopResultsLabel";
                resources.ApplyResources(this.mTopRightButtons, "mTopRightButtons");
                this.mTopRightButtons.Name = "mTopRightButtons";
                resources.ApplyResources(mainTableLayout, "theMainTableLayout");
                mainTableLayout.Controls.Add(headerTableLayout, 0, 0);
                mainTableLayout.Controls.Add(toolStrip, 0, 1);
                mainTableLayout.Controls.Add(this.mStatusPanel, 0, 2);
                // The scrolling panel is added before the border label, but the row indexes put
                // the border label above it.
                mainTableLayout.Controls.Add(scrollingPanel, 0, 4);
                mainTableLayout.Controls.Add(borderLabel, 0, 3);
                mainTableLayout.Name = "theMainTableLayout";
                toolStrip.BackColor = System.Drawing.SystemColors.Window;
                toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
                toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
                // The eight source buttons are listed in toolbar order, left to right; with
                // HorizontalStackWithOverflow, buttons that do not fit move to the overflow
                // drop-down.
                toolStripItems = new System.Windows.Forms.ToolStripItem[8];
                toolStripItems[0] = this.mPoiButton;
                toolStripItems[1] = this.mAddressButton;
                toolStripItems[2] = this.mAdventuresButton;
                toolStripItems[3] = this.mConnectButton;
                toolStripItems[4] = this.mOpenCachingButton;
                toolStripItems[5] = this.mUserDataButton;
                toolStripItems[6] = this.mNamedTrailsButton;
                toolStripItems[7] = this.mYelpButton;
                toolStrip.Items.AddRange(toolStripItems);
                toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
                resources.ApplyResources(toolStrip, "theToolStrip");
                toolStrip.Name = "theToolStrip";
                toolStrip.TabStop = true;
                resources.ApplyResources(this.mPoiButton, "mPoiButton");
                // Image display style shows only the icon from resources, not the text.
                this.mPoiButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.mPoiButton.Name = "mPoiButton";
                resources.ApplyResources(this.mAddressButton, "mAddressButton");
                this.mAddressButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.mAddressButton.Name = "mAddressButton";
                resources.ApplyResources(this.mAdventuresButton, "mAdventuresButton");
                this.mAdventuresButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.mAdventuresButton.Name = "mAdventuresButton";
                resources.ApplyResources(this.mConnectButton, "mConnectButton");
                this.mConnectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.mConnectButton.Name = "mConnectButton";
                resources.ApplyResources(this.mOpenCachingButton, "mOpenCachingButton");
                this.mOpenCachingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.mOpenCachingButton.Name = "mOpenCachingButton";
                resources.ApplyResources(this.mUserDataButton, "mUserDataButton");
                this.mUserDataButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.mUserDataButton.Name = "mUserDataButton";
                resources.ApplyResources(this.mNamedTrailsButton, "mNamedTrailsButton");
                this.mNamedTrailsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.mNamedTrailsButton.Name = "mNamedTrailsButton";
                resources.ApplyResources(this.mYelpButton, "mYelpButton");
                this.mYelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.mYelpButton.Name = "mYelpButton";
                resources.ApplyResources(this.mStatusPanel, "mStatusPanel");
                this.mStatusPanel.Name = "mStatusPanel";
                resources.ApplyResources(scrollingPanel, "theScrollingPanel");
                // The results list is the only child of the scrolling panel.
                scrollingPanel.Controls.Add(this.mResultsList);
                scrollingPanel.Name = "theScrollingPanel";
                resources.ApplyResources(this.mResultsList, "mResultsList");
                this.mResultsList.Name = "mResultsList";
                resources.ApplyResources(borderLabel, "theBorderLabel");
                borderLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                borderLabel.Name = "theBorderLabel";
                // This array sets the menu order, which differs from the order the items are
                // created in; for example, Add To Trip comes second.
                menuItems = new System.Windows.Forms.ToolStripItem[11];
                menuItems[0] = this.mOpenMenuItem;
                menuItems[1] = this.mAddToTripMenuItem;
                menuItems[2] = this.mCreateWaypointMenuItem;
                menuItems[3] = this.mDownloadAdventureMenuItem;
                menuItems[4] = this.mCreateRouteFromTrailMenuItem;
                menuItems[5] = this.mAddNamedTrailToRouteMenuItem;
                menuItems[6] = this.mCreateRouteFromResultMenuItem;
                menuItems[7] = this.mAddToRouteMenuItem;
                menuItems[8] = this.mShowOnMapMenuItem;
                menuItems[9] = this.mPrintMenuItem;
                menuItems[10] = this.mSaveSearchMenuItem;
                this.mContextMenu.Items.AddRange(menuItems);
                this.mContextMenu.Name = "mContextMenu";
                resources.ApplyResources(this.mContextMenu, "mContextMenu");
                this.mOpenMenuItem.Name = "mOpenMenuItem";
                resources.ApplyResources(this.mOpenMenuItem, "mOpenMenuItem");
                resources.ApplyResources(this.mCreateWaypointMenuItem, "mCreateWaypointMenuItem");
                this.mCreateWaypointMenuItem.Name = "mCreateWaypointMenuItem";
                resources.ApplyResources(this.mDownloadAdventureMenuItem, "mDownloadAdventureMenuItem");
                this.mDownloadAdventureMenuItem.Name = "mDownloadAdventureMenuItem";
                resources.ApplyResources(this.mCreateRouteFromTrailMenuItem, "mCreateRouteFromTrailMenuItem");
                this.mCreateRouteFromTrailMenuItem.Name = "mCreateRouteFromTrailMenuItem";
                resources.ApplyResources(this.mAddNamedTrailToRouteMenuItem, "mAddNamedTrailToRouteMenuItem");
                this.mAddNamedTrailToRouteMenuItem.Name = "mAddNamedTrailToRouteMenuItem";
                resources.ApplyResources(this.mCreateRouteFromResultMenuItem, "mCreateRouteFromResultMenuItem");
                this.mCreateRouteFromResultMenuItem.Name = "mCreateRouteFromResultMenuItem";
                resources.ApplyResources(this.mAddToRouteMenuItem, "mAddToRouteMenuItem");
                this.mAddToRouteMenuItem.Name = "mAddToRouteMenuItem";
                resources.ApplyResources(this.mShowOnMapMenuItem, "mShowOnMapMenuItem");
                this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
                resources.ApplyResources(this.mPrintMenuItem, "mPrintMenuItem");
                this.mPrintMenuItem.Name = "mPrintMenuItem";
                resources.ApplyResources(this.mAddToTripMenuItem, "mAddToTripMenuItem");
                this.mAddToTripMenuItem.Name = "mAddToTripMenuItem";
                resources.ApplyResources(this.mSaveSearchMenuItem, "mSaveSearchMenuItem");
                this.mSaveSearchMenuItem.Name = "mSaveSearchMenuItem";
                resources.ApplyResources(this, "$this");
                // Font scaling resizes the control and its children with the system font.
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.BackColor = System.Drawing.SystemColors.Window;
                this.Controls.Add(mainTableLayout);
                this.Name = "FindTopResultsPanel_t";
                // Each container resumes without layout and is then laid out once with all its
                // children in place; the control itself resumes without forcing a layout.
                headerTableLayout.ResumeLayout(false);
                headerTableLayout.PerformLayout();
                mainTableLayout.ResumeLayout(false);
                mainTableLayout.PerformLayout();
                toolStrip.ResumeLayout(false);
                toolStrip.PerformLayout();
                scrollingPanel.ResumeLayout(false);
                scrollingPanel.PerformLayout();
                this.mContextMenu.ResumeLayout(false);
                this.ResumeLayout(false);
            }
        }
        /// <summary>
        /// Raised through HandleMoreButtonClick with the original sender and arguments.
        /// </summary>
        public event System.EventHandler MoreResultsClick;
        protected void raise_MoreResultsClick ( object aSender, EventArgs aArgs )
        {
            // The delegate is read into a local once, so the null check and the call use the same
            // subscriber list even if a handler is removed in between.
            System.EventHandler handler = this.MoreResultsClick;
            if ( handler != null )
            {
                handler(aSender, aArgs);
            }
        }
        /// <summary>
        /// Forwards the click unchanged, so subscribers see the clicked control as the sender.
        /// </summary>
        private void HandleMoreButtonClick ( object aSender, EventArgs aArgs )
        {
            this.raise_MoreResultsClick(aSender, aArgs);
        }
        /// <summary>
        /// Disposes the components the designer made.
        /// </summary>
        private void ReleaseComponents()
        {
            if ( components != null )
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// When disposing explicitly, the components container is released, and with it the context
        /// menu; finally makes sure base disposal still runs if that throws. On the finalizer path
        /// only the base class is called.
        /// </summary>
        protected override void Dispose ( bool aDisposing )
        {
            if ( aDisposing )
            {
                try
                {
                    this.ReleaseComponents();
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
        /// <summary>
        /// Returns the header for the search type as its list interface; the dictionary indexer
        /// throws KeyNotFoundException if that type has no header.
        /// </summary>
        public ControlListIntf ListForSearchType ( SearchType_t aSearchType )
        {
            return mHeaders[ aSearchType ];
        }

        /// <summary>
        /// Tells every header the new search text first, then resets the status panel; layout is
        /// not suspended here.
        /// </summary>
        public void SearchStarted ( string aSearchText )
        {
            foreach (FindResultHeader_t q in mHeaders.Values)
            {
                q.SearchStarted(aSearchText);
            }

            this.mStatusPanel.SearchStarted();
        }

        /// <summary>
        /// The finally block makes sure the status panel learns of the completion and the suspend
        /// count is balanced even if a header throws, so the list is not left suspended.
        /// </summary>
        public void SearchCompleted ( )
        {
            try
            {
                this.SuspendListLayout();
                foreach ( FindResultHeader_t q in this.mHeaders.Values )
                {
                    q.SearchCompleted();
                }
            }
            finally
            {
                this.mStatusPanel.SearchCompleted();
                this.ResumeListLayout();
            }
        }

        /// <summary>
        /// Empties every header's child list in one suspended batch, so the list redraws once
        /// rather than after each removal.
        /// </summary>
        public void ClearResults()
        {
            try
            {
                this.SuspendListLayout();
                foreach ( FindResultHeader_t q in this.mHeaders.Values )
                {
                    q.ClearAllChildren();
                }
            }
            finally
            {
                this.ResumeListLayout();
            }

        }

        /// <summary>
        /// Only the outermost call acts: it suspends the list's layout and sends message 0xb with 0
        /// to the list's window, and the matching outermost ResumeListLayout sends the same message
        /// with 1. Reading Handle creates the window if it does not exist yet. For example, two
        /// suspends followed by two resumes take the count through 0, 1, 2, 1 and 0, and only the
        /// first and last steps touch the list.
        /// </summary>
        public unsafe void SuspendListLayout()
        {
            if (this.mSuspendCount == 0)
            {
                this.mResultsList.SuspendLayout();
                void* handle = (void*) this.mResultsList.Handle;
                Module1.SendMessage((NativeWindowHandle*) handle, 0xb, (UInt32) 0, 0);
            }
            this.mSuspendCount += 1;
        }

        public unsafe void ResumeListLayout()
        {
            // Every suspend must be matched by one resume; the list comes back only when the count
            // drops to zero.
            this.mSuspendCount -= 1;
            if (this.mSuspendCount == 0)
            {
                this.mResultsList.ResumeLayout();
                void* handle = (void*) this.mResultsList.Handle;
                Module1.SendMessage((NativeWindowHandle*) handle, 0xb, (UInt32) 1, 0);
                // The whole control is repainted once redrawing is back, so entries added while
                // suspended appear together.
                this.Refresh();
                return;
            }
            if (this.mSuspendCount < 0)
            {
                this.mSuspendCount = 0;
            }
        }

        /// <summary>
        /// These properties expose the inner buttons so owning code can attach handlers;
        /// AdvancedButton returns the header group's OptionsButton.
        /// </summary>
        public PictureBox AdvancedButton { get { return this.mTopRightButtons.OptionsButton; } }
        public PictureBox CloseButton { get { return this.mTopRightButtons.CloseButton; } }
        public PictureBox RefreshButton { get { return this.mStatusPanel.RefreshButton; } }
        public PictureBox StopButton { get { return this.mStatusPanel.StopButton; } }

        public ToolStripButton PoiButton { get { return this.mPoiButton; } }
        public ToolStripButton AddressButton { get { return this.mAddressButton; } }
        public ToolStripButton AdventureButton { get { return this.mAdventuresButton; } }
        public ToolStripButton ConnectButton { get { return this.mConnectButton; } }
        public ToolStripButton OpenCachingButton { get { return this.mOpenCachingButton; } }
        public ToolStripButton UserDataButton { get { return this.mUserDataButton; } }
        public ToolStripButton NamedTrailButton { get { return this.mNamedTrailsButton; } }
        public ToolStripButton YelpButton { get { return this.mYelpButton; } }

        /// <summary>
        /// Exposes the list and its context menu so owning code can fill the list and attach the
        /// menu.
        /// </summary>
        public ControlListTable_t ResultsList { get { return this.mResultsList; } }
        public ContextMenuStrip ResultsContextMenu { get { return this.mContextMenu; } }

        public ToolStripMenuItem CreateWaypointMenuItem { get { return this.mCreateWaypointMenuItem; } }
        public ToolStripMenuItem AddToTripMenuItem { get { return this.mAddToTripMenuItem; } }
        public ToolStripMenuItem DownloadAdventureMenuItem { get { return this.mDownloadAdventureMenuItem; } }
        public ToolStripMenuItem CreateRouteFromTrailMenuItem { get { return this.mCreateRouteFromTrailMenuItem; } }
        public ToolStripMenuItem AddTrailToRouteMenuItem { get { return this.mAddNamedTrailToRouteMenuItem; } }
        public ToolStripMenuItem CreateRouteFromResultMenuItem { get { return this.mCreateRouteFromResultMenuItem; } }
        public ToolStripMenuItem AddToRouteMenuItem { get { return this.mAddToRouteMenuItem; } }
        public ToolStripMenuItem ShowOnMapMenuItem { get { return this.mShowOnMapMenuItem; } }
        public ToolStripMenuItem PrintMenuItem { get { return this.mPrintMenuItem; } }
        public ToolStripMenuItem SaveSearchMenuItem { get { return this.mSaveSearchMenuItem; } }
        /// <summary>
        /// MoreInfoMenuItem returns the first menu item, mOpenMenuItem.
        /// </summary>
        public ToolStripMenuItem MoreInfoMenuItem { get { return this.mOpenMenuItem; } }
    }
}
