/*
 * Shows the date and time used for tide predictions with the zone's UTC offset, plus a button that
 * opens the tide dialog viewer. The constructor builds the controls, sets localized captions and
 * fills the labels from the tide prediction time; after that the labels change only through
 * UpdateDateTime.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    internal class TidePredictionTimePanel_t : UserControl
    {
        #region Constructors

        public TidePredictionTimePanel_t()
        {
            // Stays false unless the whole constructor completes, which lets the finally block
            // tell success from an exception.
            bool aInitSuccess = false;

            try
            {
                InitializeComponent();

                mGroupBox.Text = Module1.GetResManager().GetString("Date and Time");
                mChangeDateTimeButton.Text = Module1.GetResManager().GetString("Change date and time");
                // The local time in the prediction zone, with the offset taken at that time, so
                // daylight saving is reflected.
                DateTime localTime = Module1.GetTidePredictionTimeInstance().LocalTime;
                TimeSpan offset = Module1.GetTidePredictionTimeInstance().Timezone.GetUtcOffset(localTime);

                UpdateDateTime(localTime, offset);
                aInitSuccess = true;
            }
            finally
            {
                if (!aInitSuccess)
                {
                    // On failure the half-built control is disposed; with no catch, the exception
                    // then goes on to the caller.
                    base.Dispose(true);
                }
            }
        }

        #endregion Constructors

        #region User Methods

        /// <summary>
        /// The local time is formatted as given and is not converted by the offset; the offset
        /// only appears in parentheses, for example "3:00:00 PM ( offset )".
        /// </summary>
        public void UpdateDateTime(DateTime aNewLocalDateTime, TimeSpan aUtcOffset)
        {
            mTidePredictionTimeLabel.Text = string.Format("{0} ( {1} )", aNewLocalDateTime.ToLongTimeString(), Module1.FormatUtcOffset(aUtcOffset));
            // The date label uses the long date form, with no offset shown.
            mTidePredictionDateLabel.Text = aNewLocalDateTime.ToLongDateString();
        }

        #endregion User Methods

        #region Helpers

        private void ReleaseComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void HandleChangeDateTimeButtonClick(object sender, EventArgs e)
        {
            // The button only opens the dialog; the labels change when UpdateDateTime is called.
            Module1.GetTideDialogViewerInstance().Show();
        }

        #endregion Helpers

        #region Initialization

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel;
            System.ComponentModel.ComponentResourceManager resources = null;

            theTableLayoutPanel = null;

            resources = new System.ComponentModel.ComponentResourceManager(typeof(TidePredictionTimePanel_t));
            this.mTidePredictionTimeLabel = new System.Windows.Forms.Label();
            this.mTidePredictionDateLabel = new System.Windows.Forms.Label();
            this.mChangeDateTimeButton = new System.Windows.Forms.Button();
            this.mGroupBox = new System.Windows.Forms.GroupBox();
            theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel.SuspendLayout();
            this.mGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTableLayoutPanel
            // 
            resources.ApplyResources(theTableLayoutPanel, "theTableLayoutPanel");
            theTableLayoutPanel.Controls.Add(this.mTidePredictionTimeLabel, 1, 1);
            theTableLayoutPanel.Controls.Add(this.mTidePredictionDateLabel, 1, 2);
            theTableLayoutPanel.Controls.Add(this.mChangeDateTimeButton, 1, 3);
            theTableLayoutPanel.Name = "theTableLayoutPanel";
            // 
            // mTidePredictionTimeLabel
            // 
            resources.ApplyResources(this.mTidePredictionTimeLabel, "mTidePredictionTimeLabel");
            this.mTidePredictionTimeLabel.Name = "mTidePredictionTimeLabel";
            // 
            // mTidePredictionDateLabel
            // 
            resources.ApplyResources(this.mTidePredictionDateLabel, "mTidePredictionDateLabel");
            this.mTidePredictionDateLabel.Name = "mTidePredictionDateLabel";
            // 
            // mChangeDateTimeButton
            // 
            resources.ApplyResources(this.mChangeDateTimeButton, "mChangeDateTimeButton");
            this.mChangeDateTimeButton.Name = "mChangeDateTimeButton";
            this.mChangeDateTimeButton.UseVisualStyleBackColor = true;
            this.mChangeDateTimeButton.Click += new System.EventHandler(this.HandleChangeDateTimeButtonClick);
            // 
            // mGroupBox
            // 
            resources.ApplyResources(this.mGroupBox, "mGroupBox");
            this.mGroupBox.Controls.Add(theTableLayoutPanel);
            this.mGroupBox.Name = "mGroupBox";
            this.mGroupBox.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGroupBox);
            this.MinimumSize = new System.Drawing.Size(190, 110);
            this.Name = "TidePredictionTimePanel_t";
            theTableLayoutPanel.ResumeLayout(false);
            theTableLayoutPanel.PerformLayout();
            this.mGroupBox.ResumeLayout(false);
            this.mGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Initialization

        #region Dispose

        #region C++ Methods

        #region Destructors

        #endregion Destructors

        #region Accessors

        #endregion Accessors

        #endregion C++ Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseComponents();
                }
                finally
                {
                    // Base disposal runs even if disposing the components throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion Protected Methods

        #endregion Dispose

        #region Member declarations

        private System.Windows.Forms.GroupBox mGroupBox;
        private System.Windows.Forms.Label mTidePredictionTimeLabel;
        private System.Windows.Forms.Label mTidePredictionDateLabel;
        private System.Windows.Forms.Button mChangeDateTimeButton;

        private System.ComponentModel.Container components = null;

        #endregion Member declarations
    }
}
