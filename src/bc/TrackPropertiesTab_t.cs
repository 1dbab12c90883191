/*
 * A properties tab that shows one track for viewing and editing: its name, color, point list and
 * statistics, plus buttons that pass actions to the user data editor. ShowProperties attaches the
 * control to a track by subscribing to active-data, units and color events and binding the name.
 * HideProperties removes those subscriptions and bindings and clears the track, so each
 * ShowProperties must be matched by one HideProperties before the next. Color edits flow both ways
 * between the combo box and the track, with mIgnoreUpdates stopping the echo.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Native;

namespace bc {
	partial class TrackPropertiesTab_t : UserControl, PropertiesControlIntf_t {
		/// <summary>
		/// The track currently shown; null before ShowProperties and after HideProperties, which is
		/// why the color handlers check it.
		/// </summary>
		private TrackTag_t mTrack = null;

		/// <summary>
		/// True while one color handler is writing to the other side, so the change event that
		/// write raises returns at once instead of writing back.
		/// </summary>
		private bool mIgnoreUpdates = false;

		//
		// Public methods
		// 

		public TrackPropertiesTab_t() {
			// If InitializeComponent or Initialize throws, the finally block disposes the
			// half-built control before the exception leaves the constructor.
			bool initialized = false;
			try {
				InitializeComponent();

				Initialize();
				initialized = true;
			}
			finally {
				if (!initialized)
					base.Dispose(true);
			}
		}

		public void ShowProperties(TrackTag_t aTrkTag) {
			mTrack = aTrkTag;

			// disable properties controls if data is read only
			bool isActive = Module1.GetUserDataEditor().CanModifyData();
			// When the data cannot be modified, the name and point list become read-only and the
			// buttons that change the track are disabled.
			mName.ReadOnly = mTrackPoints.ReadOnly = !isActive;
			mColor.Enabled = isActive;
			mInvertButton.Enabled = isActive;
			mFilterButton.Enabled = isActive;
			mCreateRouteButton.Enabled = isActive;

			Module1.GetActiveDataInstance().Events().ActiveTrackSubSelectionChanged += new ActiveDataEventHandler_t(HandleActiveTrackSubSelectionChanged);
			Module1.GetActiveDataInstance().Events().ActiveTrackUpdated += new ActiveDataEventHandler_t(HandleActiveTrackUpdated);
			Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
			
			// The control takes the track's color before its change handler is attached, so this
			// first assignment does not write back to the track.
			mColor.Color = mTrack.Color;
			mColor.SelectedIndexChanged += new EventHandler(HandleColorControlChanged);
			mTrack.ColorChanged += new EventHandler(HandleColorDataChanged);

			// With OnValidation, the typed name reaches the track only when the text box
			// validates, after the Parse handler converts the text.
			Binding binding = new Binding("Text", mTrack, "Name", true, DataSourceUpdateMode.OnValidation);
			binding.Parse +=new ConvertEventHandler(Singleton_t<UserDataNamingConverter_t>.Instance.HandleTrkNameParse);
			mName.DataBindings.Add(binding);
			Module1.GetDelayedBinding().Register(mName);

			mTrackPoints.ShowProperties();

			// When the stats panel is hidden, layout is updated as well as the statistics.
			if (! mStatsPanel.Visible) 
				UpdateTrackStatsAndLayout();
			else
				UpdateTrackStats();
		}

		public virtual void HideProperties() {
			// Each removal builds a new delegate; it still removes the one added in ShowProperties
			// because delegates compare equal by target and method.
			Module1.GetActiveDataInstance().Events().ActiveTrackSubSelectionChanged -= new ActiveDataEventHandler_t(HandleActiveTrackSubSelectionChanged);
			Module1.GetActiveDataInstance().Events().ActiveTrackUpdated -= new ActiveDataEventHandler_t(HandleActiveTrackUpdated);
			Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);

			mColor.SelectedIndexChanged -= new EventHandler(HandleColorControlChanged);
			// Guards a HideProperties call made while no track is shown.
			if (mTrack != null) mTrack.ColorChanged -= new EventHandler(HandleColorDataChanged);

			Module1.GetDelayedBinding().Unregister(mName);
			WaypointPropertiesTabBase_t.MakeBindingsInert(mName);
			mName.DataBindings.Clear();

			mTrackPoints.DataBindings.Clear();
			mTrackPoints.HideProperties();
			mTrack = null;
		}

		//
		// Private methods
		//

		#region UI
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources_local = new System.ComponentModel.ComponentResourceManager(typeof(TrackPropertiesTab_t));
			System.Windows.Forms.TableLayoutPanel theTopLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mName = new Native.PropertiesTextBox_t();
			this.mColor = new Native.ColorComboBox_t();
			System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mTrackPoints = new TrackPointsList_t();
			this.mStatsLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mMessageGroupBox = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.TableLayoutPanel theMessageLabelLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mMessageLabel = new System.Windows.Forms.Label();
			this.mStatsPanel = new bc.TrackStatsPanel_t();
			this.mBottomLayout = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.Panel theButtonLayoutHack = new System.Windows.Forms.Panel();
			this.mButtonLayout = new System.Windows.Forms.FlowLayoutPanel();
			this.mPrintButton = new System.Windows.Forms.Button();
			this.mCreateAdventureButton = new System.Windows.Forms.Button();
			this.mCreateRouteButton = new System.Windows.Forms.Button();
			this.mInvertButton = new System.Windows.Forms.Button();
			this.mFilterButton = new System.Windows.Forms.Button();
			this.mCheckboxLayout = new System.Windows.Forms.FlowLayoutPanel();
			this.mCenterMapButton = new System.Windows.Forms.CheckBox();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			theTopLayout.SuspendLayout();
			theMainLayout.SuspendLayout();
			this.mStatsLayout.SuspendLayout();
			this.mMessageGroupBox.SuspendLayout();
			theMessageLabelLayout.SuspendLayout();
			this.mBottomLayout.SuspendLayout();
			theButtonLayoutHack.SuspendLayout();
			this.mButtonLayout.SuspendLayout();
			this.mCheckboxLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// theTopLayout
			// 
			resources_local.ApplyResources(theTopLayout, "theTopLayout");
			theTopLayout.Controls.Add(this.mName, 0, 0);
			theTopLayout.Controls.Add(this.mColor, 1, 0);
			theTopLayout.Name = "theTopLayout";
			// 
			// mName
			// 
			resources_local.ApplyResources(this.mName, "mName");
			this.mName.Name = "mName";
			this.mToolTip.SetToolTip(this.mName, resources_local.GetString("mName.ToolTip"));
			// 
			// mColor
			// 
			resources_local.ApplyResources(this.mColor, "mColor");
			this.mColor.FormattingEnabled = true;
			this.mColor.Name = "mColor";
			this.mToolTip.SetToolTip(this.mColor, resources_local.GetString("mColor.ToolTip"));
			// 
			// theMainLayout
			// 
			resources_local.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(this.mTrackPoints, 0, 2);
			theMainLayout.Controls.Add(theTopLayout, 0, 0);
			theMainLayout.Controls.Add(this.mStatsLayout, 0, 1);
			theMainLayout.Controls.Add(this.mBottomLayout, 0, 3);
			theMainLayout.Name = "theMainLayout";
			// 
			// mTrackPoints
			// 
			resources_local.ApplyResources(this.mTrackPoints, "mTrackPoints");
			this.mTrackPoints.MinimumSize = new System.Drawing.Size(100, 60);
			this.mTrackPoints.Name = "mTrackPoints";
			this.mTrackPoints.UseCompatibleStateImageBehavior = false;
			// 
			// mStatsLayout
			// 
			resources_local.ApplyResources(this.mStatsLayout, "mStatsLayout");
			this.mStatsLayout.Controls.Add(this.mMessageGroupBox, 0, 1);
			this.mStatsLayout.Controls.Add(this.mStatsPanel, 0, 0);
			this.mStatsLayout.Name = "mStatsLayout";
			// 
			// mMessageGroupBox
			// 
			resources_local.ApplyResources(this.mMessageGroupBox, "mMessageGroupBox");
			this.mMessageGroupBox.Controls.Add(theMessageLabelLayout);
			this.mMessageGroupBox.Name = "mMessageGroupBox";
			this.mMessageGroupBox.TabStop = false;
			// 
			// theMessageLabelLayout
			// 
			resources_local.ApplyResources(theMessageLabelLayout, "theMessageLabelLayout");
			theMessageLabelLayout.Controls.Add(this.mMessageLabel, 0, 0);
			theMessageLabelLayout.Name = "theMessageLabelLayout";
			// 
			// mMessageLabel
			// 
			resources_local.ApplyResources(this.mMessageLabel, "mMessageLabel");
			this.mMessageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mMessageLabel.MinimumSize = new System.Drawing.Size(0, 40);
			this.mMessageLabel.Name = "mMessageLabel";
			this.mMessageLabel.Click += new System.EventHandler(this.HandleTrackStatsMessageLabelClick);
			// 
			// mStatsPanel
			// 
			resources_local.ApplyResources(this.mStatsPanel, "mStatsPanel");
			this.mStatsPanel.MinimumSize = new System.Drawing.Size(0, 40);
			this.mStatsPanel.Name = "mStatsPanel";
			// 
			// mBottomLayout
			// 
			resources_local.ApplyResources(this.mBottomLayout, "mBottomLayout");
			this.mBottomLayout.Controls.Add(theButtonLayoutHack, 1, 0);
			this.mBottomLayout.Controls.Add(this.mCheckboxLayout, 0, 0);
			this.mBottomLayout.Name = "mBottomLayout";
			this.mBottomLayout.Resize += new System.EventHandler(this.HandleBottomLayoutResize);
			// 
			// theButtonLayoutHack
			// 
			resources_local.ApplyResources(theButtonLayoutHack, "theButtonLayoutHack");
			theButtonLayoutHack.Controls.Add(this.mButtonLayout);
			theButtonLayoutHack.Name = "theButtonLayoutHack";
			// 
			// mButtonLayout
			// 
			resources_local.ApplyResources(this.mButtonLayout, "mButtonLayout");
			this.mButtonLayout.Controls.Add(this.mPrintButton);
			this.mButtonLayout.Controls.Add(this.mCreateAdventureButton);
			this.mButtonLayout.Controls.Add(this.mCreateRouteButton);
			this.mButtonLayout.Controls.Add(this.mInvertButton);
			this.mButtonLayout.Controls.Add(this.mFilterButton);
			this.mButtonLayout.Name = "mButtonLayout";
			// 
			// mPrintButton
			// 
			resources_local.ApplyResources(this.mPrintButton, "mPrintButton");
			this.mPrintButton.Name = "mPrintButton";
			this.mPrintButton.UseVisualStyleBackColor = true;
			this.mPrintButton.Click += new System.EventHandler(this.HandlePrintClicked);
			// 
			// mCreateAdventureButton
			// 
			resources_local.ApplyResources(this.mCreateAdventureButton, "mCreateAdventureButton");
			this.mCreateAdventureButton.Name = "mCreateAdventureButton";
			this.mCreateAdventureButton.UseVisualStyleBackColor = true;
			this.mCreateAdventureButton.Click += new System.EventHandler(this.HandleCreateAdventureClick);
			// 
			// mCreateRouteButton
			// 
			resources_local.ApplyResources(this.mCreateRouteButton, "mCreateRouteButton");
			this.mCreateRouteButton.Name = "mCreateRouteButton";
			this.mCreateRouteButton.UseVisualStyleBackColor = true;
			this.mCreateRouteButton.Click += new System.EventHandler(this.HandleCreateRouteClicked);
			// 
			// mInvertButton
			// 
			resources_local.ApplyResources(this.mInvertButton, "mInvertButton");
			this.mInvertButton.Name = "mInvertButton";
			this.mInvertButton.UseVisualStyleBackColor = true;
			this.mInvertButton.Click += new System.EventHandler(this.HandleInvertClicked);
			// 
			// mFilterButton
			// 
			resources_local.ApplyResources(this.mFilterButton, "mFilterButton");
			this.mFilterButton.Name = "mFilterButton";
			this.mFilterButton.UseVisualStyleBackColor = true;
			this.mFilterButton.Click += new System.EventHandler(this.HandleFilterClicked);
			// 
			// mCheckboxLayout
			// 
			resources_local.ApplyResources(this.mCheckboxLayout, "mCheckboxLayout");
			this.mCheckboxLayout.Controls.Add(this.mCenterMapButton);
			this.mCheckboxLayout.Name = "mCheckboxLayout";
			// 
			// mCenterMapButton
			// 
			resources_local.ApplyResources(this.mCenterMapButton, "mCenterMapButton");
			this.mCenterMapButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.mCenterMapButton.Name = "mCenterMapButton";
			this.mCenterMapButton.UseVisualStyleBackColor = true;
			this.mCenterMapButton.Click += new System.EventHandler(this.HandleCenterMapClicked);
			// 
			// TrackPropertiesTab_t
			// 
			resources_local.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(theMainLayout);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.MinimumSize = new System.Drawing.Size(250, 150);
			this.Name = "TrackPropertiesTab_t";
			theTopLayout.ResumeLayout(false);
			theTopLayout.PerformLayout();
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			this.mStatsLayout.ResumeLayout(false);
			this.mStatsLayout.PerformLayout();
			this.mMessageGroupBox.ResumeLayout(false);
			this.mMessageGroupBox.PerformLayout();
			theMessageLabelLayout.ResumeLayout(false);
			theMessageLabelLayout.PerformLayout();
			this.mBottomLayout.ResumeLayout(false);
			this.mBottomLayout.PerformLayout();
			theButtonLayoutHack.ResumeLayout(false);
			theButtonLayoutHack.PerformLayout();
			this.mButtonLayout.ResumeLayout(false);
			this.mCheckboxLayout.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		private void Initialize() {
			mCenterMapButton.AutoSize = mFilterButton.AutoSize = mInvertButton.AutoSize = mCreateRouteButton.AutoSize = mPrintButton.AutoSize = mCreateAdventureButton.AutoSize = true;
			mCreateAdventureButton.Visible = Module1.GetApplicationFeatures().SupportDorlerenAdventures();
			mToolTip.SetToolTip(mCenterMapButton,Module1.GetResManager2().GetString("Center map on selected item(s)"));
			mTrackPoints.AutoCenterMap = Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks;
			mCenterMapButton.Checked = Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks;

			mMessageGroupBox.Text = Module1.GetResManager2().GetString("Statistics");
			mMessageGroupBox.SuspendLayout();
			mMessageLabel.Text = Module1.GetResManager2().GetString("Select multiple points");
			mMessageGroupBox.Visible = false;
			mMessageGroupBox.ResumeLayout();

			// Both the stats panel and the message box get the larger preferred height, for
			// example 60 when they prefer 52 and 60.
			int height = mStatsPanel.GetPreferredSize(Size.Empty).Height;
			height = Math.Max(height, mMessageGroupBox.GetPreferredSize(Size.Empty).Height);
			Size size = new Size(0, height);
			mStatsPanel.MinimumSize = size;
			mMessageGroupBox.MinimumSize = size;
		}
		#endregion  UI methods

		#region Event handlers
		private void HandleActiveTrackUpdated() {
			UpdateTrackStats();
		}

		private void HandleActiveTrackSubSelectionChanged() {
			UpdateTrackStatsAndLayout();
		}

		private void HandleColorControlChanged(object aSender, EventArgs aArgs) {
			// A negative index means no color is selected, so nothing is written to the track.
			if (mColor.SelectedIndex < 0 || mTrack == null || mIgnoreUpdates) return;

			try {
				mIgnoreUpdates = true;

				mTrack.Color = mColor.Color;
			} finally {
				mIgnoreUpdates = false;
			}
		}

		private void HandleColorDataChanged(object aSender, EventArgs aArgs) {
			if (mTrack == null || mIgnoreUpdates) return;

			try {
				mIgnoreUpdates = true;

				mColor.Color = mTrack.Color;
			} finally {
				mIgnoreUpdates = false;
			}
		}

		private void HandleUnitsUpdated() {
			UpdateTrackStats();
		}

		private void HandleCenterMapClicked(object aSender, EventArgs aArgs) {
			// The setting is toggled rather than read from Checked; Initialize sets the checkbox
			// from the same setting, so the two start equal.
			Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks = !Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks;
			mTrackPoints.AutoCenterMap = Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks;
		}

		private void HandlePrintClicked(object aSender, EventArgs aArgs) {
			Module1.GetUserDataEditor().PrintSelection();
		}

		private void HandleInvertClicked(object aSender, EventArgs aArgs) {
			Module1.GetUserDataEditor().InvertTrack();
		}

		private void HandleFilterClicked(object aSender, EventArgs aArgs) {
			Module1.GetUserDataEditor().FilterSelectedTrack();
		}

		private void HandleCreateRouteClicked(object aSender, EventArgs aArgs) {
			Module1.GetUserDataEditor().CreateDirectRoute();
		}

		private void HandleTrackStatsMessageLabelClick(object sender, EventArgs e) {
			// Clearing the point selection lets the message box, which asks for multiple points,
			// be dismissed by a click.
			mTrackPoints.ClearSelection();
		}

		private void HandleBottomLayoutResize(object sender, EventArgs e) {
			// Sums each control's width plus its left and right margins. For example, controls of
			// width 80 and 100 with 3-pixel margins give 86 + 106 = 192.
			int controlWidths = 0;

			foreach (Control ctl in mCheckboxLayout.Controls) {
				controlWidths += ctl.Margin.Left + ctl.Width + ctl.Margin.Right;
			}

			foreach (Control ctl in mButtonLayout.Controls) {
				controlWidths += ctl.Margin.Left + ctl.Width + ctl.Margin.Right;
			}

			// With the 192 total and a bottom layout 180 wide, the checkbox row wraps; at 200 wide
			// it does not.
			mCheckboxLayout.WrapContents = (mBottomLayout.Width < controlWidths);
		}

		#endregion // Event handlers

		private void HandleCreateAdventureClick(object sender, EventArgs e) {
		}

		#region Designer generated code
		private System.ComponentModel.IContainer components;
		private Native.PropertiesTextBox_t mName;
		private Native.ColorComboBox_t mColor;
		private System.Windows.Forms.TableLayoutPanel mStatsLayout;
		private TrackStatsPanel_t mStatsPanel;
		private System.Windows.Forms.GroupBox mMessageGroupBox;
		private System.Windows.Forms.Label mMessageLabel;
		private TrackPointsList_t mTrackPoints;
		private System.Windows.Forms.TableLayoutPanel mBottomLayout;
		private System.Windows.Forms.FlowLayoutPanel mCheckboxLayout;
		private System.Windows.Forms.CheckBox mCenterMapButton;
		private System.Windows.Forms.FlowLayoutPanel mButtonLayout;
		private System.Windows.Forms.Button mInvertButton;
		private System.Windows.Forms.Button mFilterButton;
		private System.Windows.Forms.Button mCreateRouteButton;
		private System.Windows.Forms.Button mCreateAdventureButton;
		private System.Windows.Forms.Button mPrintButton;
		private System.Windows.Forms.ToolTip mToolTip;

		#endregion

		#region IDisposable
		protected override void Dispose(bool aDisposing) {
			// On explicit disposal the designer components are released first, and the finally
			// block still disposes the base if that throws.
			if (aDisposing) {
				try {
					if (components != null)
						components.Dispose();
				}
				finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}

		
		#endregion		
	}
}
