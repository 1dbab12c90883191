using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The values of the track statistics panel: each group box shows the readings of one kind
	/// from the track's statistics block (the engine's TrackSegment_t::Stats_t, as text in the
	/// current units); a group whose readings the track has none of is hidden.
	/// </summary>
	internal partial class TrackStatsPanel_t
	{
		/// <summary>
		/// The readings of the statistics block, in the order of the panel's labels.
		/// </summary>
		internal enum Stat_t
		{
			ePoints, eLength, eArea,
			eElapsedTime, eMovingTime, eStoppedTime,
			eAvgSpeed, eAvgMovingSpeed, eMinSpeed, eMaxSpeed,
			eMinElevation, eMaxElevation, eGrade,
			eAvgHeartRate, eMinHeartRate, eMaxHeartRate,
			eAvgCadence, eMinCadence, eMaxCadence,
			eAvgAmbientPressure, eMinAmbientPressure, eMaxAmbientPressure,
			eAvgBarometricPressure, eMinBarometricPressure, eMaxBarometricPressure,
		}

		private void Initialize()
		{
			mBpmString = Module1.GetResManager2().GetString("bpm");
			mRpmString = Module1.GetResManager2().GetString("rpm");
			mDelimeter = " ";
		}

		private void ReleaseComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Empties every value (no track, or no statistics for it).
		/// </summary>
		public void Clear()
		{
			foreach (Label lValue in new Label[] { mPoints, mLength, mArea, mElapsed, mMoving, mStopped,
				mAvgSpeed, mAvgMovingSpeed, mMinSpeed, mMaxSpeed, mMinElevation, mMaxElevation, mAscent,
				mDescent, mGrade, mAvgHeartRate, mMinHeartRate, mMaxHeartRate, mAvgCadence, mMinCadence,
				mMaxCadence, mAvgAmbientPressure, mMinAmbientPressure, mMaxAmbientPressure,
				mAvgBarometricPressure, mMinBarometricPressure, mMaxBarometricPressure })
			{
				lValue.Text = string.Empty;
			}
		}

		/// <summary>
		/// The values shown, each after its label, one a line, group by group (a printed track's
		/// statistics).
		/// </summary>
		public string GetStatisticsText()
		{
			System.Collections.Generic.List<string> lLines = new System.Collections.Generic.List<string>();
			foreach (GroupBox lGroup in mStatsLayout.Controls)
			{
				TableLayoutPanel lPanel = (TableLayoutPanel)lGroup.Controls[0];
				for (int lColumn = 1; lGroup.Visible && lColumn < lPanel.ColumnStyles.Count; lColumn += 2)
				{
					for (int lRow = 0; lRow < lPanel.RowStyles.Count; lRow++)
					{
						Control lValue = lPanel.GetControlFromPosition(lColumn, lRow);
						if (lValue != null && lValue.Text.Length > 0)
						{
							lLines.Add(lPanel.GetControlFromPosition(lColumn - 1, lRow).Text + ": " + lValue.Text);
						}
					}
				}
			}
			return string.Join("\n", lLines);
		}

		/// <summary>
		/// Shows a reading with an optional unit after it; returns whether there was one.
		/// </summary>
		private static unsafe bool SetStat(Label aLabel, Database.TrackSegment_t.Stats_t* aStats, Stat_t aStat, string aUnit)
		{
			string lText = Module1.GetTrackStatText(aStats, aStat);
			aLabel.Text = string.IsNullOrEmpty(lText) || string.IsNullOrEmpty(aUnit) ? lText : lText + " " + aUnit;
			return !string.IsNullOrEmpty(lText);
		}

		private unsafe void SetSummaryStats(Database.TrackSegment_t.Stats_t* aStats, double* aArea)
		{
			SetStat(mPoints, aStats, Stat_t.ePoints, null);
			SetStat(mLength, aStats, Stat_t.eLength, null);
			// the area is given apart from the block, in square meters
			mArea.Text = aArea != null && *aArea > 0.0 ? Module1.FormatArea(*aArea) : string.Empty;
		}

		private unsafe void SetTimeStats(Database.TrackSegment_t.Stats_t* aStats)
		{
			bool lAny = SetStat(mElapsed, aStats, Stat_t.eElapsedTime, null);
			lAny |= SetStat(mMoving, aStats, Stat_t.eMovingTime, null);
			lAny |= SetStat(mStopped, aStats, Stat_t.eStoppedTime, null);
			mTimeGroupBox.Visible = lAny;
		}

		private unsafe void SetSpeedStats(Database.TrackSegment_t.Stats_t* aStats)
		{
			bool lAny = SetStat(mAvgSpeed, aStats, Stat_t.eAvgSpeed, null);
			lAny |= SetStat(mAvgMovingSpeed, aStats, Stat_t.eAvgMovingSpeed, null);
			lAny |= SetStat(mMinSpeed, aStats, Stat_t.eMinSpeed, null);
			lAny |= SetStat(mMaxSpeed, aStats, Stat_t.eMaxSpeed, null);
			mSpeedGroupBox.Visible = lAny;
		}

		/// <summary>
		/// Ascent and descent come apart from the block, as the engine's formatted slots.
		/// </summary>
		private unsafe void SetElevationStats(Database.TrackSegment_t.Stats_t* aStats, Globals.CoordinateSlot* aAscent, Globals.CoordinateSlot* aDecent)
		{
			bool lAny = SetStat(mMinElevation, aStats, Stat_t.eMinElevation, null);
			lAny |= SetStat(mMaxElevation, aStats, Stat_t.eMaxElevation, null);
			lAny |= SetStat(mGrade, aStats, Stat_t.eGrade, null);
			mAscent.Text = ElevationText(aAscent);
			mDescent.Text = ElevationText(aDecent);
			lAny |= mAscent.Text.Length > 0 || mDescent.Text.Length > 0;
			mElevationGroupBox.Visible = lAny;
		}

		/// <summary>
		/// An optional elevation in meters (the double at +0, its has-value flag at +8) as text.
		/// </summary>
		private static unsafe string ElevationText(Globals.CoordinateSlot* aSlot)
		{
			if (aSlot == null || !Module1.HasDoubleValue((Globals.DepthSource*)aSlot))
			{
				return string.Empty;
			}
			return Module1.FormatElevation(*Module1.GetDoubleValue((Globals.DepthSource*)aSlot));
		}

		private unsafe void SetHeartRateStats(Database.TrackSegment_t.Stats_t* aStats)
		{
			bool lAny = SetStat(mAvgHeartRate, aStats, Stat_t.eAvgHeartRate, mBpmString);
			lAny |= SetStat(mMinHeartRate, aStats, Stat_t.eMinHeartRate, mBpmString);
			lAny |= SetStat(mMaxHeartRate, aStats, Stat_t.eMaxHeartRate, mBpmString);
			mHeartRateGroupBox.Visible = lAny;
		}

		private unsafe void SetCadenceStats(Database.TrackSegment_t.Stats_t* aStats)
		{
			bool lAny = SetStat(mAvgCadence, aStats, Stat_t.eAvgCadence, mRpmString);
			lAny |= SetStat(mMinCadence, aStats, Stat_t.eMinCadence, mRpmString);
			lAny |= SetStat(mMaxCadence, aStats, Stat_t.eMaxCadence, mRpmString);
			mCadenceGroupBox.Visible = lAny;
		}

		private unsafe void SetAmbientPressureStats(Database.TrackSegment_t.Stats_t* aStats)
		{
			bool lAny = SetStat(mAvgAmbientPressure, aStats, Stat_t.eAvgAmbientPressure, null);
			lAny |= SetStat(mMinAmbientPressure, aStats, Stat_t.eMinAmbientPressure, null);
			lAny |= SetStat(mMaxAmbientPressure, aStats, Stat_t.eMaxAmbientPressure, null);
			mAmbientPressureGroupBox.Visible = lAny;
		}

		private unsafe void SetBarometricPressureStats(Database.TrackSegment_t.Stats_t* aStats)
		{
			bool lAny = SetStat(mAvgBarometricPressure, aStats, Stat_t.eAvgBarometricPressure, null);
			lAny |= SetStat(mMinBarometricPressure, aStats, Stat_t.eMinBarometricPressure, null);
			lAny |= SetStat(mMaxBarometricPressure, aStats, Stat_t.eMaxBarometricPressure, null);
			mBarometricPressureGroupBox.Visible = lAny;
		}
	}
}
