/*
 * Shows statistics for one route in a panel of labels: point counts, length, and elevation figures
 * gathered from the route's points. The constructor builds the controls and then subscribes to the
 * advanced-view setting. If either step throws, the panel is disposed before the exception leaves.
 * Display fills the labels, and HandleAdvancedViewChanged redraws them for the active route each
 * time that setting changes. Dispose unhooks the setting handler before the base class releases
 * the controls, so the user settings stop referring to this panel.
 */
namespace bc {
	internal unsafe partial class RouteStatsPanel_t : System.Windows.Forms.Panel {

		public RouteStatsPanel_t() {
			// ok stays false if InitializeComponent or Initialize throws, so the finally block
			// disposes the partly built control instead of leaving it behind.
			bool ok = false;
			try {
				InitializeComponent();

				Initialize();

				ok = true;
			}
			finally {
				if (!ok) {
					base.Dispose( true );
				}
			}
		}

		void RemoveEventHandlers() {
			Module1.GetUserSettings().RoutesAdvancedViewChanged -= new UserSettingsEventHandler_t(HandleAdvancedViewChanged);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager lResources = null;
			System.Windows.Forms.TableLayoutPanel mMessageLayout = null;

			lResources = new System.ComponentModel.ComponentResourceManager(typeof(RouteStatsPanel_t));
			mMessageLabel = new System.Windows.Forms.Label();
			mStatsLayout = new System.Windows.Forms.TableLayoutPanel();
			mSummaryGroupBox = new System.Windows.Forms.GroupBox();
			mSummaryPanel = new System.Windows.Forms.TableLayoutPanel();
			mPointsLabel = new System.Windows.Forms.Label();
			mPoints = new System.Windows.Forms.Label();
			mViaPointsLabel = new System.Windows.Forms.Label();
			mViaPoints = new System.Windows.Forms.Label();
			mLengthLabel = new System.Windows.Forms.Label();
			mLength = new System.Windows.Forms.Label();
			mCourseLabel = new System.Windows.Forms.Label();
			mCourse = new System.Windows.Forms.Label();
			mElapsedTimeLabel = new System.Windows.Forms.Label();
			mElapsedTime = new System.Windows.Forms.Label();
			mElevationGroupBox = new System.Windows.Forms.GroupBox();
			mElevationPanel = new System.Windows.Forms.TableLayoutPanel();
			mMinElevationLabel = new System.Windows.Forms.Label();
			mMinElevation = new System.Windows.Forms.Label();
			mMaxElevationLabel = new System.Windows.Forms.Label();
			mMaxElevation = new System.Windows.Forms.Label();
			mAscent = new System.Windows.Forms.Label();
			mAscentLabel = new System.Windows.Forms.Label();
			mDescentLabel = new System.Windows.Forms.Label();
			mDescent = new System.Windows.Forms.Label();
			mAvgElevationLabel = new System.Windows.Forms.Label();
			mAvgElevation = new System.Windows.Forms.Label();
			mMessageGroupBox = new System.Windows.Forms.GroupBox();
			mMessageLayout = new System.Windows.Forms.TableLayoutPanel();
			mMessageLayout.SuspendLayout();
			mStatsLayout.SuspendLayout();
			mSummaryGroupBox.SuspendLayout();
			mSummaryPanel.SuspendLayout();
			mElevationGroupBox.SuspendLayout();
			mElevationPanel.SuspendLayout();
			mMessageGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mMessageLayout
			// 
			lResources.ApplyResources(mMessageLayout, "theMessageLayout");
			mMessageLayout.Controls.Add(this.mMessageLabel, 0, 0);
			mMessageLayout.Name = "theMessageLayout";
			// 
			// mMessageLabel
			// 
			lResources.ApplyResources(this.mMessageLabel, "mMessageLabel");
			this.mMessageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mMessageLabel.MinimumSize = new System.Drawing.Size(0, 35);
			this.mMessageLabel.Name = "mMessageLabel";
			this.mMessageLabel.Click += new System.EventHandler(this.HandleSummaryClicked);
			// 
			// mStatsLayout
			// 
			lResources.ApplyResources(this.mStatsLayout, "mStatsLayout");
			this.mStatsLayout.Controls.Add(this.mSummaryGroupBox, 0, 0);
			this.mStatsLayout.Controls.Add(this.mElevationGroupBox, 1, 0);
			this.mStatsLayout.Controls.Add(this.mMessageGroupBox, 0, 1);
			this.mStatsLayout.Name = "mStatsLayout";
			// 
			// mSummaryGroupBox
			// 
			lResources.ApplyResources(this.mSummaryGroupBox, "mSummaryGroupBox");
			this.mSummaryGroupBox.Controls.Add(this.mSummaryPanel);
			this.mSummaryGroupBox.MinimumSize = new System.Drawing.Size(80, 0);
			this.mSummaryGroupBox.Name = "mSummaryGroupBox";
			this.mSummaryGroupBox.TabStop = false;
			// 
			// mSummaryPanel
			// 
			lResources.ApplyResources(this.mSummaryPanel, "mSummaryPanel");
			this.mSummaryPanel.Controls.Add(this.mPointsLabel, 0, 0);
			this.mSummaryPanel.Controls.Add(this.mPoints, 1, 0);
			this.mSummaryPanel.Controls.Add(this.mViaPointsLabel, 0, 1);
			this.mSummaryPanel.Controls.Add(this.mViaPoints, 1, 1);
			this.mSummaryPanel.Controls.Add(this.mLengthLabel, 0, 2);
			this.mSummaryPanel.Controls.Add(this.mLength, 1, 2);
			this.mSummaryPanel.Controls.Add(this.mCourseLabel, 2, 0);
			this.mSummaryPanel.Controls.Add(this.mCourse, 3, 0);
			this.mSummaryPanel.Controls.Add(this.mElapsedTimeLabel, 2, 1);
			this.mSummaryPanel.Controls.Add(this.mElapsedTime, 3, 1);
			this.mSummaryPanel.MinimumSize = new System.Drawing.Size(85, 0);
			this.mSummaryPanel.Name = "mSummaryPanel";
			// 
			// mPointsLabel
			// 
			lResources.ApplyResources(this.mPointsLabel, "mPointsLabel");
			this.mPointsLabel.Name = "mPointsLabel";
			// 
			// mPoints
			// 
			lResources.ApplyResources(this.mPoints, "mPoints");
			this.mPoints.Name = "mPoints";
			// 
			// mViaPointsLabel
			// 
			lResources.ApplyResources(this.mViaPointsLabel, "mViaPointsLabel");
			this.mViaPointsLabel.Name = "mViaPointsLabel";
			// 
			// mViaPoints
			// 
			lResources.ApplyResources(this.mViaPoints, "mViaPoints");
			this.mViaPoints.Name = "mViaPoints";
			// 
			// mLengthLabel
			// 
			lResources.ApplyResources(this.mLengthLabel, "mLengthLabel");
			this.mLengthLabel.Name = "mLengthLabel";
			// 
			// mLength
			// 
			lResources.ApplyResources(this.mLength, "mLength");
			this.mLength.Name = "mLength";
			// 
			// mCourseLabel
			// 
			lResources.ApplyResources(this.mCourseLabel, "mCourseLabel");
			this.mCourseLabel.Name = "mCourseLabel";
			// 
			// mCourse
			// 
			lResources.ApplyResources(this.mCourse, "mCourse");
			this.mCourse.Name = "mCourse";
			// 
			// mElapsedTimeLabel
			// 
			lResources.ApplyResources(this.mElapsedTimeLabel, "mElapsedTimeLabel");
			this.mElapsedTimeLabel.Name = "mElapsedTimeLabel";
			// 
			// mElapsedTime
			// 
			lResources.ApplyResources(this.mElapsedTime, "mElapsedTime");
			this.mElapsedTime.Name = "mElapsedTime";
			// 
			// mElevationGroupBox
			// 
			lResources.ApplyResources(this.mElevationGroupBox, "mElevationGroupBox");
			this.mElevationGroupBox.Controls.Add(this.mElevationPanel);
			this.mElevationGroupBox.Name = "mElevationGroupBox";
			this.mElevationGroupBox.TabStop = false;
			// 
			// mElevationPanel
			// 
			lResources.ApplyResources(this.mElevationPanel, "mElevationPanel");
			this.mElevationPanel.Controls.Add(this.mMinElevationLabel, 0, 0);
			this.mElevationPanel.Controls.Add(this.mMinElevation, 1, 0);
			this.mElevationPanel.Controls.Add(this.mMaxElevationLabel, 0, 1);
			this.mElevationPanel.Controls.Add(this.mMaxElevation, 1, 1);
			this.mElevationPanel.Controls.Add(this.mAscent, 3, 0);
			this.mElevationPanel.Controls.Add(this.mAscentLabel, 2, 0);
			this.mElevationPanel.Controls.Add(this.mDescentLabel, 2, 1);
			this.mElevationPanel.Controls.Add(this.mDescent, 3, 1);
			this.mElevationPanel.Controls.Add(this.mAvgElevationLabel, 0, 2);
			this.mElevationPanel.Controls.Add(this.mAvgElevation, 1, 2);
			this.mElevationPanel.Name = "mElevationPanel";
			// 
			// mMinElevationLabel
			// 
			lResources.ApplyResources(this.mMinElevationLabel, "mMinElevationLabel");
			this.mMinElevationLabel.Name = "mMinElevationLabel";
			// 
			// mMinElevation
			// 
			lResources.ApplyResources(this.mMinElevation, "mMinElevation");
			this.mMinElevation.Name = "mMinElevation";
			// 
			// mMaxElevationLabel
			// 
			lResources.ApplyResources(this.mMaxElevationLabel, "mMaxElevationLabel");
			this.mMaxElevationLabel.Name = "mMaxElevationLabel";
			// 
			// mMaxElevation
			// 
			lResources.ApplyResources(this.mMaxElevation, "mMaxElevation");
			this.mMaxElevation.Name = "mMaxElevation";
			// 
			// mAscent
			// 
			lResources.ApplyResources(this.mAscent, "mAscent");
			this.mAscent.Name = "mAscent";
			// 
			// mAscentLabel
			// 
			lResources.ApplyResources(this.mAscentLabel, "mAscentLabel");
			this.mAscentLabel.Name = "mAscentLabel";
			// 
			// mDescentLabel
			// 
			lResources.ApplyResources(this.mDescentLabel, "mDescentLabel");
			this.mDescentLabel.Name = "mDescentLabel";
			// 
			// mDescent
			// 
			lResources.ApplyResources(this.mDescent, "mDescent");
			this.mDescent.Name = "mDescent";
			// 
			// mAvgElevationLabel
			// 
			lResources.ApplyResources(this.mAvgElevationLabel, "mAvgElevationLabel");
			this.mAvgElevationLabel.Name = "mAvgElevationLabel";
			// 
			// mAvgElevation
			// 
			lResources.ApplyResources(this.mAvgElevation, "mAvgElevation");
			this.mAvgElevation.Name = "mAvgElevation";
			// 
			// mMessageGroupBox
			// 
			lResources.ApplyResources(this.mMessageGroupBox, "mMessageGroupBox");
			this.mStatsLayout.SetColumnSpan(this.mMessageGroupBox, 3);
			this.mMessageGroupBox.Controls.Add(mMessageLayout);
			this.mMessageGroupBox.Name = "mMessageGroupBox";
			this.mMessageGroupBox.TabStop = false;
			// 
			// $this
			// 
			lResources.ApplyResources(this, "$this");
			this.Controls.Add(this.mStatsLayout);
			this.Name = "RouteStatsPanel_t";
			mMessageLayout.ResumeLayout(false);
			mMessageLayout.PerformLayout();
			mStatsLayout.ResumeLayout(false);
			mStatsLayout.PerformLayout();
			mSummaryGroupBox.ResumeLayout(false);
			mSummaryGroupBox.PerformLayout();
			mSummaryPanel.ResumeLayout(false);
			mSummaryPanel.PerformLayout();
			mElevationGroupBox.ResumeLayout(false);
			mElevationGroupBox.PerformLayout();
			mElevationPanel.ResumeLayout(false);
			mElevationPanel.PerformLayout();
			mMessageGroupBox.ResumeLayout(false);
			mMessageGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Follows the advanced view setting (RemoveEventHandlers undoes it) and takes the
		/// localized list delimiter.
		/// </summary>
		void Initialize() {
			mDelimeter = Module1.GetResManager2().GetString("List Delimeter");
			Module1.GetUserSettings().RoutesAdvancedViewChanged += new UserSettingsEventHandler_t(HandleAdvancedViewChanged);
		}

		/// <summary>
		/// Shows the statistics of the route's points: how many there are (all, and the via points
		/// that are not shaping points), the length (the legs' distances, as far as the route is
		/// calculated), and the elevations of the points' waypoints with the total climb and
		/// descent from point to point. Time and course need the calculated route and stay empty.
		/// </summary>
		public void Display(RouteTag_t aRoute) {
			System.Collections.Generic.List<RouteWaypointTag_t> lPoints = aRoute != null ? aRoute.ViaPoints : null;
			int lCount = lPoints != null ? lPoints.Count : 0;
			int lViaPoints = 0;
			double lLength = 0.0;
			// Min and max start at opposite extremes, so the first altitude replaces both. With no
			// points they keep these values, which is why the elevation labels are left empty when
			// lCount is 0.
			double lMin = double.MaxValue, lMax = double.MinValue, lSum = 0.0, lAscent = 0.0, lDescent = 0.0;

			for (int i = 0; i < lCount; i++) {
				RouteWaypointTag_t lPoint = lPoints[i];
				if (!lPoint.IsShapingPoint) {
					lViaPoints++;
				}
				// Each point's DistanceToNextWaypoint is added, the last point's included.
				lLength += lPoint.DistanceToNextWaypoint;
				double lAltitude = WaypointTag_t.Waypoint(lPoint.WaypointId).Altitude;
				lMin = System.Math.Min(lMin, lAltitude);
				lMax = System.Math.Max(lMax, lAltitude);
				lSum += lAltitude;
				// Each point is compared with the one before it, so the first point adds nothing.
				// Example: altitudes 100, 130, 120 give ascent 30 and descent 10. Equal altitudes
				// add 0 to descent.
				if (i > 0) {
					double lPrevious = WaypointTag_t.Waypoint(lPoints[i - 1].WaypointId).Altitude;
					if (lAltitude > lPrevious) {
						lAscent += lAltitude - lPrevious;
					}
					else {
						lDescent += lPrevious - lAltitude;
					}
				}
			}

			mPoints.Text = lCount.ToString();
			mViaPoints.Text = lViaPoints.ToString();
			mLength.Text = Module1.FormatDistance(lLength);
			mMinElevation.Text = lCount > 0 ? Module1.FormatElevation(lMin) : string.Empty;
			mMaxElevation.Text = lCount > 0 ? Module1.FormatElevation(lMax) : string.Empty;
			// This is a plain mean over the points, not weighted by distance: 100, 130, 120 gives
			// 116.67 before formatting.
			mAvgElevation.Text = lCount > 0 ? Module1.FormatElevation(lSum / lCount) : string.Empty;
			mAscent.Text = lCount > 0 ? Module1.FormatElevation(lAscent) : string.Empty;
			mDescent.Text = lCount > 0 ? Module1.FormatElevation(lDescent) : string.Empty;
			mElapsedTime.Text = string.Empty;
			mCourse.Text = string.Empty;
		}

		void HandleSummaryClicked(object sender, System.EventArgs e) {
			// Clicking the message label clears the route sub-selection held by the active data
			// instance.
			Module1.GetActiveDataInstance().ClearRouteSubSelection();
		}

		void HandleAdvancedViewChanged() {
			// If RouteTag_t.Route yields null, Display shows count 0, a zero length and empty
			// elevations.
			Display(RouteTag_t.Route(Module1.GetActiveDataInstance().ActiveRouteId()));
		}

		protected override void Dispose( bool aDisposing ) {
			// Only a disposing call unhooks the handler. The finally makes the base dispose run
			// even if unhooking throws.
			if (aDisposing) {
				try {
					RemoveEventHandlers();
				}
				finally {
					base.Dispose( true );
				}
			}
			else {
				base.Dispose( false );
			}
		}

		private System.Windows.Forms.TableLayoutPanel mStatsLayout;
		private System.Windows.Forms.GroupBox mSummaryGroupBox;
		private System.Windows.Forms.TableLayoutPanel mSummaryPanel;
		private System.Windows.Forms.Label mPointsLabel;
		private System.Windows.Forms.Label mPoints;
		private System.Windows.Forms.Label mLengthLabel;
		private System.Windows.Forms.Label mLength;
		private System.Windows.Forms.GroupBox mElevationGroupBox;
		private System.Windows.Forms.TableLayoutPanel mElevationPanel;
		private System.Windows.Forms.Label mMinElevationLabel;
		private System.Windows.Forms.Label mMinElevation;
		private System.Windows.Forms.Label mMaxElevationLabel;
		private System.Windows.Forms.Label mMaxElevation;
		private System.Windows.Forms.Label mAscent;
		private System.Windows.Forms.Label mAscentLabel;
		private System.Windows.Forms.Label mDescentLabel;
		private System.Windows.Forms.Label mDescent;
		private System.Windows.Forms.Label mAvgElevationLabel;
		private System.Windows.Forms.Label mAvgElevation;
		private System.Windows.Forms.Label mViaPointsLabel;
		private System.Windows.Forms.Label mViaPoints;
		private System.Windows.Forms.Label mElapsedTimeLabel;
		private System.Windows.Forms.Label mElapsedTime;
		private System.Windows.Forms.Label mCourseLabel;
		private System.Windows.Forms.Label mCourse;
		private System.Windows.Forms.GroupBox mMessageGroupBox;
		private System.Windows.Forms.Label mMessageLabel;
		private string mDelimeter;
	}
}
