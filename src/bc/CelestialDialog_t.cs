/*
 * Builds a dialog whose outer table holds a picture with a label, a sun and moon picture, a tide
 * prediction time panel and a grid of rise and set labels, and keeps the panel and predictions in
 * step with the shared tide prediction time. Each time handler reads the instance's local time,
 * takes its zone's offset at that moment, updates the panel, then recomputes predictions. Disposal
 * nests its steps so each runs even if an earlier one throws.
 */
namespace bc
{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


internal partial class CelestialDialog_t : BaseAppForm_t
{

  private TableLayoutPanel mOuterLayout;
  #region Celestial Groupbox Controls
  private TableLayoutPanel mControlsLayout;
  PictureBox mMoonPicBox;
  private Label mMoonPhaseLabel;
  #endregion Celestial Groupbox Controls
  private TableLayoutPanel mSunMoonLayout;
  private PictureBox mSunMoonPictureBox;
  private TableLayoutPanel mSunLayout;
  private PictureBox mSunPictureBox;
  private Label mSunriseTitle;
  private Label mSunriseLabel;
  private Label mSunsetTitle;
  private Label mSunSetLabel;
  private TableLayoutPanel mMoonLayout;
  private PictureBox mMoonPictureBox;
  private Label mMoonriseTitle;
  private Label mMoonriseLabel;
  private Label mMoonsetTitle;
  private Label mMoonsetLabel;
  /// <summary>
  /// Owned by this dialog: disposed last, after the base form, and only when disposing.
  /// </summary>
  readonly Native.NativeUtcOffsetHandle mUserUtcOffset;
  private TidePredictionTimePanel_t mTidePredictionTimePanel;
/// <summary>Required designer variable.</summary>
private Container components;


private void HandleTidePredictionLocalTimeChanged(bool aClockTicked)
{
var time = Module1.GetTidePredictionTimeInstance().LocalTime;
// The offset is taken at the local time itself, so daylight saving is reflected.
var offset = Module1.GetTidePredictionTimeInstance().Timezone.GetUtcOffset(time);
mTidePredictionTimePanel.UpdateDateTime(time, offset);
this.UpdatePredictions();
}


/// <summary>
/// A new zone changes both the displayed local time and its offset, so the refresh matches a time
/// change.
/// </summary>
private void HandleTidePredictionTimeZoneChanged()
{
var time = Module1.GetTidePredictionTimeInstance().LocalTime;
var offset = Module1.GetTidePredictionTimeInstance().Timezone.GetUtcOffset(time);
mTidePredictionTimePanel.UpdateDateTime(time, offset);
this.UpdatePredictions();
}


private void InitializeComponent()
{
ComponentResourceManager resources = new ComponentResourceManager(typeof(CelestialDialog_t));

#region Celestial Control Layout
this.mControlsLayout = new TableLayoutPanel();
this.mMoonPicBox = new System.Windows.Forms.PictureBox();
this.mMoonPhaseLabel = new Label();
#endregion Celestial Control Layout

this.mSunMoonLayout = new TableLayoutPanel();
this.mSunLayout = new TableLayoutPanel();
this.mSunPictureBox = new PictureBox();
this.mSunriseTitle = new Label();
this.mSunriseLabel = new Label();
this.mSunsetTitle = new Label();
this.mSunSetLabel = new Label();
this.mMoonLayout = new TableLayoutPanel();
this.mMoonPictureBox = new PictureBox();
this.mMoonriseTitle = new Label();
this.mMoonriseLabel = new Label();
this.mMoonsetTitle = new Label();
this.mMoonsetLabel = new Label();
this.mSunMoonPictureBox = new PictureBox();
this.mOuterLayout = new TableLayoutPanel();
this.mTidePredictionTimePanel = new bc.TidePredictionTimePanel_t();
this.mControlsLayout.SuspendLayout();
((ISupportInitialize)this.mMoonPicBox).BeginInit();
this.mSunMoonLayout.SuspendLayout();
this.mSunLayout.SuspendLayout();
((ISupportInitialize)this.mSunPictureBox).BeginInit();
this.mMoonLayout.SuspendLayout();
((ISupportInitialize)this.mMoonPictureBox).BeginInit();
((ISupportInitialize)this.mSunMoonPictureBox).BeginInit();
this.mOuterLayout.SuspendLayout();
this.SuspendLayout();
//
// mControlsLayout
//
resources.ApplyResources(this.mControlsLayout, "mControlsLayout");
this.mControlsLayout.BackColor = System.Drawing.SystemColors.ControlLightLight;
this.mControlsLayout.Controls.Add(this.mMoonPicBox, 0, 0);
this.mControlsLayout.Controls.Add(this.mMoonPhaseLabel, 0, 1);
this.mControlsLayout.Name = "mControlsLayout";
//
// mMoonPicBox
//
resources.ApplyResources(this.mMoonPicBox, "mMoonPicBox");
this.mMoonPicBox.Name = "mMoonPicBox";
this.mMoonPicBox.TabStop = false;
//
// mMoonPhaseLabel
//
resources.ApplyResources(this.mMoonPhaseLabel, "mMoonPhaseLabel");
this.mMoonPhaseLabel.MaximumSize = new System.Drawing.Size(100, 0);
this.mMoonPhaseLabel.Name = "mMoonPhaseLabel";
//
// mSunMoonLayout
//
resources.ApplyResources(this.mSunMoonLayout, "mSunMoonLayout");
this.mSunMoonLayout.Controls.Add((Control)this.mSunLayout, 0, 0);
this.mSunMoonLayout.Controls.Add((Control)this.mMoonLayout, 0, 1);
this.mSunMoonLayout.Name = "mSunMoonLayout";
//
// mSunLayout
//
resources.ApplyResources(this.mSunLayout, "mSunLayout");
this.mSunLayout.Controls.Add((Control)this.mSunPictureBox, 0, 0);
this.mSunLayout.Controls.Add((Control)this.mSunriseTitle, 1, 0);
this.mSunLayout.Controls.Add((Control)this.mSunriseLabel, 2, 0);
this.mSunLayout.Controls.Add((Control)this.mSunsetTitle, 1, 1);
this.mSunLayout.Controls.Add((Control)this.mSunSetLabel, 2, 1);
this.mSunLayout.Name = "mSunLayout";
//
// mSunPictureBox
//
resources.ApplyResources(this.mSunPictureBox, "mSunPictureBox");
this.mSunPictureBox.Name = "mSunPictureBox";
this.mSunLayout.SetRowSpan((Control)this.mSunPictureBox, 2);
this.mSunPictureBox.TabStop = false;
//
// mSunriseTitle
//
resources.ApplyResources(this.mSunriseTitle, "mSunriseTitle");
this.mSunriseTitle.Name = "mSunriseTitle";
//
// mSunriseLabel
//
resources.ApplyResources(this.mSunriseLabel, "mSunriseLabel");
this.mSunriseLabel.Name = "mSunriseLabel";
//
// mSunsetTitle
//
resources.ApplyResources(this.mSunsetTitle, "mSunsetTitle");
this.mSunsetTitle.Name = "mSunsetTitle";
//
// mSunSetLabel
//
resources.ApplyResources(this.mSunSetLabel, "mSunSetLabel");
this.mSunSetLabel.Name = "mSunSetLabel";
//
// mMoonLayout
//
resources.ApplyResources(this.mMoonLayout, "mMoonLayout");
this.mMoonLayout.Controls.Add((Control)this.mMoonPictureBox, 0, 0);
this.mMoonLayout.Controls.Add((Control)this.mMoonriseTitle, 1, 0);
this.mMoonLayout.Controls.Add((Control)this.mMoonriseLabel, 2, 0);
this.mMoonLayout.Controls.Add((Control)this.mMoonsetTitle, 1, 1);
this.mMoonLayout.Controls.Add((Control)this.mMoonsetLabel, 2, 1);
this.mMoonLayout.Name = "mMoonLayout";
//
// mMoonPictureBox
//
resources.ApplyResources(this.mMoonPictureBox, "mMoonPictureBox");
this.mMoonPictureBox.Name = "mMoonPictureBox";
this.mMoonLayout.SetRowSpan((Control)this.mMoonPictureBox, 2);
this.mMoonPictureBox.TabStop = false;
//
// mMoonriseTitle
//
resources.ApplyResources(this.mMoonriseTitle, "mMoonriseTitle");
this.mMoonriseTitle.Name = "mMoonriseTitle";
//
// mMoonriseLabel
//
resources.ApplyResources(this.mMoonriseLabel, "mMoonriseLabel");
this.mMoonriseLabel.Name = "mMoonriseLabel";
//
// mMoonsetTitle
//
resources.ApplyResources(this.mMoonsetTitle, "mMoonsetTitle");
this.mMoonsetTitle.Name = "mMoonsetTitle";
//
// mMoonsetLabel
//
resources.ApplyResources(this.mMoonsetLabel, "mMoonsetLabel");
this.mMoonsetLabel.Name = "mMoonsetLabel";
//
// mSunMoonPictureBox
//
resources.ApplyResources(this.mSunMoonPictureBox, "mSunMoonPictureBox");
this.mSunMoonPictureBox.Name = "mSunMoonPictureBox";
this.mSunMoonPictureBox.TabStop = false;
//
// mOuterLayout
//
resources.ApplyResources(this.mOuterLayout, "mOuterLayout");
this.mOuterLayout.Controls.Add((Control)this.mControlsLayout, 0, 0);
this.mOuterLayout.Controls.Add((Control)this.mSunMoonPictureBox, 1, 0);
this.mOuterLayout.Controls.Add((Control)this.mTidePredictionTimePanel, 0, 1);
this.mOuterLayout.Controls.Add((Control)this.mSunMoonLayout, 1, 1);
this.mOuterLayout.Name = "mOuterLayout";
//
// mTidePredictionTimePanel
//
resources.ApplyResources(this.mTidePredictionTimePanel, "mTidePredictionTimePanel");
this.mTidePredictionTimePanel.MinimumSize = new System.Drawing.Size(0, 124);
this.mTidePredictionTimePanel.Name = "mTidePredictionTimePanel";
//
// CelestialDialog_t
//
resources.ApplyResources(this, "$this");
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Controls.Add((Control)this.mOuterLayout);
this.DoubleBuffered = true;
this.Name = "CelestialDialog_t";

this.mControlsLayout.ResumeLayout(false);
this.mControlsLayout.PerformLayout();
((ISupportInitialize)this.mMoonPicBox).EndInit();
this.mSunMoonLayout.ResumeLayout(false);
this.mSunMoonLayout.PerformLayout();
this.mSunLayout.ResumeLayout(false);
this.mSunLayout.PerformLayout();
((ISupportInitialize)this.mSunPictureBox).EndInit();
this.mMoonLayout.ResumeLayout(false);
this.mMoonLayout.PerformLayout();
((ISupportInitialize)this.mMoonPictureBox).EndInit();
((ISupportInitialize)this.mSunMoonPictureBox).EndInit();
this.mOuterLayout.ResumeLayout(false);
this.mOuterLayout.PerformLayout();
this.ResumeLayout(false);
this.PerformLayout();

}


private void ScaleUpdated()
{
UpdatePredictions();
}


protected override void Dispose(bool disposing)
{
if (disposing)
{
try
{
this.ReleaseResources();
}
finally
{
try
{
base.Dispose(true);
}
finally
{
((IDisposable)mUserUtcOffset).Dispose();
}
}
}
else
{
base.Dispose(false);
}
}

    } // End of Class: CelestialDialog_t
} // End of Namespace: bc
