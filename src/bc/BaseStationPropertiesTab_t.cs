/*
 * Shows a base station's contacts list with a follow-mode picker and a show-on-map button, and
 * feeds the list with contact updates from the GPS that is the selected display group. The
 * constructor subscribes to the global selection's group-change event and to the current station's
 * ContactsUpdated. HandleSelectedDisplayGroupChanged moves that second subscription when the
 * selection changes, and Cleanup, reached through Dispose, drops both. Requests to show properties
 * are passed to the contacts list in read-only mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class BaseStationPropertiesTab_t : UserControl, Native.PropertiesControlIntf_t
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.Button mShowOnMapButton;
        private BaseStationContactsList_t mContacts;
        private ComboBox mFollowModeComboBox;
        /// <summary>
        /// The GPS whose ContactsUpdated event this tab is subscribed to; null when the selected
        /// group is not a base station.
        /// </summary>
        private BaseStationGps_t mCurrentBaseStationGps;

        public unsafe BaseStationPropertiesTab_t()
        {
            // Set only after every step succeeds; if anything throws, the finally block disposes
            // the half-built control so its components are not left behind.
            bool lCreated = false;
            try
            {
                InitializeComponent();

                Initialize();

                // The global selection's event keeps a reference to this control until Cleanup
                // removes the handler.
                Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleSelectedDisplayGroupChanged;

                mCurrentBaseStationGps = Module1.GetSelectedGps();

                if (mCurrentBaseStationGps != null)
                {
                    mCurrentBaseStationGps.ContactsUpdated += HandleContactsUpdated;
                }
                lCreated = true;
            }
            finally
            {
                if (!lCreated)
                {
                    base.Dispose(true);
                }
            }
        }

        public void ShowProperties(IList<WaypointTag_t> aWaypoints)
        {
            mContacts.ReadOnly = true;
            mContacts.ShowProperties(aWaypoints);
        }

        public void ShowProperties(WaypointTag_t aWptTag)
        {
            mContacts.ReadOnly = true;
            mContacts.ShowProperties(aWptTag);
        }

        public virtual void HideProperties()
        {
            mContacts.DataBindings.Clear();
            mContacts.HideProperties();
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.FlowLayoutPanel tabLayout = null;
            System.Windows.Forms.TableLayoutPanel theMainLayout = null;
            System.ComponentModel.ComponentResourceManager resources = null;
            theMainLayout = null;
            tabLayout = null;
            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseStationPropertiesTab_t));
            this.mFollowModeComboBox = new System.Windows.Forms.ComboBox();
            this.mShowOnMapButton = new System.Windows.Forms.Button();

            this.mContacts = new BaseStationContactsList_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);

            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            tabLayout = new System.Windows.Forms.FlowLayoutPanel();
            theMainLayout.SuspendLayout();
            tabLayout.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(tabLayout, 0, 1);
            theMainLayout.Controls.Add(mContacts, 0, 0);

            theMainLayout.Name = "theMainLayout";
            resources.ApplyResources(tabLayout, "theButtonLayout");
            tabLayout.Controls.Add(mFollowModeComboBox);
            tabLayout.Controls.Add(this.mShowOnMapButton);

            tabLayout.Name = "theButtonLayout";

            this.mFollowModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mFollowModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mFollowModeComboBox, "mFollowModeComboBox");
            this.mFollowModeComboBox.Name = "mFollowModeComboBox";
            this.mFollowModeComboBox.SelectedIndexChanged += HandleFollowModeSelectedIndexChanged;
            resources.ApplyResources(this.mShowOnMapButton, "mShowOnMapButton");
            this.mShowOnMapButton.Name = "mShowOnMapButton";
            this.mShowOnMapButton.UseVisualStyleBackColor = true;

            this.mShowOnMapButton.Click += HandleShowOnMapClicked;
            resources.ApplyResources(mContacts, "mContacts");
            mContacts.MinimumSize = new Size(100, 60);
            mContacts.Name = "mContacts";
            mContacts.UseCompatibleStateImageBehavior = false;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(theMainLayout);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.MinimumSize = new System.Drawing.Size(250, 150);
            this.Name = "BaseStationPropertiesTab_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            tabLayout.ResumeLayout(false);
            tabLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The follow modes, in the order of FollowMode_t (the index is the mode), starting at
        /// the contacts list's current mode.
        /// </summary>
        private void Initialize()
        {
            mFollowModeComboBox.Items.Clear();
            mFollowModeComboBox.Items.Add(Module1.GetResManager2().GetString("Follow None"));
            mFollowModeComboBox.Items.Add(Module1.GetResManager2().GetString("Follow Selected"));
            mFollowModeComboBox.Items.Add(Module1.GetResManager2().GetString("Follow Both"));
            mFollowModeComboBox.Items.Add(Module1.GetResManager2().GetString("Follow Base Station"));
            // This raises SelectedIndexChanged, already wired in InitializeComponent, so the
            // handler writes the same mode back to the contacts list; Initialize must therefore
            // run after InitializeComponent.
            mFollowModeComboBox.SelectedIndex = (int)mContacts.FollowMode;
        }

        /// <summary>
        /// Ends the subscriptions of the constructor, then the designer components.
        /// </summary>
        private unsafe void Cleanup()
        {
            Module1.GetSelection().Events().DisplayGroupSelectionChanged -= HandleSelectedDisplayGroupChanged;
            if (mCurrentBaseStationGps != null)
            {
                mCurrentBaseStationGps.ContactsUpdated -= HandleContactsUpdated;
                mCurrentBaseStationGps = null;
            }
            if (components != null)
            {
                components.Dispose();
            }
        }

        unsafe void HandleContactsUpdated(NativeStd.ContactSnapshotList* aAddedContacts, NativeStd.ContactSnapshotList* aRemovedContacts)
        {
            // The snapshot list pointers are passed straight through, and the contacts list
            // applies both the additions and the removals.
            mContacts.UpdateContacts(aAddedContacts, aRemovedContacts);
        }

        void HandleShowOnMapClicked(object sender, EventArgs e)
        {
            mContacts.CenterOnSelection();
        }

        void HandleFollowModeSelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast directly to FollowMode_t, so index 2 (Follow Both) becomes mode
            // value 2.
            mContacts.FollowMode = (FollowMode_t)mFollowModeComboBox.SelectedIndex;
        }

        unsafe void HandleSelectedDisplayGroupChanged(DisplayGroup_t aNewSelectedGroup)
        {
            // Unsubscribing before the field is replaced stops a station that is no longer
            // selected from updating the list.
            if (mCurrentBaseStationGps != null)
            {
                mCurrentBaseStationGps.ContactsUpdated -= HandleContactsUpdated;
            }

            // A group that is not a base station gives null here, so the tab has no update source
            // until a base station is selected again.
            mCurrentBaseStationGps = aNewSelectedGroup as BaseStationGps_t;
            if (mCurrentBaseStationGps != null)
            {
                mCurrentBaseStationGps.ContactsUpdated += HandleContactsUpdated;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // base.Dispose runs in finally, so the control is still disposed if Cleanup
                // throws.
                try
                {
                    Cleanup();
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
    }
}
