/*
 * Hosts one tide or current station in a resizable dialog with three tabs (profile graph, extremes
 * list, paged notes) plus day/week, station-timezone and show-prediction-time controls. The
 * constructor builds the tab pages, runs the designer setup, localizes texts and docks one tab
 * control into each page. It then subscribes to app-wide units, geo-settings and prediction-time
 * events and shows the station. The units and geo-settings handlers redraw the profile and data
 * tabs from mTideCurrentTag, passing the show-time box state so the marker's visibility survives.
 * A user close only hides the form, so one instance is reused.
 */
namespace bc
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Dialog showing a tide or current station's profile, data and notes.
	/// </summary>
	internal partial class TideCurrentDialog_t : BaseAppForm_t
	{
		#region Gui + Components
		private System.Windows.Forms.TabControl mTabControl;
		private System.Windows.Forms.TabPage mTideProfilePage;
		private System.Windows.Forms.TabPage mTideDataPage;
		private System.Windows.Forms.TabPage mTideNotesPage;
		private bc.TideProfileTab_t mProfileControl;
		private bc.TideDataTab_t mDataControl;
		private bc.TideNotesTab_t mNotesControl;
		private System.Windows.Forms.TableLayoutPanel mMainLayout;
		private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
		private System.Windows.Forms.RadioButton mDayRadioButton;
		private System.Windows.Forms.RadioButton mWeekRadioButton;
		private System.Windows.Forms.CheckBox mUseStationTimeZoneCheckBox;
		private bc.TidePredictionTimePanel_t mTidePredictionTimePanel;
        private CheckBox mShowTidePredictionTimeCheckBox;
        private ToolTip mToolTip;
        private IContainer components;
		#endregion

		#region Private Member Variables

        /// <summary>
        /// Stays null until a tag is assigned. The handlers pass it to the tabs without checking,
        /// and HandleUseStationTimeZoneChanged dereferences it, so it must be set before the
        /// station-timezone box can change.
        /// </summary>
        private TideCurrentTagIntf_t mTideCurrentTag = null;

        /// <summary>
        /// Holds DateTime.MinValue until UpdateGraphTime stores the result of GetLocalGraphTime.
        /// </summary>
        private DateTime mGraphDateTime = new DateTime();

		#endregion // Private Member Variables

		#region Public Interface
		/// <summary>
		/// Creates the dialog for the given tide station
		/// </summary>
        public unsafe TideCurrentDialog_t(Form aOwner, Globals.TideStation* aTideStation)
			: base(aOwner)
		{
            // The pages and tab contents are built here rather than in InitializeComponent, and
            // are attached to mTabControl only after InitializeComponent has created it.
            mTideProfilePage = new TabPage();
            mTideDataPage = new TabPage();
            mTideNotesPage = new TabPage();
            mProfileControl = new TideProfileTab_t();
            mDataControl = new TideDataTab_t();
            mNotesControl = new TideNotesTab_t();

		    InitializeComponent();

		    // Set after InitializeComponent so it replaces any border style the designer resources
		    // applied to the form.
		    this.FormBorderStyle = FormBorderStyle.Sizable;

			this.mDayRadioButton.Text = Module1.GetResManager2().GetString("Day");
			this.mWeekRadioButton.Text = Module1.GetResManager2().GetString("Week");
			this.mUseStationTimeZoneCheckBox.Text = Module1.GetResManager().GetString("Use Station Timezone");
            this.mShowTidePredictionTimeCheckBox.Text = Module1.GetResManager2().GetString("Display Tide/Current Prediction Time on Graph");

            #region TidePage

            mTideProfilePage.Dock = DockStyle.Fill;
            mTideProfilePage.Location = new System.Drawing.Point(3, 3);
            mTideProfilePage.Name = "mTidePropertiesPage";
            mTideProfilePage.Size = new System.Drawing.Size(542, 125);
            mTideProfilePage.TabIndex = 1;
            mTideProfilePage.Text = Module1.GetResManager().GetString("Profile");
            mTideProfilePage.UseVisualStyleBackColor = true;

            #endregion

            #region Data Page

            mTideDataPage.Dock = DockStyle.Fill;
            mTideDataPage.Location = new System.Drawing.Point(3, 3);
            mTideDataPage.Name = "mTideDataPage";
            mTideDataPage.Size = new System.Drawing.Size(542, 125);
            mTideDataPage.TabIndex = 2;
            mTideDataPage.Text = Module1.GetResManager2().GetString("Properties");
            mTideDataPage.UseVisualStyleBackColor = true;

            #endregion

            #region NotesPage

            this.mTideNotesPage.Dock = DockStyle.Fill;
            this.mTideNotesPage.Location = new System.Drawing.Point(4, 22);
            this.mTideNotesPage.Name = "mTideNotesPage";
            this.mTideNotesPage.Size = new System.Drawing.Size(542, 125);
            this.mTideNotesPage.TabIndex = 4;
            this.mTideNotesPage.Text = Module1.GetResManager2().GetString("Notes");
            this.mTideNotesPage.UseVisualStyleBackColor = true;

            #endregion

            mTabControl.Controls.Add( this.mTideProfilePage );
            mTabControl.Controls.Add( this.mTideDataPage );
            mTabControl.Controls.Add( this.mTideNotesPage );

            // Each call docks the control to fill, clears the page and adds the control, so every
            // page holds only its one control.
            DisplayControl(mTideNotesPage, mNotesControl);
            DisplayControl(mTideDataPage, mDataControl);
            DisplayControl(mTideProfilePage, mProfileControl);

            // set selection to profile tab page
            mTabControl.SelectTab(mTideProfilePage);

            // These four handlers go to shared app-wide objects. Because closing only hides the
            // form, they keep firing while the dialog is hidden.
            Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += this.HandleUnitsUpdated;
            Module1.GetGeoSettingsEvents().GeoSettingsChanged += this.HandleGeoSettingsChanged;


            Module1.GetTidePredictionTimeInstance().TimeChanged += this.HandleTidePredictionLocalTimeChanged;
            Module1.GetTidePredictionTimeInstance().TimeZoneChanged += this.HandleTidePredictionTimeZoneChanged;
            
            
            ShowPrediction(aTideStation);
            // The designer sets the show-time box to Checked before wiring its CheckedChanged
            // handler, so that handler never fired. Calling it here shows the profile's time
            // marker and sets the matching tooltip.
            HandleShowTidePredictionTimeChanged(this, EventArgs.Empty);
		}
		public bool UseStationTimeZone()
		{
			return mUseStationTimeZoneCheckBox.Checked;
		}
		/// <summary>
		/// Returns 7 when the week option is checked, else 1. The designer checks the day option,
		/// so a new dialog starts at 1.
		/// </summary>
		public int Days()
		{
			int theDays;
			if( mWeekRadioButton.Checked )
				theDays = 7;
			else
				theDays = 1;

			return theDays;
		}
        public TideCurrentTagIntf_t TideCurrentTag
        {
            get { return this.mTideCurrentTag; }
        }

		#endregion // Public Interface

		#region Protected Helper methods

		/// <summary>
		/// Escape hides the dialog the same way closing does, keeping the instance for reuse.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Escape)
				this.HideForm();
		}

		private void HandleFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.HideForm();

			// show it again instead of dispose
			if( e.CloseReason == CloseReason.UserClosing)
			{
				// Only a user close is cancelled. Other reasons, such as Windows shutdown or the
				// owner closing, still let the form close after it has been hidden.
				e.Cancel = true;
			}	

		}

        /// <summary>
        /// Hands the tag's UserUtcOffset and the new box state to Module1.IsUserUtcOffsetSet, then
        /// refreshes the tooltip before the statistics are rebuilt.
        /// </summary>
        private unsafe void HandleUseStationTimeZoneChanged(object sender, EventArgs e)
        {
            Module1.IsUserUtcOffsetSet(this.mTideCurrentTag.UserUtcOffset, this.UseStationTimeZone());

            this.UpdateUseStationTimeZoneToolTip();

            this.ResetTideStats(); //This should happen after resetting the offset

        }

        private void HandleShowTidePredictionTimeChanged(object sender, EventArgs e)
        {
            this.UpdateShowTidePredictionTimeToolTip();
        }

        /// <summary>
        /// Redraws both tabs in the new units, with the profile keeping the marker state of the
        /// show-time box.
        /// </summary>
        private void HandleUnitsUpdated()
        {
            this.mProfileControl.Display(this.mTideCurrentTag, this.mShowTidePredictionTimeCheckBox.Checked);
            this.mDataControl.Display(this.mTideCurrentTag);
        }

        /// <summary>
        /// A prediction time-zone change rebuilds the statistics through ResetTideStats, whereas a
        /// units or geo-settings change only redraws.
        /// </summary>
        private void HandleTidePredictionTimeZoneChanged()
        {
            this.ResetTideStats();
        }

        private void HandleGeoSettingsChanged()
        {
            this.mProfileControl.Display(this.mTideCurrentTag, this.mShowTidePredictionTimeCheckBox.Checked);
            this.mDataControl.Display(this.mTideCurrentTag);
        }

        

		/// <summary>
		/// Owner must be non-null here, or Activate throws NullReferenceException.
		/// </summary>
		private void HideForm()
		{
			this.Hide();
			this.Owner.Activate();
		}

		private void DisplayControl(TabPage aPage, Control aControl)
		{
			aControl.Dock = System.Windows.Forms.DockStyle.Fill;
			aPage.Controls.Clear();
			aPage.Controls.Add(aControl);
		}

		
        private void UpdateGraphTime()
        {
            DateTime theLocalGraphTime = this.GetLocalGraphTime();
            this.mGraphDateTime = theLocalGraphTime;
        }

        /// <summary>
        /// The tooltip names the choice a click would switch to. When the box is checked it reads
        /// "Use Tide Prediction Timezone"; when unchecked it reads "Use Station Timezone".
        /// </summary>
        private void UpdateUseStationTimeZoneToolTip()
        {

            string theToolTipText = null;
            if (this.UseStationTimeZone())
            {
                theToolTipText = Module1.GetResManager().GetString("Use Tide Prediction Timezone");
            }
            else
            {
                theToolTipText = Module1.GetResManager().GetString("Use Station Timezone");
            }

            this.mToolTip.SetToolTip(this.mUseStationTimeZoneCheckBox, theToolTipText);
        }

        /// <summary>
        /// Besides setting the tooltip, this shows or hides the time marker on the profile graph.
        /// The tooltip again describes what a click would do.
        /// </summary>
        private void UpdateShowTidePredictionTimeToolTip()
        {
            string theToolTipText = null;
            if (this.mShowTidePredictionTimeCheckBox.Checked)
            {
                this.mProfileControl.ShowSelectedTime();
                theToolTipText = Module1.GetResManager2().GetString("Do not display Tide/Current Prediction Time on Graph");
            }
            else
            {
                this.mProfileControl.HideSelectedTime();
                theToolTipText = Module1.GetResManager2().GetString("Display Tide/Current Prediction Time on Graph");
            }

            this.mToolTip.SetToolTip(this.mShowTidePredictionTimeCheckBox, theToolTipText);
        }

		/// <summary>
        /// Gets the local graph time.
		/// </summary>
        private DateTime GetLocalGraphTime()
        {
	        DateTime theLocalGraphTime = new DateTime();
	        // Example: a prediction UtcTime of 12:00 with a station offset of -5 hours gives
	        // 07:00. With the box unchecked, the prediction time's own LocalTime is used
	        // unchanged.
	        if( UseStationTimeZone() )
	        {
		        //The Tide Prediction time plus the UTC offset of the that station, provides the local time at that station
		        TimeSpan theUtcOffset = GetUtcOffset();
				DateTime theTideUtcTime = Module1.GetTidePredictionTimeInstance().UtcTime;
				theLocalGraphTime = theTideUtcTime + theUtcOffset;
	        }
	        else
	        {
				DateTime theTideLocalTime = Module1.GetTidePredictionTimeInstance().LocalTime;
		        theLocalGraphTime = theTideLocalTime;
	        }
	        return theLocalGraphTime;
        }



		#endregion // Protected Helper methods

		#region Dispose & InitializeComponent
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// ReleaseComponents runs inside try so base.Dispose(true) still runs if it throws. A
			// finalizer call (disposing false) skips the managed cleanup.
			if( disposing )
			{
				try
				{
					this.ReleaseComponents();
				}
				finally
				{
					base.Dispose (true);
				}
			}
			else
				base.Dispose (false);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.TideCurrentDialog_t));
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mDayRadioButton = new System.Windows.Forms.RadioButton();
            this.mTidePredictionTimePanel = new bc.TidePredictionTimePanel_t();
            this.mWeekRadioButton = new System.Windows.Forms.RadioButton();
            this.mUseStationTimeZoneCheckBox = new System.Windows.Forms.CheckBox();
            this.mShowTidePredictionTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mMainLayout.SuspendLayout();
            this.mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mTabControl, 0, 0);
            this.mMainLayout.Controls.Add(this.mTableLayoutPanel, 0, 1);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mDayRadioButton, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mWeekRadioButton, 1, 0);
            this.mTableLayoutPanel.Controls.Add(this.mUseStationTimeZoneCheckBox, 0, 1);
            this.mTableLayoutPanel.Controls.Add(this.mShowTidePredictionTimeCheckBox, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mTidePredictionTimePanel, 2, 0);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mDayRadioButton
            // 
            resources.ApplyResources(this.mDayRadioButton, "mDayRadioButton");
            this.mDayRadioButton.Checked = true;
            this.mDayRadioButton.Name = "mDayRadioButton";
            this.mDayRadioButton.TabStop = true;
            this.mDayRadioButton.UseVisualStyleBackColor = true;
            this.mDayRadioButton.CheckedChanged += new System.EventHandler(this.HandleDayWeekChoiceChanged);
            // 
            // mTidePredictionTimePanel
            // 
            resources.ApplyResources(this.mTidePredictionTimePanel, "mTidePredictionTimePanel");
            this.mTidePredictionTimePanel.MinimumSize = new System.Drawing.Size(190, 110);
            this.mTidePredictionTimePanel.Name = "mTidePredictionTimePanel";
            this.mTableLayoutPanel.SetRowSpan(this.mTidePredictionTimePanel, 3);
            this.mTidePredictionTimePanel.TabStop = true;
            // 
            // mWeekRadioButton
            // 
            resources.ApplyResources(this.mWeekRadioButton, "mWeekRadioButton");
            this.mWeekRadioButton.Name = "mWeekRadioButton";
            this.mWeekRadioButton.TabStop = true;
            this.mWeekRadioButton.UseVisualStyleBackColor = true;
            // 
            // mUseStationTimeZoneCheckBox
            // 
            resources.ApplyResources(this.mUseStationTimeZoneCheckBox, "mUseStationTimeZoneCheckBox");
            this.mTableLayoutPanel.SetColumnSpan(this.mUseStationTimeZoneCheckBox, 2);
            this.mUseStationTimeZoneCheckBox.Name = "mUseStationTimeZoneCheckBox";
            this.mUseStationTimeZoneCheckBox.UseVisualStyleBackColor = true;
            this.mUseStationTimeZoneCheckBox.CheckedChanged += new System.EventHandler(this.HandleUseStationTimeZoneChanged);
            // 
            // mShowTidePredictionTimeCheckBox
            // 
            resources.ApplyResources(this.mShowTidePredictionTimeCheckBox, "mShowTidePredictionTimeCheckBox");
            this.mShowTidePredictionTimeCheckBox.Checked = true;
            this.mShowTidePredictionTimeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTableLayoutPanel.SetColumnSpan(this.mShowTidePredictionTimeCheckBox, 2);
            this.mShowTidePredictionTimeCheckBox.Name = "mShowTidePredictionTimeCheckBox";
            this.mShowTidePredictionTimeCheckBox.UseVisualStyleBackColor = true;
            this.mShowTidePredictionTimeCheckBox.CheckedChanged += new System.EventHandler(this.HandleShowTidePredictionTimeChanged);
            // 
            // TideCurrentDialog_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainLayout);
            this.DoubleBuffered = true;
            this.Name = "TideCurrentDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.mMainLayout.ResumeLayout(false);
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
