/*
 * Lets the user choose which track points to filter (the entire track or only the selected points)
 * and one of four filter kinds, each paired with its own input: a time value, a distance value, a
 * level slider, or a point count. Each filter radio button's CheckedChanged handler enables only
 * its own input, so only the chosen kind's input stays editable. Switching between entire track
 * and selected points recomputes the upper limit of the point-count box through DouglasFilterMax.
 * TrackFilterOptions_t holds the matching user-scoped settings.
 */
namespace bc
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Windows.Forms;
    using Native;

    /// <summary>
    /// A dialog box used to edit options related to track point filtering options.
    /// </summary>
    internal partial class TrackFilterDialog_t : BaseAppForm_t
    {
        private IContainer components;
        private TrackFilterOptions_t mOptions;
        private RadioButton mSelectedTrackPts;
        private RadioButton mEntireTrack;
        private RadioButton mTimeOption;
        private RadioButton mDistanceOption;
        private RadioButton mAutoOption;
        private RadioButton mDouglasFilterOption;
        private NumericTextBox_t mTime;
        private NumericTextBox_t mDistance;
        private TrackBar mAutoPointsLevel;
        private NumericTextBox_t mDouglasFilterPoints;
        private Label mUnitsLabel;
        private CheckBox mSaveOriginal;
        private Button mOk;
        private Button mCancel;
        private ToolTip mToolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On an explicit dispose the designer components are released first, and the finally
            // block makes sure the base form is still disposed even if that throws.
            if (disposing)
            {
                try
                {
                    if (null != components)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // From the finalizer the managed components are left alone and only the base form
                // is told to clean up.
                base.Dispose(false);
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackFilterDialog_t));
            TableLayoutPanel layout;
            TableLayoutPanel filterTypeLayout = null;
            TableLayoutPanel filterOnLayout;
            GroupBox trackSelection = null;
            FlowLayoutPanel buttonLayout;
            TableLayoutPanel sliderLayout = null;
            Label moreLabel;
            Label fewerLabel;
            GroupBox groupBox1;
            Label seconds;
            this.mEntireTrack = new System.Windows.Forms.RadioButton();
            this.mSelectedTrackPts = new System.Windows.Forms.RadioButton();
            this.mCancel = new System.Windows.Forms.Button();
            this.mOk = new System.Windows.Forms.Button();
            this.mTimeOption = new System.Windows.Forms.RadioButton();
            this.mDistanceOption = new System.Windows.Forms.RadioButton();
            this.mAutoOption = new System.Windows.Forms.RadioButton();
            this.mDouglasFilterOption = new System.Windows.Forms.RadioButton();
            this.mTime = new global::Native.NumericTextBox_t();
            this.mDistance = new global::Native.NumericTextBox_t();
            this.mAutoPointsLevel = new System.Windows.Forms.TrackBar();
            this.mDouglasFilterPoints = new global::Native.NumericTextBox_t();
            this.mUnitsLabel = new System.Windows.Forms.Label();
            this.mSaveOriginal = new System.Windows.Forms.CheckBox();
            layout = new System.Windows.Forms.TableLayoutPanel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            trackSelection = new System.Windows.Forms.GroupBox();
            filterOnLayout = new System.Windows.Forms.TableLayoutPanel();
            buttonLayout = new System.Windows.Forms.FlowLayoutPanel();
            filterTypeLayout = new System.Windows.Forms.TableLayoutPanel();
            moreLabel = new System.Windows.Forms.Label();
            fewerLabel = new System.Windows.Forms.Label();
            sliderLayout = new System.Windows.Forms.TableLayoutPanel();
            seconds = new System.Windows.Forms.Label();
            layout.SuspendLayout();
            trackSelection.SuspendLayout();
            filterOnLayout.SuspendLayout();
            buttonLayout.SuspendLayout();
            groupBox1.SuspendLayout();
            filterTypeLayout.SuspendLayout();
            sliderLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAutoPointsLevel)).BeginInit();
            this.SuspendLayout();
            //// theMainLayout
            resources.ApplyResources(layout, "theMainLayout");
            layout.Controls.Add(trackSelection, 0, 0);
            layout.Controls.Add(buttonLayout, 1, 2);
            layout.Controls.Add(groupBox1, 0, 1);
            layout.Controls.Add(this.mSaveOriginal, 0, 2);
            layout.Name = "theMainLayout";
            //// theTrackSelectionGroupBox
            resources.ApplyResources(trackSelection, "theTrackSelectionGroupBox");
            layout.SetColumnSpan(trackSelection, 2);
            trackSelection.Controls.Add(filterOnLayout);
            trackSelection.Name = "theTrackSelectionGroupBox";
            trackSelection.TabStop = false;
            //// theFilterOnLayout
            resources.ApplyResources(filterOnLayout, "theFilterOnLayout");
            filterOnLayout.Controls.Add(this.mEntireTrack, 1, 0);
            filterOnLayout.Controls.Add(this.mSelectedTrackPts, 3, 0);
            filterOnLayout.Name = "theFilterOnLayout";
            //// mEntireTrack
            resources.ApplyResources(this.mEntireTrack, "mEntireTrack");
            this.mEntireTrack.CausesValidation = false;
            this.mEntireTrack.Name = "mEntireTrack";
            this.mEntireTrack.TabStop = true;
            this.mEntireTrack.UseVisualStyleBackColor = true;
            this.mEntireTrack.CheckedChanged += new System.EventHandler(this.HandleFilterTrackPtsChanged);
            //// mSelectedTrackPts
            resources.ApplyResources(this.mSelectedTrackPts, "mSelectedTrackPts");
            this.mSelectedTrackPts.CausesValidation = false;
            this.mSelectedTrackPts.Name = "mSelectedTrackPts";
            this.mSelectedTrackPts.TabStop = true;
            this.mSelectedTrackPts.UseVisualStyleBackColor = true;
            this.mSelectedTrackPts.CheckedChanged += new System.EventHandler(this.HandleFilterTrackPtsChanged);
            //// theButtonLayout
            resources.ApplyResources(buttonLayout, "theButtonLayout");
            buttonLayout.Controls.Add(this.mCancel);
            buttonLayout.Controls.Add(this.mOk);
            buttonLayout.Name = "theButtonLayout";
            //// mCancel
            this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            //// mOk
            resources.ApplyResources(this.mOk, "mOk");
            this.mOk.Name = "mOk";
            this.mOk.UseVisualStyleBackColor = true;
            this.mOk.Click += new System.EventHandler(this.HandleOkClicked);
            //// theFilterTypeGroupBox
            resources.ApplyResources(groupBox1, "theFilterTypeGroupBox");
            layout.SetColumnSpan(groupBox1, 2);
            groupBox1.Controls.Add(filterTypeLayout);
            groupBox1.Name = "theFilterTypeGroupBox";
            groupBox1.TabStop = false;
            //// theFilterTypeLayout
            resources.ApplyResources(filterTypeLayout, "theFilterTypeLayout");
            filterTypeLayout.Controls.Add(this.mTimeOption, 1, 0);
            filterTypeLayout.Controls.Add(this.mDistanceOption, 1, 1);
            filterTypeLayout.Controls.Add(this.mAutoOption, 1, 2);
            filterTypeLayout.Controls.Add(this.mDouglasFilterOption, 1, 3);
            filterTypeLayout.Controls.Add(this.mTime, 2, 0);
            filterTypeLayout.Controls.Add(this.mDistance, 2, 1);
            filterTypeLayout.Controls.Add(sliderLayout, 2, 2);
            filterTypeLayout.Controls.Add(this.mDouglasFilterPoints, 2, 3);
            filterTypeLayout.Controls.Add(seconds, 3, 0);
            filterTypeLayout.Controls.Add(this.mUnitsLabel, 3, 1);
            filterTypeLayout.Name = "theFilterTypeLayout";
            //// mTimeOption
            resources.ApplyResources(this.mTimeOption, "mTimeOption");
            this.mTimeOption.CausesValidation = false;
            this.mTimeOption.Name = "mTimeOption";
            this.mTimeOption.TabStop = true;
            this.mTimeOption.UseVisualStyleBackColor = true;
            this.mTimeOption.CheckedChanged += new System.EventHandler(this.HandleTimeCheckedChanged);
            //// mDistanceOption
            resources.ApplyResources(this.mDistanceOption, "mDistanceOption");
            this.mDistanceOption.CausesValidation = false;
            this.mDistanceOption.Name = "mDistanceOption";
            this.mDistanceOption.TabStop = true;
            this.mDistanceOption.UseVisualStyleBackColor = true;
            this.mDistanceOption.CheckedChanged += new System.EventHandler(this.HandleDistanceCheckedChanged);
            //// mAutoOption
            resources.ApplyResources(this.mAutoOption, "mAutoOption");
            this.mAutoOption.CausesValidation = false;
            this.mAutoOption.Name = "mAutoOption";
            this.mAutoOption.TabStop = true;
            this.mAutoOption.UseVisualStyleBackColor = true;
            this.mAutoOption.CheckedChanged += new System.EventHandler(this.HandleAutomaticCheckChanged);
            //// mDouglasFilterOption
            resources.ApplyResources(this.mDouglasFilterOption, "mDouglasFilterOption");
            this.mDouglasFilterOption.CausesValidation = false;
            this.mDouglasFilterOption.Name = "mDouglasFilterOption";
            this.mDouglasFilterOption.TabStop = true;
            this.mDouglasFilterOption.UseVisualStyleBackColor = true;
            this.mDouglasFilterOption.CheckedChanged += new System.EventHandler(this.HandleMaxPointsCheckChanged);
            //// mTime
            resources.ApplyResources(this.mTime, "mTime");
            this.mTime.Name = "mTime";
            //// mDistance
            resources.ApplyResources(this.mDistance, "mDistance");
            this.mDistance.Name = "mDistance";
            //// theSliderLayout
            resources.ApplyResources(sliderLayout, "theSliderLayout");
            filterTypeLayout.SetColumnSpan(sliderLayout, 2);
            sliderLayout.Controls.Add(fewerLabel, 0, 0);
            sliderLayout.Controls.Add(moreLabel, 2, 0);
            sliderLayout.Controls.Add(this.mAutoPointsLevel, 1, 0);
            sliderLayout.Name = "theSliderLayout";
            //// theFewerLabel
            resources.ApplyResources(fewerLabel, "theFewerLabel");
            fewerLabel.Name = "theFewerLabel";
            //// theMoreLabel
            resources.ApplyResources(moreLabel, "theMoreLabel");
            moreLabel.Name = "theMoreLabel";
            //// mAutoPointsLevel
            resources.ApplyResources(this.mAutoPointsLevel, "mAutoPointsLevel");
            this.mAutoPointsLevel.Name = "mAutoPointsLevel";
            this.mAutoPointsLevel.TickStyle = System.Windows.Forms.TickStyle.Both;
            //// mDouglasFilterPoints
            resources.ApplyResources(this.mDouglasFilterPoints, "mDouglasFilterPoints");
            this.mDouglasFilterPoints.Name = "mDouglasFilterPoints";
            //// theSecondsLabel
            resources.ApplyResources(seconds, "theSecondsLabel");
            seconds.Name = "theSecondsLabel";
            //// mUnitsLabel
            resources.ApplyResources(this.mUnitsLabel, "mUnitsLabel");
            this.mUnitsLabel.Name = "mUnitsLabel";
            //// mSaveOriginal
            resources.ApplyResources(this.mSaveOriginal, "mSaveOriginal");
            this.mSaveOriginal.Name = "mSaveOriginal";
            this.mSaveOriginal.UseVisualStyleBackColor = true;
            //// TrackFilterDialog_t
            this.AcceptButton = this.mOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(layout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "TrackFilterDialog_t";
            layout.ResumeLayout(false);
            layout.PerformLayout();
            trackSelection.ResumeLayout(false);
            trackSelection.PerformLayout();
            filterOnLayout.ResumeLayout(false);
            filterOnLayout.PerformLayout();
            buttonLayout.ResumeLayout(false);
            buttonLayout.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            filterTypeLayout.ResumeLayout(false);
            filterTypeLayout.PerformLayout();
            sliderLayout.ResumeLayout(false);
            sliderLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAutoPointsLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// WinForms raises CheckedChanged on both the button losing its check and the one gaining
        /// it. One switch therefore disables the old input and enables the new one through these
        /// handlers.
        /// </summary>
        private void HandleTimeCheckedChanged(object sender, EventArgs e)
        {
            mTime.Enabled = mTimeOption.Checked;
        }

        private void HandleDistanceCheckedChanged(object sender, EventArgs e)
        {
            mDistance.Enabled = mDistanceOption.Checked;
        }

        private void HandleAutomaticCheckChanged(object sender, EventArgs e)
        {
            mAutoPointsLevel.Enabled = mAutoOption.Checked;
        }

        private void HandleMaxPointsCheckChanged(object sender, EventArgs e)
        {
            mDouglasFilterPoints.Enabled = mDouglasFilterOption.Checked;
        }

        /// <summary>
        /// Wired to both mEntireTrack and mSelectedTrackPts, so one switch runs this twice, once
        /// for each button.
        /// </summary>
        private void HandleFilterTrackPtsChanged(object sender, EventArgs e)
        {
            decimal NewMaxTrackPoints = this.DouglasFilterMax();

            // Example: with mEntireTrack checked the box's Maximum becomes 10000.
            this.mDouglasFilterPoints.Maximum = NewMaxTrackPoints;
        }

        private int DouglasFilterMax()
        {
            int ToReturn;

            // The whole track gets a fixed cap of 10000 points. Otherwise the cap is whatever
            // SelectionDifference returns for the current selection.
            if (mEntireTrack.Checked)
            {
                ToReturn = 10000;
            }
            else
            {
                ToReturn = SelectionDifference();
            }

            return ToReturn;
        }
    }

    /// <summary>
    /// Each property reads and writes the settings store under a key equal to its own name, and the
    /// values are serialized as strings. Defaults are 1 for both thresholds, 0 for the auto level
    /// and filter type, 3 for the point count, and false for saving the original.
    /// </summary>
    internal class TrackFilterOptions_t : ApplicationSettingsBase
    {
        [UserScopedSetting, DefaultSettingValue("1"), SettingsSerializeAs(SettingsSerializeAs.String)]
        public decimal TimeFilterThreshold
        {
            get
            {
                // Convert turns the stored value back into the property's type. The other getters
                // do the same for int and bool.
                return Convert.ToDecimal(this["TimeFilterThreshold"]);
            }
            set
            {
                this["TimeFilterThreshold"] = value;
            }
        }

        [SettingsSerializeAs(SettingsSerializeAs.String), DefaultSettingValue("1"), UserScopedSetting]
        public decimal DistanceFilterThreshold
        {
            get
            {
                return Convert.ToDecimal(this["DistanceFilterThreshold"]);
            }
            set
            {
                this["DistanceFilterThreshold"] = value;
            }
        }

        [SettingsSerializeAs(SettingsSerializeAs.String), DefaultSettingValue("0"), UserScopedSetting]
        public int AutoFilterLevel
        {
            get
            {
                return Convert.ToInt32(this["AutoFilterLevel"]);
            }
            set
            {
                this["AutoFilterLevel"] = value;
            }
        }

        [SettingsSerializeAs(SettingsSerializeAs.String), DefaultSettingValue("3"), UserScopedSetting]
        public int DouglasFilterPoints
        {
            get
            {
                return Convert.ToInt32(this["DouglasFilterPoints"]);
            }
            set
            {
                this["DouglasFilterPoints"] = value;
            }
        }

        [DefaultSettingValue("0"), SettingsSerializeAs(SettingsSerializeAs.String), UserScopedSetting]
        public int FilterType
        {
            get
            {
                return Convert.ToInt32(this["FilterType"]);
            }
            set
            {
                this["FilterType"] = value;
            }
        }

        [SettingsSerializeAs(SettingsSerializeAs.String), DefaultSettingValue("false"), UserScopedSetting]
        public bool SaveOriginalTrack
        {
            get
            {
                return Convert.ToBoolean(this["SaveOriginalTrack"]);
            }
            set
            {
                this["SaveOriginalTrack"] = value;
            }
        }
    }
}
