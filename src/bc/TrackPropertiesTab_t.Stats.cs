namespace bc {
	/// <summary>
	/// The statistics of the track tab: those of the selected points when several are selected,
	/// of the whole track otherwise; a single selected point shows the "Select multiple points"
	/// message in their place.
	/// </summary>
	partial class TrackPropertiesTab_t {
		/// <summary>
		/// Fills the statistics panel from the active track (or its selected points).
		/// </summary>
		private unsafe void UpdateTrackStats() {
			ActiveData_t lActiveData = Module1.GetActiveDataInstance();
			gdb.Trackpoint_t* lBegin = null;
			gdb.Trackpoint_t* lEnd = null;
			if (lActiveData.TrackHasSubSelection()) {
				lBegin = lActiveData.TrackSubSelectionBegin();
				lEnd = lActiveData.TrackSubSelectionEnd();
			}

			gdb.TrackSegment_t.Stats_t lStats;
			double lArea = 0.0;
			Globals.CoordinateSlot lAscent;
			Globals.CoordinateSlot lDescent;
			Module1.ResetDoubleValue(&lAscent);
			Module1.ResetDoubleValue(&lDescent);
			if (lActiveData.ActiveTrackIsKnown()
				&& Module1.ComputeActiveTrackStats(lBegin, lEnd, &lStats, &lArea, &lAscent, &lDescent)) {
				mStatsPanel.Display(&lStats, &lArea, &lAscent, &lDescent);
			} else {
				mStatsPanel.Clear();
			}
		}

		/// <summary>
		/// Shows the statistics, or the message when exactly one point is selected, then fills them.
		/// </summary>
		private void UpdateTrackStatsAndLayout() {
			bool lOnePoint = Module1.GetActiveDataInstance().TrackHasSubSelection() && mTrackPoints.SelectedIndices.Count == 1;

			mStatsLayout.SuspendLayout();
			mMessageGroupBox.Visible = lOnePoint;
			mStatsPanel.Visible = !lOnePoint;
			mStatsLayout.ResumeLayout();

			UpdateTrackStats();
		}
	}
}
