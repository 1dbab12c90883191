/*
 * Options page that shows and edits whether the local time zone or one picked from the system list
 * is used, and whether the application time toolbar is shown. The constructor first builds the
 * controls, then reads the current choices from Module1.GetUserSettings() and fills the time zone
 * combo with every system zone. Both radio buttons share one CheckedChanged handler that leaves
 * exactly one of them checked and enables the combo only for the custom choice, while clicks on
 * the labels act on the matching control. UpdateAppOptions is where the choices are written back.
 */
namespace bc {
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System;
using System.Text;
using System.Windows.Forms;

    /// <summary>
    /// Options page for choosing the local or a listed time zone and for the application time
    /// toolbar. It loads its state from Module1.GetUserSettings() when it is built.
    /// </summary>
    internal class TimeOptionPanel_t : OptionPanel_t {
        /// <summary>
        /// InitializeComponent must run before the settings are read, because those reads set
        /// properties on the controls it creates and rely on the handlers it wires.
        /// </summary>
        internal TimeOptionPanel_t() : base() {
            mToolTip = new ToolTip();

            InitializeComponent();

            mUseLocalTimeZone.Checked = global::Module1.GetUserSettings().UseLocalTimeZone();

            TimeZoneInfo timezone;

            // Since the CheckedChanged handlers are already attached, whichever of these two
            // assignments turns a button on also runs HandleTimeZoneChanged, which sets the
            // combo's Enabled state: with the local setting true the previous assignment does it,
            // otherwise this one.
            mUseCustomTimeZone.Checked = !mUseLocalTimeZone.Checked;
            mLocalTimeZone.Text = TimeZoneInfo.Local.DisplayName;
            // The stored custom zone is matched against each system zone in the loop below.
            timezone = global::Module1.GetUserSettings().CustomTimeZone();

            foreach (TimeZoneInfo item in TimeZoneInfo.GetSystemTimeZones()) {
                mUserTimeZoneCombo.Items.Add(item);
                // The SelectedItem null test keeps the first matching zone selected, so later
                // equal entries cannot replace it.
                if (mUserTimeZoneCombo.SelectedItem == null && timezone.Equals(item)) {
                    mUserTimeZoneCombo.SelectedItem = item;
                }
            }

            // With no match, the first zone is selected so that a non-empty list always has a
            // selection; an empty list stays at index -1.
            if (mUserTimeZoneCombo.SelectedIndex == -1 && mUserTimeZoneCombo.Items.Count > 0) {
                mUserTimeZoneCombo.SelectedIndex = 0;
            }

            global::Module1.SetAutoSizeMode(mUserTimeZoneCombo, AutoSizeMode.GrowAndShrink);

            mUseApplicationToolbar.Checked = global::Module1.GetUserSettings().UseGlobalTimeControl();
        }

        /// <summary>
        /// Each get does a fresh lookup through GetResManager2(); nothing is cached on the panel.
        /// </summary>
        public override string Description {
            get {
                return global::Module1.GetResManager2().GetString("Change the time settings");
            }
        }

        public override System.Drawing.Image Icon {
            get {
                return global::Module1.GetResManager2().Image("TimeOptionPanelIcon");
            }
        }

        public override string Text {
            get {
                return global::Module1.GetResManager2().GetString("Time");
            }
        }

        /// <summary>
        /// Every layout is suspended first, each control gets its resources applied before its own
        /// properties, and layout resumes only after all controls are placed, so each container
        /// lays out once.
        /// </summary>
        private void InitializeComponent () {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TimeOptionPanel_t));

            mUseCustomTimeZone = new RadioButton();
            mUseLocalTimeZone = new RadioButton();
            mUserTimeZoneCombo = new ComboBox();
            mLocalTimeZone = new Label();
            theApplicationToolbarLayout = new TableLayoutPanel();
            mUseApplicationToolbar = new CheckBox();
            TableLayoutPanel theMainTable = new TableLayoutPanel();
            GroupBox theTimeZoneGroup = new GroupBox();
            TableLayoutPanel theTimeZoneLayout = new TableLayoutPanel();
            Label theUseLocalTimeZoneLabel = new Label();
            GroupBox theApplicationToolbarGroup = new GroupBox();
            Label theApplicationToolbarLabel = new Label();
            Label theDescription = new Label();

            theMainTable.SuspendLayout();
            theTimeZoneGroup.SuspendLayout();
            theTimeZoneLayout.SuspendLayout();
            theApplicationToolbarGroup.SuspendLayout();
            theApplicationToolbarLayout.SuspendLayout();
            this.SuspendLayout();

            // theMainTable
            resources.ApplyResources(theMainTable, "theMainTable");
            // Main table rows: description in row 0, time zone group in row 1, toolbar group in
            // row 2.
            theMainTable.Controls.Add(theTimeZoneGroup, 0, 1);
            theMainTable.Controls.Add(theApplicationToolbarGroup, 0, 2);
            theMainTable.Controls.Add(theDescription, 0, 0);
            theMainTable.Name = "theMainTable";

            // theTimeZoneGroup
            resources.ApplyResources(theTimeZoneGroup, "theTimeZoneGroup");
            theTimeZoneGroup.Controls.Add(theTimeZoneLayout);
            theTimeZoneGroup.Name = "theTimeZoneGroup";
            theTimeZoneGroup.TabStop = false;

            // theTimeZoneLayout
            resources.ApplyResources(theTimeZoneLayout, "theTimeZoneLayout");
            // Grid: local radio at (0,0) with its label at (1,0), the local zone name below at
            // (1,1), custom radio at (0,2) with the combo at (1,2).
            theTimeZoneLayout.Controls.Add(mUseCustomTimeZone, 0, 2);
            theTimeZoneLayout.Controls.Add(mUseLocalTimeZone, 0, 0);
            theTimeZoneLayout.Controls.Add(theUseLocalTimeZoneLabel, 1, 0);
            theTimeZoneLayout.Controls.Add(mUserTimeZoneCombo, 1, 2);
            theTimeZoneLayout.Controls.Add(mLocalTimeZone, 1, 1);
            theTimeZoneLayout.Name = "theTimeZoneLayout";

            // mUseCustomTimeZone
            resources.ApplyResources(mUseCustomTimeZone, "mUseCustomTimeZone");
            mUseCustomTimeZone.Name = "mUseCustomTimeZone";
            mUseCustomTimeZone.TabStop = true;
            mUseCustomTimeZone.UseVisualStyleBackColor = true;
            // Both radio buttons are wired to the same handler, which relies on this in its cast.
            mUseCustomTimeZone.CheckedChanged += new EventHandler(HandleTimeZoneChanged);

            // mUseLocalTimeZone
            resources.ApplyResources(mUseLocalTimeZone, "mUseLocalTimeZone");
            mUseLocalTimeZone.Name = "mUseLocalTimeZone";
            mUseLocalTimeZone.TabStop = true;
            mUseLocalTimeZone.UseVisualStyleBackColor = true;
            mUseLocalTimeZone.CheckedChanged += new EventHandler(HandleTimeZoneChanged);

            // theUseLocalTimeZoneLabel
            resources.ApplyResources(theUseLocalTimeZoneLabel, "theUseLocalTimeZoneLabel");
            theUseLocalTimeZoneLabel.Name = "theUseLocalTimeZoneLabel";
            // This label and the local zone name label both route to the same click handler, so
            // either one selects the local zone.
            theUseLocalTimeZoneLabel.Click += new EventHandler(HandleLocalTimeZoneLabelClick);

            // mUserTimeZoneCombo
            resources.ApplyResources(mUserTimeZoneCombo, "mUserTimeZoneCombo");
            // DropDownList prevents typing, so SelectedItem is either one of the listed
            // TimeZoneInfo objects or null.
            mUserTimeZoneCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            mUserTimeZoneCombo.FormattingEnabled = true;
            mUserTimeZoneCombo.Name = "mUserTimeZoneCombo";

            // mLocalTimeZone
            resources.ApplyResources(mLocalTimeZone, "mLocalTimeZone");
            mLocalTimeZone.Name = "mLocalTimeZone";
            mLocalTimeZone.Click += new EventHandler(HandleLocalTimeZoneLabelClick);

            // theApplicationToolbarGroup
            resources.ApplyResources(theApplicationToolbarGroup, "theApplicationToolbarGroup");
            theApplicationToolbarGroup.Controls.Add(theApplicationToolbarLayout);
            theApplicationToolbarGroup.Name = "theApplicationToolbarGroup";
            theApplicationToolbarGroup.TabStop = false;

            // theApplicationToolbarLayout
            resources.ApplyResources(theApplicationToolbarLayout, "theApplicationToolbarLayout");
            theApplicationToolbarLayout.Controls.Add(mUseApplicationToolbar, 0, 0);
            theApplicationToolbarLayout.Controls.Add(theApplicationToolbarLabel, 1, 0);
            // A width cap with a height of 0, which leaves the height unlimited.
            theApplicationToolbarLayout.MaximumSize = new Size(385, 0);
            theApplicationToolbarLayout.Name = "theApplicationToolbarLayout";

            // mUseApplicationToolbar
            resources.ApplyResources(mUseApplicationToolbar, "mUseApplicationToolbar");
            mUseApplicationToolbar.Name = "mUseApplicationToolbar";
            mUseApplicationToolbar.UseVisualStyleBackColor = true;

            // theApplicationToolbarLabel
            resources.ApplyResources(theApplicationToolbarLabel, "theApplicationToolbarLabel");
            theApplicationToolbarLabel.Name = "theApplicationToolbarLabel";
            theApplicationToolbarLabel.Click += new EventHandler(HandleApplicationToolbarLabelClick);

            // theDescription
            resources.ApplyResources(theDescription, "theDescription");
            theDescription.MaximumSize = new Size(401, 0);
            theDescription.Name = "theDescription";

            // TimeOptionPanel_t
            this.Controls.Add(theMainTable);
            this.Name = "TimeOptionPanel_t";
            resources.ApplyResources(this, "$this");

            // ResumeLayout(false) followed by PerformLayout gives each container one explicit
            // layout pass after all children are added.
            theMainTable.ResumeLayout(false);
            theMainTable.PerformLayout();
            theTimeZoneGroup.ResumeLayout(false);
            theTimeZoneGroup.PerformLayout();
            theTimeZoneLayout.ResumeLayout(false);
            theTimeZoneLayout.PerformLayout();
            theApplicationToolbarGroup.ResumeLayout(false);
            theApplicationToolbarGroup.PerformLayout();
            theApplicationToolbarLayout.ResumeLayout(false);
            theApplicationToolbarLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Checking the local radio raises CheckedChanged, so HandleTimeZoneChanged then unchecks
        /// the custom radio and disables the combo.
        /// </summary>
        private void HandleLocalTimeZoneLabelClick (object sender, EventArgs e) {
            mUseLocalTimeZone.Checked = true;
        }

        /// <summary>
        /// Toggles the checkbox, so its neighbouring label behaves like the checkbox caption.
        /// </summary>
        private void HandleApplicationToolbarLabelClick (object sender, EventArgs e) {
            mUseApplicationToolbar.Checked = !mUseApplicationToolbar.Checked;
        }

        /// <summary>
        /// Only the event for the button that became checked does any work; the assignments below
        /// may raise CheckedChanged on the other button, but that call sees Checked false and
        /// returns.
        /// </summary>
        private void HandleTimeZoneChanged (object sender, EventArgs e) {
            RadioButton rb = null;

            // The cast holds because only the two radio buttons subscribe to this handler.
            rb = (RadioButton)sender;

            if (rb.Checked) {
                mUseLocalTimeZone.Checked = Object.ReferenceEquals(rb, mUseLocalTimeZone);
                mUseCustomTimeZone.Checked = Object.ReferenceEquals(rb, mUseCustomTimeZone);
                // Example: choosing the custom radio sets local false, custom true and enables the
                // combo; choosing local does the reverse.
                mUserTimeZoneCombo.Enabled = mUseCustomTimeZone.Checked;
            }
        }

        /// <summary>
        /// The time settings live in the user settings, not in the options: the chosen zone and
        /// the toolbar choice go there, and each raises its own change event.
        /// </summary>
        public override void UpdateAppOptions (ApplicationOptions_t aOptions, CancelEventArgs e) {
            // The as-cast yields null when nothing is selected, as with an empty zone list; the
            // combo selection is passed even when the local zone is chosen. Neither aOptions nor e
            // is touched here.
            global::Module1.GetUserSettings().UpdateTimeZone(mUseLocalTimeZone.Checked, mUserTimeZoneCombo.SelectedItem as TimeZoneInfo);
            global::Module1.GetUserSettings().UseGlobalTimeControl(mUseApplicationToolbar.Checked);
        }

        /// <summary>
        /// Disposes the component container only on the Dispose() path, and always passes the same
        /// flag on to the base class, even if that disposal throws.
        /// </summary>
        protected override void Dispose (bool aDisposing) {
            if (aDisposing) {
                try {
                    {
                        if (components!=null) {
                            components.Dispose();
                        }
                    }
                }
                finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }

        private ToolTip mToolTip;
        private RadioButton mUseLocalTimeZone;
        private RadioButton mUseCustomTimeZone;
        private Label mLocalTimeZone;
        private ComboBox mUserTimeZoneCombo;
        private CheckBox mUseApplicationToolbar;
        private TableLayoutPanel theApplicationToolbarLayout;
        private IContainer components;
    }
}
