using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace bc
{
    partial class NotesPropertyPage_t : Native.ClearableTabPage_t
    {
        private TableLayoutPanel mOuterLayout;
        private TextBox mTextBox;
        private FilesListView_t mUserData;
        private Button mFileLinkButton;
        private Button mWebLinkButton;
        private Button mOpenButton;

        /// <summary>
        /// Creates new user interface for managing various annotation
        /// properties for waypoints, tracks, or routes
        /// </summary>
        public NotesPropertyPage_t()
        {
            // If setup throws partway, the base is disposed in finally so the half-built page does
            // not keep its window handle and child controls.
            Boolean completeSuccess = false;
            try
            {
                InitializeComponent();

                // Handlers are attached only after InitializeComponent has created mUserData.
                this.mUserData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.HandleFileListSelectionChanged);
                this.mUserData.ListChanged += new EventHandler(this.HandleLinkListChanged);
                this.mUserData.FileLinkAdded += new EventHandler(this.HandleLinkListFileLinkAdded);

                completeSuccess = true;
            }
            finally
            {
                if (!completeSuccess)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Set up the user interface to display information about the
        /// specified waypoint.
        /// </summary>
        /// <param name="aWaypoint">A WaypointTag_t</param>
        public void Bind(
            WaypointTag_t aWaypoint)
        {
            Boolean enabled;

            // Clearing first unregisters the text box from delayed binding and drops bindings to
            // the previous object before new ones are added.
            this.ClearControl();
            
            this.mTextBox.DataBindings.Clear();
            this.mUserData.DataBindings.Clear();
            
            // The text commits on validation, so edits reach the waypoint when focus leaves the
            // box rather than on each keystroke.
            this.mTextBox.DataBindings.Add("Text", aWaypoint,
                "Description", false, DataSourceUpdateMode.OnValidation);
            
            // Geotagged photos get no link binding, so the list stays unbound and is hidden below.
            if (!aWaypoint.IsGeotaggedPhoto)
            {
                // The link list updates its source as soon as the list changes.
                this.mUserData.DataBindings.Add("List", aWaypoint,
                    "Links", false, DataSourceUpdateMode.OnPropertyChanged);
            }

            // The text box is registered after its binding is added; ClearControl unregisters it
            // again on the next bind.
            Module1.GetDelayedBinding().Register(
                this.mTextBox);
            
            // Layout is suspended while several visibility changes are made, so the panel is laid
            // out once at ResumeLayout.
            this.mOuterLayout.SuspendLayout();
            
            enabled = Module1.GetUserDataEditor().CanModifyData();
            this.mTextBox.Enabled = enabled;

            // Geotagged photos don't support links
            if (!aWaypoint.IsGeotaggedPhoto)
            {
                this.mUserData.Visible = true;
                this.mUserData.ReadOnly = !enabled;

                this.mFileLinkButton.Visible = true;
                this.mFileLinkButton.Enabled = enabled;

                this.mWebLinkButton.Visible = true;
                this.mWebLinkButton.Enabled = enabled;

                // Open starts disabled because no link is selected right after binding; the
                // selection handler enables it.
                this.mOpenButton.Enabled = false;
                // Open is shown only when the bound object already has links;
                // HandleLinkListChanged keeps this current.
                this.mOpenButton.Visible = (aWaypoint.Links.Count > 0);
            }
            else
            {
                this.mUserData.Visible = false;
                this.mFileLinkButton.Visible = false;
                this.mWebLinkButton.Visible = false;
                this.mOpenButton.Visible = false;
            }

            this.mOuterLayout.ResumeLayout();
        }

        /// <summary>
        /// Set up the user interface to display information about the
        /// specified track.
        /// </summary>
        /// <param name="aTrack">A TrackTag_t</param>
        public void Bind(
            TrackTag_t aTrack)
        {
            Boolean enabled;

            this.ClearControl();
            
            this.mTextBox.DataBindings.Clear();
            this.mUserData.DataBindings.Clear();
            
            this.mTextBox.DataBindings.Add("Text", aTrack,
                "Notes", false, DataSourceUpdateMode.OnValidation);
            
            // Unlike waypoints, tracks always show the link list, so it is made visible
            // here.
            this.mUserData.DataBindings.Add("List", aTrack,
                "Links", false, DataSourceUpdateMode.OnPropertyChanged);
            this.mUserData.Visible = true;
            this.mFileLinkButton.Visible = true;
            this.mWebLinkButton.Visible = true;

            Module1.GetDelayedBinding().Register(
                this.mTextBox);
            
            this.mOuterLayout.SuspendLayout();
            
            enabled = Module1.GetUserDataEditor().CanModifyData();
            this.mTextBox.Enabled = enabled;

            this.mUserData.ReadOnly = !enabled;

            this.mFileLinkButton.Enabled = enabled;
            this.mWebLinkButton.Enabled = enabled;

            this.mOpenButton.Enabled = false;
            this.mOpenButton.Visible = (aTrack.Links.Count > 0);

            this.mOuterLayout.ResumeLayout();
        }

        /// <summary>
        /// Set up the user interface to display information about the
        /// specified route.
        /// </summary>
        /// <param name="aRoute">A RouteTag_t</param>
        public void Bind(
            RouteTag_t aRoute)
        {
            Boolean enabled;

            this.ClearControl();

            this.mTextBox.DataBindings.Clear();
            this.mUserData.DataBindings.Clear();

            this.mTextBox.DataBindings.Add("Text", aRoute,
                "Notes", false, DataSourceUpdateMode.OnValidation);

            // Routes, like tracks, always bind and show their links.
            this.mUserData.DataBindings.Add("List", aRoute,
                "Links", false, DataSourceUpdateMode.OnPropertyChanged);
            this.mUserData.Visible = true;
            this.mFileLinkButton.Visible = true;
            this.mWebLinkButton.Visible = true;

            Module1.GetDelayedBinding().Register(
                this.mTextBox);

            this.mOuterLayout.SuspendLayout();

            enabled = Module1.GetUserDataEditor().CanModifyData();
            this.mTextBox.Enabled = enabled;

            this.mUserData.ReadOnly = !enabled;

            this.mFileLinkButton.Enabled = enabled;
            this.mWebLinkButton.Enabled = enabled;

            this.mOpenButton.Enabled = false;
            this.mOpenButton.Visible = (aRoute.Links.Count > 0);            

            this.mOuterLayout.ResumeLayout();
        }

        /// <summary>
        /// Clear the control
        /// </summary>
        public override void ClearControl()
        {
            // Unregistering before clearing the bindings keeps delayed binding from acting on the
            // old source after it is unbound.
            Module1.GetDelayedBinding().Unregister(
                this.mTextBox);
            
            WaypointPropertiesTabBase_t.MakeBindingsInert(this.mTextBox, this.mUserData);
            this.mTextBox.DataBindings.Clear();
            this.mUserData.DataBindings.Clear();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NotesPropertyPage_t));
            this.mOuterLayout = new TableLayoutPanel();
            this.mTextBox = new TextBox();
            this.mUserData = new FilesListView_t();
            this.mFileLinkButton = new Button();
            this.mWebLinkButton = new Button();
            this.mOpenButton = new Button();
            this.mOuterLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOuterLayout
            // 
            resources.ApplyResources(this.mOuterLayout, "mOuterLayout");
            this.mOuterLayout.Controls.Add(this.mTextBox, 0, 0);
            this.mOuterLayout.Controls.Add(this.mUserData, 0, 1);
            this.mOuterLayout.Controls.Add(this.mFileLinkButton, 0, 2);
            this.mOuterLayout.Controls.Add(this.mWebLinkButton, 1, 2);
            this.mOuterLayout.Controls.Add(this.mOpenButton, 2, 2);
            this.mOuterLayout.Name = "mOuterLayout";
            // 
            // mTextBox
            // 
            this.mTextBox.AcceptsReturn = true;
            this.mTextBox.AcceptsTab = true;
            this.mOuterLayout.SetColumnSpan(this.mTextBox, 3);
            resources.ApplyResources(this.mTextBox, "mTextBox");
            this.mTextBox.MinimumSize = new System.Drawing.Size(0, 30);
            this.mTextBox.Name = "mTextBox";
            // 
            // mUserData
            // 
            this.mOuterLayout.SetColumnSpan(this.mUserData, 3);
            resources.ApplyResources(this.mUserData, "mUserData");
            this.mUserData.MinimumSize = new System.Drawing.Size(0, 110);
            this.mUserData.MultiSelect = false;
            this.mUserData.Name = "mUserData";
            this.mUserData.UseCompatibleStateImageBehavior = false;
            // 
            // mFileLinkButton
            // 
            resources.ApplyResources(this.mFileLinkButton, "mFileLinkButton");
            this.mFileLinkButton.Name = "mFileLinkButton";
            this.mFileLinkButton.UseVisualStyleBackColor = true;
            this.mFileLinkButton.Click += new System.EventHandler(this.HandleAddFileLinkClicked);
            // 
            // mWebLinkButton
            // 
            resources.ApplyResources(this.mWebLinkButton, "mWebLinkButton");
            this.mWebLinkButton.Name = "mWebLinkButton";
            this.mWebLinkButton.UseVisualStyleBackColor = true;
            this.mWebLinkButton.Click += new System.EventHandler(this.HandleAddWebLinkClicked);
            // 
            // mOpenButton
            // 
            resources.ApplyResources(this.mOpenButton, "mOpenButton");
            this.mOpenButton.Name = "mOpenButton";
            this.mOpenButton.UseVisualStyleBackColor = true;
            this.mOpenButton.Click += new System.EventHandler(this.HandleOpenLinkClicked);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mOuterLayout);
            this.MinimumSize = new System.Drawing.Size(310, 220);
            this.Name = "NotesPropertyPage_t";
            this.mOuterLayout.ResumeLayout(false);
            this.mOuterLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Unhooks the link list; the child controls go with the page.
        /// </summary>
        private void DisposeComponents()
        {
            this.mUserData.ItemSelectionChanged -= new ListViewItemSelectionChangedEventHandler(this.HandleFileListSelectionChanged);
            this.mUserData.ListChanged -= new EventHandler(this.HandleLinkListChanged);
            this.mUserData.FileLinkAdded -= new EventHandler(this.HandleLinkListFileLinkAdded);
        }

        /// <summary>
        /// Child components are disposed only on an explicit Dispose, and the base is always
        /// disposed even if that throws.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.DisposeComponents();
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

        #region handlers

        /// <summary>
        /// Called when the "Add File Link" button in the Files/Maps section
        /// is clicked.  Prompt user to select a file that should be linked
        /// to this data.
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void HandleAddFileLinkClicked(object aSender, EventArgs aArgs)
        {
            this.mUserData.AddNewFile();
        }

        /// <summary>
        /// Called when "External Website..." button in the Files/Maps
        /// section is clicked.  Prompt user to enter a url that should
        /// be linked to this data.
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void HandleAddWebLinkClicked(object aSender, EventArgs aArgs)
        {
            this.mUserData.AddNewWebLink();
        }

        /// <summary>
        /// Called when the "Open" button in the Files/Maps section
        /// is clicked.  Open the selected item in its native client.
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void HandleOpenLinkClicked(object aSender, EventArgs aArgs)
        {
            this.mUserData.OpenLink();
        }

        /// <summary>
        /// Occurs when the selection is changed in the FilesListView control
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void HandleFileListSelectionChanged(
            Object aSender,
            ListViewItemSelectionChangedEventArgs aArgs)
        {
            // With MultiSelect off, at most one link is selected, and Open acts on it.
            this.mOpenButton.Enabled = (this.mUserData.SelectedIndices.Count > 0);
        }

        /// <summary>
        /// Occurs when list of links is changed
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void HandleLinkListChanged(
            Object aSender,
            EventArgs aArgs)
        {
            // Visibility follows the item count, so Open hides again when the last link is
            // removed.
            this.mOpenButton.Visible = (this.mUserData.Items.Count > 0);
        }

        /// <summary>
        /// Occurs when a file link is added to the bound waypoint, which the list raises in place
        /// of ListChanged: the list of links goes to the waypoint, and it changed.
        /// </summary>
        private void HandleLinkListFileLinkAdded(
            Object aSender,
            EventArgs aArgs)
        {
            this.mUserData.DataBindings["List"].WriteValue();
            HandleLinkListChanged(aSender, aArgs);
        }

        #endregion
    }
}
