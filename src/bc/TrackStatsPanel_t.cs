/*
 * A Windows Forms panel that shows track segment statistics as eight captioned groups (summary,
 * time, speed, elevation, heart rate, cadence, ambient pressure, barometric pressure) side by
 * side. InitializeComponent builds the controls and places each group in one row of mStatsLayout,
 * with text and sizing drawn from the class resources. Display then passes the caller's statistics
 * pointers to one setter per group, in the same left-to-right order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	internal partial class TrackStatsPanel_t : System.Windows.Forms.Panel
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel mStatsLayout;
		private System.Windows.Forms.GroupBox mSummaryGroupBox;
		private System.Windows.Forms.TableLayoutPanel mSummaryPanel;
		private System.Windows.Forms.Label mPointsLabel;
		private System.Windows.Forms.Label mPoints;
		private System.Windows.Forms.Label mLengthLabel;
		private System.Windows.Forms.Label mLength;
		private System.Windows.Forms.Label mAreaLabel;
		private System.Windows.Forms.Label mArea;
		private System.Windows.Forms.GroupBox mTimeGroupBox;
		private System.Windows.Forms.TableLayoutPanel mTimePanel;
		private System.Windows.Forms.Label mElapsedLabel;
		private System.Windows.Forms.Label mElapsed;
		private System.Windows.Forms.Label mMovingLabel;
		private System.Windows.Forms.Label mMoving;
		private System.Windows.Forms.Label mStoppedLabel;
		private System.Windows.Forms.Label mStopped;
		private System.Windows.Forms.GroupBox mSpeedGroupBox;
		private System.Windows.Forms.TableLayoutPanel mSpeedPanel;
		private System.Windows.Forms.Label mAvgSpeedLabel;
		private System.Windows.Forms.Label mAvgSpeed;
		private System.Windows.Forms.Label mAvgMovingSpeedLabel;
		private System.Windows.Forms.Label mAvgMovingSpeed;
		private System.Windows.Forms.Label mMinSpeedLabel;
		private System.Windows.Forms.Label mMinSpeed;
		private System.Windows.Forms.Label mMaxSpeedLabel;
		private System.Windows.Forms.Label mMaxSpeed;
		private System.Windows.Forms.GroupBox mElevationGroupBox;
		private System.Windows.Forms.TableLayoutPanel mElevationPanel;
		private System.Windows.Forms.Label mMinElevationLabel;
		private System.Windows.Forms.Label mMinElevation;
		private System.Windows.Forms.Label mMaxElevationLabel;
		private System.Windows.Forms.Label mMaxElevation;
		private System.Windows.Forms.Label mAscentLabel;
		private System.Windows.Forms.Label mAscent;
		private System.Windows.Forms.Label mDescentLabel;
		private System.Windows.Forms.Label mDescent;
		private System.Windows.Forms.Label mGradeLabel;
		private System.Windows.Forms.Label mGrade;
		private System.Windows.Forms.GroupBox mHeartRateGroupBox;
		private System.Windows.Forms.TableLayoutPanel mHeartRatePanel;
		private System.Windows.Forms.Label mAvgHeartRateLabel;
		private System.Windows.Forms.Label mAvgHeartRate;
		private System.Windows.Forms.Label mMinHeartRateLabel;
		private System.Windows.Forms.Label mMinHeartRate;
		private System.Windows.Forms.Label mMaxHeartRateLabel;
		private System.Windows.Forms.Label mMaxHeartRate;
		private System.Windows.Forms.GroupBox mCadenceGroupBox;
		private System.Windows.Forms.TableLayoutPanel mCadencePanel;
		private System.Windows.Forms.Label mAvgCadenceLabel;
		private System.Windows.Forms.Label mAvgCadence;
		private System.Windows.Forms.Label mMinCadenceLabel;
		private System.Windows.Forms.Label mMinCadence;
		private System.Windows.Forms.Label mMaxCadenceLabel;
		private System.Windows.Forms.Label mMaxCadence;
		private System.Windows.Forms.GroupBox mAmbientPressureGroupBox;
		private System.Windows.Forms.TableLayoutPanel mAmbientPressurePanel;
		private System.Windows.Forms.Label mAvgAmbientPressureLabel;
		private System.Windows.Forms.Label mAvgAmbientPressure;
		private System.Windows.Forms.Label mMinAmbientPressureLabel;
		private System.Windows.Forms.Label mMinAmbientPressure;
		private System.Windows.Forms.Label mMaxAmbientPressureLabel;
		private System.Windows.Forms.Label mMaxAmbientPressure;
		private System.Windows.Forms.GroupBox mBarometricPressureGroupBox;
		private System.Windows.Forms.TableLayoutPanel mBarometricPressurePanel;
		private System.Windows.Forms.Label mAvgBarometricPressureLabel;
		private System.Windows.Forms.Label mAvgBarometricPressure;
		private System.Windows.Forms.Label mMinBarometricPressureLabel;
		private System.Windows.Forms.Label mMinBarometricPressure;
		private System.Windows.Forms.Label mMaxBarometricPressureLabel;
		private System.Windows.Forms.Label mMaxBarometricPressure;

		private string mBpmString;
		private string mRpmString;
		private string mDelimeter;

		public TrackStatsPanel_t()
		{
			// InitializeComponent must run first, since it creates every label that later code
			// refers to. If either step throws, base.Dispose(true) is called directly, so the
			// override's ReleaseComponents step is skipped, and the exception is rethrown.
			try
			{
			InitializeComponent();
			Initialize();
			}
			catch(System.Exception)
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// The pointers are dereferenced by the setters, so the caller must keep them valid for the
		/// whole call. aStats goes to all eight setters, aArea only to the summary group, and
		/// aAscent and aDecent only to the elevation group.
		/// </summary>
		public unsafe void Display
		(
		Database.TrackSegment_t.Stats_t* aStats,
		double* aArea,
		Globals.CoordinateSlot* aAscent,
		Globals.CoordinateSlot* aDecent
		)
		{
			SetSummaryStats(aStats, aArea);
			SetTimeStats(aStats);
			SetSpeedStats(aStats);
			SetElevationStats(aStats, aAscent, aDecent);
			SetHeartRateStats(aStats);
			SetCadenceStats(aStats);
			SetAmbientPressureStats(aStats);
			SetBarometricPressureStats(aStats);
		}

		/// <summary>
		/// Each group's table keeps captions in column 0 and values in column 1, one statistic per
		/// row. The exception is the elevation table, where ascent and descent sit in columns 2 and
		/// 3 beside min and max, and grade goes under them in row 2. Layout is suspended on every
		/// container while controls are added, then resumed and performed once, so positions are
		/// computed after all children exist.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackStatsPanel_t));
			this.mPointsLabel = new System.Windows.Forms.Label();
			this.mLengthLabel = new System.Windows.Forms.Label();
			this.mAreaLabel = new System.Windows.Forms.Label();
			this.mAvgHeartRateLabel = new System.Windows.Forms.Label();
			this.mMinHeartRateLabel = new System.Windows.Forms.Label();
			this.mMaxHeartRateLabel = new System.Windows.Forms.Label();
			this.mAvgCadenceLabel = new System.Windows.Forms.Label();
			this.mMinCadenceLabel = new System.Windows.Forms.Label();
			this.mMaxCadenceLabel = new System.Windows.Forms.Label();
			this.mStatsLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mSummaryGroupBox = new System.Windows.Forms.GroupBox();
			this.mSummaryPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mPoints = new System.Windows.Forms.Label();
			this.mLength = new System.Windows.Forms.Label();
			this.mArea = new System.Windows.Forms.Label();
			this.mTimeGroupBox = new System.Windows.Forms.GroupBox();
			this.mTimePanel = new System.Windows.Forms.TableLayoutPanel();
			this.mElapsedLabel = new System.Windows.Forms.Label();
			this.mElapsed = new System.Windows.Forms.Label();
			this.mMovingLabel = new System.Windows.Forms.Label();
			this.mMoving = new System.Windows.Forms.Label();
			this.mStoppedLabel = new System.Windows.Forms.Label();
			this.mStopped = new System.Windows.Forms.Label();
			this.mSpeedGroupBox = new System.Windows.Forms.GroupBox();
			this.mSpeedPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mAvgSpeedLabel = new System.Windows.Forms.Label();
			this.mAvgSpeed = new System.Windows.Forms.Label();
			this.mAvgMovingSpeedLabel = new System.Windows.Forms.Label();
			this.mAvgMovingSpeed = new System.Windows.Forms.Label();
			this.mMinSpeedLabel = new System.Windows.Forms.Label();
			this.mMinSpeed = new System.Windows.Forms.Label();
			this.mMaxSpeedLabel = new System.Windows.Forms.Label();
			this.mMaxSpeed = new System.Windows.Forms.Label();
			this.mElevationGroupBox = new System.Windows.Forms.GroupBox();
			this.mElevationPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mMinElevationLabel = new System.Windows.Forms.Label();
			this.mMinElevation = new System.Windows.Forms.Label();
			this.mMaxElevationLabel = new System.Windows.Forms.Label();
			this.mMaxElevation = new System.Windows.Forms.Label();
			this.mAscent = new System.Windows.Forms.Label();
			this.mAscentLabel = new System.Windows.Forms.Label();
			this.mDescentLabel = new System.Windows.Forms.Label();
			this.mDescent = new System.Windows.Forms.Label();
			this.mGradeLabel = new System.Windows.Forms.Label();
			this.mGrade = new System.Windows.Forms.Label();
			this.mHeartRateGroupBox = new System.Windows.Forms.GroupBox();
			this.mHeartRatePanel = new System.Windows.Forms.TableLayoutPanel();
			this.mAvgHeartRate = new System.Windows.Forms.Label();
			this.mMinHeartRate = new System.Windows.Forms.Label();
			this.mMaxHeartRate = new System.Windows.Forms.Label();
			this.mCadenceGroupBox = new System.Windows.Forms.GroupBox();
			this.mCadencePanel = new System.Windows.Forms.TableLayoutPanel();
			this.mAvgCadence = new System.Windows.Forms.Label();
			this.mMinCadence = new System.Windows.Forms.Label();
			this.mMaxCadence = new System.Windows.Forms.Label();
			this.mAmbientPressureGroupBox = new System.Windows.Forms.GroupBox();
			this.mAmbientPressurePanel = new System.Windows.Forms.TableLayoutPanel();
			this.mMaxAmbientPressure = new System.Windows.Forms.Label();
			this.mMinAmbientPressure = new System.Windows.Forms.Label();
			this.mAvgAmbientPressure = new System.Windows.Forms.Label();
			this.mMaxAmbientPressureLabel = new System.Windows.Forms.Label();
			this.mMinAmbientPressureLabel = new System.Windows.Forms.Label();
			this.mAvgAmbientPressureLabel = new System.Windows.Forms.Label();
			this.mBarometricPressureGroupBox = new System.Windows.Forms.GroupBox();
			this.mBarometricPressurePanel = new System.Windows.Forms.TableLayoutPanel();
			this.mMaxBarometricPressure = new System.Windows.Forms.Label();
			this.mMinBarometricPressure = new System.Windows.Forms.Label();
			this.mAvgBarometricPressure = new System.Windows.Forms.Label();
			this.mMaxBarometricPressureLabel = new System.Windows.Forms.Label();
			this.mMinBarometricPressureLabel = new System.Windows.Forms.Label();
			this.mAvgBarometricPressureLabel = new System.Windows.Forms.Label();
			this.mStatsLayout.SuspendLayout();
			this.mSummaryGroupBox.SuspendLayout();
			this.mSummaryPanel.SuspendLayout();
			this.mTimeGroupBox.SuspendLayout();
			this.mTimePanel.SuspendLayout();
			this.mSpeedGroupBox.SuspendLayout();
			this.mSpeedPanel.SuspendLayout();
			this.mElevationGroupBox.SuspendLayout();
			this.mElevationPanel.SuspendLayout();
			this.mHeartRateGroupBox.SuspendLayout();
			this.mHeartRatePanel.SuspendLayout();
			this.mCadenceGroupBox.SuspendLayout();
			this.mCadencePanel.SuspendLayout();
			this.mAmbientPressureGroupBox.SuspendLayout();
			this.mAmbientPressurePanel.SuspendLayout();
			this.mBarometricPressureGroupBox.SuspendLayout();
			this.mBarometricPressurePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mPointsLabel
			// 
			resources.ApplyResources(this.mPointsLabel, "mPointsLabel");
			this.mPointsLabel.Name = "mPointsLabel";
			// 
			// mLengthLabel
			// 
			resources.ApplyResources(this.mLengthLabel, "mLengthLabel");
			this.mLengthLabel.Name = "mLengthLabel";
			// 
			// mAreaLabel
			// 
			resources.ApplyResources(this.mAreaLabel, "mAreaLabel");
			this.mAreaLabel.Name = "mAreaLabel";
			// 
			// mAvgHeartRateLabel
			// 
			resources.ApplyResources(this.mAvgHeartRateLabel, "mAvgHeartRateLabel");
			this.mAvgHeartRateLabel.Name = "mAvgHeartRateLabel";
			// 
			// mMinHeartRateLabel
			// 
			resources.ApplyResources(this.mMinHeartRateLabel, "mMinHeartRateLabel");
			this.mMinHeartRateLabel.Name = "mMinHeartRateLabel";
			// 
			// mMaxHeartRateLabel
			// 
			resources.ApplyResources(this.mMaxHeartRateLabel, "mMaxHeartRateLabel");
			this.mMaxHeartRateLabel.Name = "mMaxHeartRateLabel";
			// 
			// mAvgCadenceLabel
			// 
			resources.ApplyResources(this.mAvgCadenceLabel, "mAvgCadenceLabel");
			this.mAvgCadenceLabel.Name = "mAvgCadenceLabel";
			// 
			// mMinCadenceLabel
			// 
			resources.ApplyResources(this.mMinCadenceLabel, "mMinCadenceLabel");
			this.mMinCadenceLabel.Name = "mMinCadenceLabel";
			// 
			// mMaxCadenceLabel
			// 
			resources.ApplyResources(this.mMaxCadenceLabel, "mMaxCadenceLabel");
			this.mMaxCadenceLabel.Name = "mMaxCadenceLabel";
			// 
			// mStatsLayout
			// 
			resources.ApplyResources(this.mStatsLayout, "mStatsLayout");
			this.mStatsLayout.Controls.Add(this.mSummaryGroupBox, 0, 0);
			this.mStatsLayout.Controls.Add(this.mTimeGroupBox, 1, 0);
			this.mStatsLayout.Controls.Add(this.mSpeedGroupBox, 2, 0);
			this.mStatsLayout.Controls.Add(this.mElevationGroupBox, 3, 0);
			this.mStatsLayout.Controls.Add(this.mHeartRateGroupBox, 4, 0);
			this.mStatsLayout.Controls.Add(this.mCadenceGroupBox, 5, 0);
			this.mStatsLayout.Controls.Add(this.mAmbientPressureGroupBox, 6, 0);
			this.mStatsLayout.Controls.Add(this.mBarometricPressureGroupBox, 7, 0);
			this.mStatsLayout.Name = "mStatsLayout";
			// 
			// mSummaryGroupBox
			// 
			resources.ApplyResources(this.mSummaryGroupBox, "mSummaryGroupBox");
			this.mSummaryGroupBox.Controls.Add(this.mSummaryPanel);
			this.mSummaryGroupBox.MinimumSize = new System.Drawing.Size(80, 0);
			this.mSummaryGroupBox.Name = "mSummaryGroupBox";
			this.mSummaryGroupBox.TabStop = false;
			// 
			// mSummaryPanel
			// 
			resources.ApplyResources(this.mSummaryPanel, "mSummaryPanel");
			this.mSummaryPanel.Controls.Add(this.mPointsLabel, 0, 0);
			this.mSummaryPanel.Controls.Add(this.mPoints, 1, 0);
			this.mSummaryPanel.Controls.Add(this.mLengthLabel, 0, 1);
			this.mSummaryPanel.Controls.Add(this.mLength, 1, 1);
			this.mSummaryPanel.Controls.Add(this.mAreaLabel, 0, 2);
			this.mSummaryPanel.Controls.Add(this.mArea, 1, 2);
			this.mSummaryPanel.MinimumSize = new System.Drawing.Size(85, 0);
			this.mSummaryPanel.Name = "mSummaryPanel";
			// 
			// mPoints
			// 
			resources.ApplyResources(this.mPoints, "mPoints");
			this.mPoints.Name = "mPoints";
			// 
			// mLength
			// 
			resources.ApplyResources(this.mLength, "mLength");
			this.mLength.Name = "mLength";
			// 
			// mArea
			// 
			resources.ApplyResources(this.mArea, "mArea");
			this.mArea.Name = "mArea";
			// 
			// mTimeGroupBox
			// 
			resources.ApplyResources(this.mTimeGroupBox, "mTimeGroupBox");
			this.mTimeGroupBox.Controls.Add(this.mTimePanel);
			this.mTimeGroupBox.Name = "mTimeGroupBox";
			this.mTimeGroupBox.TabStop = false;
			// 
			// mTimePanel
			// 
			resources.ApplyResources(this.mTimePanel, "mTimePanel");
			this.mTimePanel.Controls.Add(this.mElapsedLabel, 0, 0);
			this.mTimePanel.Controls.Add(this.mElapsed, 1, 0);
			this.mTimePanel.Controls.Add(this.mMovingLabel, 0, 1);
			this.mTimePanel.Controls.Add(this.mMoving, 1, 1);
			this.mTimePanel.Controls.Add(this.mStoppedLabel, 0, 2);
			this.mTimePanel.Controls.Add(this.mStopped, 1, 2);
			this.mTimePanel.MinimumSize = new System.Drawing.Size(85, 0);
			this.mTimePanel.Name = "mTimePanel";
			// 
			// mElapsedLabel
			// 
			resources.ApplyResources(this.mElapsedLabel, "mElapsedLabel");
			this.mElapsedLabel.Name = "mElapsedLabel";
			// 
			// mElapsed
			// 
			resources.ApplyResources(this.mElapsed, "mElapsed");
			this.mElapsed.Name = "mElapsed";
			// 
			// mMovingLabel
			// 
			resources.ApplyResources(this.mMovingLabel, "mMovingLabel");
			this.mMovingLabel.Name = "mMovingLabel";
			// 
			// mMoving
			// 
			resources.ApplyResources(this.mMoving, "mMoving");
			this.mMoving.Name = "mMoving";
			// 
			// mStoppedLabel
			// 
			resources.ApplyResources(this.mStoppedLabel, "mStoppedLabel");
			this.mStoppedLabel.Name = "mStoppedLabel";
			// 
			// mStopped
			// 
			resources.ApplyResources(this.mStopped, "mStopped");
			this.mStopped.Name = "mStopped";
			// 
			// mSpeedGroupBox
			// 
			resources.ApplyResources(this.mSpeedGroupBox, "mSpeedGroupBox");
			this.mSpeedGroupBox.Controls.Add(this.mSpeedPanel);
			this.mSpeedGroupBox.Name = "mSpeedGroupBox";
			this.mSpeedGroupBox.TabStop = false;
			// 
			// mSpeedPanel
			// 
			resources.ApplyResources(this.mSpeedPanel, "mSpeedPanel");
			this.mSpeedPanel.Controls.Add(this.mAvgSpeedLabel, 0, 0);
			this.mSpeedPanel.Controls.Add(this.mAvgSpeed, 1, 0);
			this.mSpeedPanel.Controls.Add(this.mAvgMovingSpeedLabel, 0, 1);
			this.mSpeedPanel.Controls.Add(this.mAvgMovingSpeed, 1, 1);
			this.mSpeedPanel.Controls.Add(this.mMinSpeedLabel, 0, 2);
			this.mSpeedPanel.Controls.Add(this.mMinSpeed, 1, 2);
			this.mSpeedPanel.Controls.Add(this.mMaxSpeedLabel, 0, 3);
			this.mSpeedPanel.Controls.Add(this.mMaxSpeed, 1, 3);
			this.mSpeedPanel.MinimumSize = new System.Drawing.Size(100, 0);
			this.mSpeedPanel.Name = "mSpeedPanel";
			// 
			// mAvgSpeedLabel
			// 
			resources.ApplyResources(this.mAvgSpeedLabel, "mAvgSpeedLabel");
			this.mAvgSpeedLabel.Name = "mAvgSpeedLabel";
			// 
			// mAvgSpeed
			// 
			resources.ApplyResources(this.mAvgSpeed, "mAvgSpeed");
			this.mAvgSpeed.Name = "mAvgSpeed";
			// 
			// mAvgMovingSpeedLabel
			// 
			resources.ApplyResources(this.mAvgMovingSpeedLabel, "mAvgMovingSpeedLabel");
			this.mAvgMovingSpeedLabel.Name = "mAvgMovingSpeedLabel";
			// 
			// mAvgMovingSpeed
			// 
			resources.ApplyResources(this.mAvgMovingSpeed, "mAvgMovingSpeed");
			this.mAvgMovingSpeed.Name = "mAvgMovingSpeed";
			// 
			// mMinSpeedLabel
			// 
			resources.ApplyResources(this.mMinSpeedLabel, "mMinSpeedLabel");
			this.mMinSpeedLabel.Name = "mMinSpeedLabel";
			// 
			// mMinSpeed
			// 
			resources.ApplyResources(this.mMinSpeed, "mMinSpeed");
			this.mMinSpeed.Name = "mMinSpeed";
			// 
			// mMaxSpeedLabel
			// 
			resources.ApplyResources(this.mMaxSpeedLabel, "mMaxSpeedLabel");
			this.mMaxSpeedLabel.Name = "mMaxSpeedLabel";
			// 
			// mMaxSpeed
			// 
			resources.ApplyResources(this.mMaxSpeed, "mMaxSpeed");
			this.mMaxSpeed.Name = "mMaxSpeed";
			// 
			// mElevationGroupBox
			// 
			resources.ApplyResources(this.mElevationGroupBox, "mElevationGroupBox");
			this.mElevationGroupBox.Controls.Add(this.mElevationPanel);
			this.mElevationGroupBox.Name = "mElevationGroupBox";
			this.mElevationGroupBox.TabStop = false;
			// 
			// mElevationPanel
			// 
			resources.ApplyResources(this.mElevationPanel, "mElevationPanel");
			this.mElevationPanel.Controls.Add(this.mMinElevationLabel, 0, 0);
			this.mElevationPanel.Controls.Add(this.mMinElevation, 1, 0);
			this.mElevationPanel.Controls.Add(this.mMaxElevationLabel, 0, 1);
			this.mElevationPanel.Controls.Add(this.mMaxElevation, 1, 1);
			this.mElevationPanel.Controls.Add(this.mAscent, 3, 0);
			this.mElevationPanel.Controls.Add(this.mAscentLabel, 2, 0);
			this.mElevationPanel.Controls.Add(this.mDescentLabel, 2, 1);
			this.mElevationPanel.Controls.Add(this.mDescent, 3, 1);
			this.mElevationPanel.Controls.Add(this.mGradeLabel, 0, 2);
			this.mElevationPanel.Controls.Add(this.mGrade, 1, 2);
			this.mElevationPanel.MinimumSize = new System.Drawing.Size(150, 0);
			this.mElevationPanel.Name = "mElevationPanel";
			// 
			// mMinElevationLabel
			// 
			resources.ApplyResources(this.mMinElevationLabel, "mMinElevationLabel");
			this.mMinElevationLabel.Name = "mMinElevationLabel";
			// 
			// mMinElevation
			// 
			resources.ApplyResources(this.mMinElevation, "mMinElevation");
			this.mMinElevation.Name = "mMinElevation";
			// 
			// mMaxElevationLabel
			// 
			resources.ApplyResources(this.mMaxElevationLabel, "mMaxElevationLabel");
			this.mMaxElevationLabel.Name = "mMaxElevationLabel";
			// 
			// mMaxElevation
			// 
			resources.ApplyResources(this.mMaxElevation, "mMaxElevation");
			this.mMaxElevation.Name = "mMaxElevation";
			// 
			// mAscent
			// 
			resources.ApplyResources(this.mAscent, "mAscent");
			this.mAscent.Name = "mAscent";
			// 
			// mAscentLabel
			// 
			resources.ApplyResources(this.mAscentLabel, "mAscentLabel");
			this.mAscentLabel.Name = "mAscentLabel";
			// 
			// mDescentLabel
			// 
			resources.ApplyResources(this.mDescentLabel, "mDescentLabel");
			this.mDescentLabel.Name = "mDescentLabel";
			// 
			// mDescent
			// 
			resources.ApplyResources(this.mDescent, "mDescent");
			this.mDescent.Name = "mDescent";
			// 
			// mGradeLabel
			// 
			resources.ApplyResources(this.mGradeLabel, "mGradeLabel");
			this.mGradeLabel.Name = "mGradeLabel";
			// 
			// mGrade
			// 
			resources.ApplyResources(this.mGrade, "mGrade");
			this.mGrade.Name = "mGrade";
			// 
			// mHeartRateGroupBox
			// 
			resources.ApplyResources(this.mHeartRateGroupBox, "mHeartRateGroupBox");
			this.mHeartRateGroupBox.Controls.Add(this.mHeartRatePanel);
			this.mHeartRateGroupBox.MinimumSize = new System.Drawing.Size(80, 0);
			this.mHeartRateGroupBox.Name = "mHeartRateGroupBox";
			this.mHeartRateGroupBox.TabStop = false;
			// 
			// mHeartRatePanel
			// 
			resources.ApplyResources(this.mHeartRatePanel, "mHeartRatePanel");
			this.mHeartRatePanel.Controls.Add(this.mAvgHeartRateLabel, 0, 0);
			this.mHeartRatePanel.Controls.Add(this.mAvgHeartRate, 1, 0);
			this.mHeartRatePanel.Controls.Add(this.mMinHeartRateLabel, 0, 1);
			this.mHeartRatePanel.Controls.Add(this.mMinHeartRate, 1, 1);
			this.mHeartRatePanel.Controls.Add(this.mMaxHeartRateLabel, 0, 2);
			this.mHeartRatePanel.Controls.Add(this.mMaxHeartRate, 1, 2);
			this.mHeartRatePanel.Name = "mHeartRatePanel";
			// 
			// mAvgHeartRate
			// 
			resources.ApplyResources(this.mAvgHeartRate, "mAvgHeartRate");
			this.mAvgHeartRate.Name = "mAvgHeartRate";
			// 
			// mMinHeartRate
			// 
			resources.ApplyResources(this.mMinHeartRate, "mMinHeartRate");
			this.mMinHeartRate.Name = "mMinHeartRate";
			// 
			// mMaxHeartRate
			// 
			resources.ApplyResources(this.mMaxHeartRate, "mMaxHeartRate");
			this.mMaxHeartRate.Name = "mMaxHeartRate";
			// 
			// mCadenceGroupBox
			// 
			resources.ApplyResources(this.mCadenceGroupBox, "mCadenceGroupBox");
			this.mCadenceGroupBox.Controls.Add(this.mCadencePanel);
			this.mCadenceGroupBox.MinimumSize = new System.Drawing.Size(75, 0);
			this.mCadenceGroupBox.Name = "mCadenceGroupBox";
			this.mCadenceGroupBox.TabStop = false;
			// 
			// mCadencePanel
			// 
			resources.ApplyResources(this.mCadencePanel, "mCadencePanel");
			this.mCadencePanel.Controls.Add(this.mAvgCadenceLabel, 0, 0);
			this.mCadencePanel.Controls.Add(this.mAvgCadence, 1, 0);
			this.mCadencePanel.Controls.Add(this.mMinCadenceLabel, 0, 1);
			this.mCadencePanel.Controls.Add(this.mMinCadence, 1, 1);
			this.mCadencePanel.Controls.Add(this.mMaxCadenceLabel, 0, 2);
			this.mCadencePanel.Controls.Add(this.mMaxCadence, 1, 2);
			this.mCadencePanel.Name = "mCadencePanel";
			// 
			// mAvgCadence
			// 
			resources.ApplyResources(this.mAvgCadence, "mAvgCadence");
			this.mAvgCadence.Name = "mAvgCadence";
			// 
			// mMinCadence
			// 
			resources.ApplyResources(this.mMinCadence, "mMinCadence");
			this.mMinCadence.Name = "mMinCadence";
			// 
			// mMaxCadence
			// 
			resources.ApplyResources(this.mMaxCadence, "mMaxCadence");
			this.mMaxCadence.Name = "mMaxCadence";
			// 
			// mAmbientPressureGroupBox
			// 
			resources.ApplyResources(this.mAmbientPressureGroupBox, "mAmbientPressureGroupBox");
			this.mAmbientPressureGroupBox.Controls.Add(this.mAmbientPressurePanel);
			this.mAmbientPressureGroupBox.Name = "mAmbientPressureGroupBox";
			this.mAmbientPressureGroupBox.TabStop = false;
			// 
			// mAmbientPressurePanel
			// 
			resources.ApplyResources(this.mAmbientPressurePanel, "mAmbientPressurePanel");
			this.mAmbientPressurePanel.Controls.Add(this.mMaxAmbientPressure, 1, 2);
			this.mAmbientPressurePanel.Controls.Add(this.mMinAmbientPressure, 1, 1);
			this.mAmbientPressurePanel.Controls.Add(this.mAvgAmbientPressure, 1, 0);
			this.mAmbientPressurePanel.Controls.Add(this.mMaxAmbientPressureLabel, 0, 2);
			this.mAmbientPressurePanel.Controls.Add(this.mMinAmbientPressureLabel, 0, 1);
			this.mAmbientPressurePanel.Controls.Add(this.mAvgAmbientPressureLabel, 0, 0);
			this.mAmbientPressurePanel.Name = "mAmbientPressurePanel";
			// 
			// mMaxAmbientPressure
			// 
			resources.ApplyResources(this.mMaxAmbientPressure, "mMaxAmbientPressure");
			this.mMaxAmbientPressure.Name = "mMaxAmbientPressure";
			// 
			// mMinAmbientPressure
			// 
			resources.ApplyResources(this.mMinAmbientPressure, "mMinAmbientPressure");
			this.mMinAmbientPressure.Name = "mMinAmbientPressure";
			// 
			// mAvgAmbientPressure
			// 
			resources.ApplyResources(this.mAvgAmbientPressure, "mAvgAmbientPressure");
			this.mAvgAmbientPressure.Name = "mAvgAmbientPressure";
			// 
			// mMaxAmbientPressureLabel
			// 
			resources.ApplyResources(this.mMaxAmbientPressureLabel, "mMaxAmbientPressureLabel");
			this.mMaxAmbientPressureLabel.Name = "mMaxAmbientPressureLabel";
			// 
			// mMinAmbientPressureLabel
			// 
			resources.ApplyResources(this.mMinAmbientPressureLabel, "mMinAmbientPressureLabel");
			this.mMinAmbientPressureLabel.Name = "mMinAmbientPressureLabel";
			// 
			// mAvgAmbientPressureLabel
			// 
			resources.ApplyResources(this.mAvgAmbientPressureLabel, "mAvgAmbientPressureLabel");
			this.mAvgAmbientPressureLabel.Name = "mAvgAmbientPressureLabel";
			// 
			// mBarometricPressureGroupBox
			// 
			this.mBarometricPressureGroupBox.Controls.Add(this.mBarometricPressurePanel);
			resources.ApplyResources(this.mBarometricPressureGroupBox, "mBarometricPressureGroupBox");
			this.mBarometricPressureGroupBox.Name = "mBarometricPressureGroupBox";
			this.mBarometricPressureGroupBox.TabStop = false;
			// 
			// mBarometricPressurePanel
			// 
			resources.ApplyResources(this.mBarometricPressurePanel, "mBarometricPressurePanel");
			this.mBarometricPressurePanel.Controls.Add(this.mMaxBarometricPressure, 1, 2);
			this.mBarometricPressurePanel.Controls.Add(this.mMinBarometricPressure, 1, 1);
			this.mBarometricPressurePanel.Controls.Add(this.mAvgBarometricPressure, 1, 0);
			this.mBarometricPressurePanel.Controls.Add(this.mMaxBarometricPressureLabel, 0, 2);
			this.mBarometricPressurePanel.Controls.Add(this.mMinBarometricPressureLabel, 0, 1);
			this.mBarometricPressurePanel.Controls.Add(this.mAvgBarometricPressureLabel, 0, 0);
			this.mBarometricPressurePanel.Name = "mBarometricPressurePanel";
			// 
			// mMaxBarometricPressure
			// 
			resources.ApplyResources(this.mMaxBarometricPressure, "mMaxBarometricPressure");
			this.mMaxBarometricPressure.Name = "mMaxBarometricPressure";
			// 
			// mMinBarometricPressure
			// 
			resources.ApplyResources(this.mMinBarometricPressure, "mMinBarometricPressure");
			this.mMinBarometricPressure.Name = "mMinBarometricPressure";
			// 
			// mAvgBarometricPressure
			// 
			resources.ApplyResources(this.mAvgBarometricPressure, "mAvgBarometricPressure");
			this.mAvgBarometricPressure.Name = "mAvgBarometricPressure";
			// 
			// mMaxBarometricPressureLabel
			// 
			resources.ApplyResources(this.mMaxBarometricPressureLabel, "mMaxBarometricPressureLabel");
			this.mMaxBarometricPressureLabel.Name = "mMaxBarometricPressureLabel";
			// 
			// mMinBarometricPressureLabel
			// 
			resources.ApplyResources(this.mMinBarometricPressureLabel, "mMinBarometricPressureLabel");
			this.mMinBarometricPressureLabel.Name = "mMinBarometricPressureLabel";
			// 
			// mAvgBarometricPressureLabel
			// 
			resources.ApplyResources(this.mAvgBarometricPressureLabel, "mAvgBarometricPressureLabel");
			this.mAvgBarometricPressureLabel.Name = "mAvgBarometricPressureLabel";
			// 
			// TrackStatsPanel_t
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mStatsLayout);
			this.Name = "TrackStatsPanel_t";
			this.mStatsLayout.ResumeLayout(false);
			this.mStatsLayout.PerformLayout();
			this.mSummaryGroupBox.ResumeLayout(false);
			this.mSummaryGroupBox.PerformLayout();
			this.mSummaryPanel.ResumeLayout(false);
			this.mSummaryPanel.PerformLayout();
			this.mTimeGroupBox.ResumeLayout(false);
			this.mTimeGroupBox.PerformLayout();
			this.mTimePanel.ResumeLayout(false);
			this.mTimePanel.PerformLayout();
			this.mSpeedGroupBox.ResumeLayout(false);
			this.mSpeedGroupBox.PerformLayout();
			this.mSpeedPanel.ResumeLayout(false);
			this.mSpeedPanel.PerformLayout();
			this.mElevationGroupBox.ResumeLayout(false);
			this.mElevationGroupBox.PerformLayout();
			this.mElevationPanel.ResumeLayout(false);
			this.mElevationPanel.PerformLayout();
			this.mHeartRateGroupBox.ResumeLayout(false);
			this.mHeartRateGroupBox.PerformLayout();
			this.mHeartRatePanel.ResumeLayout(false);
			this.mHeartRatePanel.PerformLayout();
			this.mCadenceGroupBox.ResumeLayout(false);
			this.mCadenceGroupBox.PerformLayout();
			this.mCadencePanel.ResumeLayout(false);
			this.mCadencePanel.PerformLayout();
			this.mAmbientPressureGroupBox.ResumeLayout(false);
			this.mAmbientPressureGroupBox.PerformLayout();
			this.mAmbientPressurePanel.ResumeLayout(false);
			this.mAmbientPressurePanel.PerformLayout();
			this.mBarometricPressureGroupBox.ResumeLayout(false);
			this.mBarometricPressureGroupBox.PerformLayout();
			this.mBarometricPressurePanel.ResumeLayout(false);
			this.mBarometricPressurePanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// When disposing is true, ReleaseComponents runs first, and the finally block ensures the
		/// base panel is still disposed if it throws. On the finalizer path (false), only the base
		/// class is told to clean up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					ReleaseComponents();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
