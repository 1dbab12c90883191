namespace bc
{
	using System;

	/// <summary>
	/// The prediction the dialog shows: the tag made for the station it was opened with, its
	/// statistics over the chosen day or week from the start of the graph's day, and the
	/// selected (prediction) time.
	/// </summary>
	internal partial class TideCurrentDialog_t
	{
		/// <summary>
		/// Predictions are sampled every quarter of an hour.
		/// </summary>
		private const int cSamplesPerHour = 4;

		/// <summary>
		/// Takes over the station of aTideStation in a tide or current tag and shows its
		/// prediction.
		/// </summary>
		private unsafe void ShowPrediction(Globals.TideStation* aTideStation)
		{
			mpl.TideCurrentStationIntf_t* lStation = Module1.GetTideStationIntfRaw(aTideStation);
			IDisposable lOld = mTideCurrentTag as IDisposable;
			if (Module1.IsCurrentStation(lStation))
			{
				mTideCurrentTag = new CurrentTag_t(lStation);
			}
			else
			{
				mTideCurrentTag = new TideTag_t(lStation);
			}
			if (lOld != null)
			{
				lOld.Dispose();
			}

			this.Text = mTideCurrentTag.StationName;
			Module1.IsUserUtcOffsetSet(mTideCurrentTag.UserUtcOffset, UseStationTimeZone());
			UpdateUseStationTimeZoneToolTip();
			ResetTideStats();
		}

		/// <summary>
		/// Recomputes the statistics from the start of the graph's day for Days() days, at the
		/// prediction time, and shows them.
		/// </summary>
		private unsafe void ResetTideStats()
		{
			UpdateGraphTime();

			TidePredictionTime_t lPredictionTime = Module1.GetTidePredictionTimeInstance();
			TimeSpan lOffset = UseStationTimeZone() ? GetUtcOffset() : lPredictionTime.LocalTime - lPredictionTime.UtcTime;
			DateTime lStartUtc = DateTime.SpecifyKind(mGraphDateTime.Date - lOffset, DateTimeKind.Utc);

			Globals.Time_t lStart;
			Globals.Time_t lSelected;
			Module1.SetTimeFromUtc(&lStart, lStartUtc);
			lPredictionTime.GloTime(&lSelected);
			mTideCurrentTag.StatsUpdate(&lStart, Days(), cSamplesPerHour, &lSelected);

			DisplayPrediction();
		}

		private void DisplayPrediction()
		{
			mProfileControl.Display(mTideCurrentTag, mShowTidePredictionTimeCheckBox.Checked);
			mDataControl.Display(mTideCurrentTag);
		}

		/// <summary>
		/// The station's offset from UTC.
		/// </summary>
		private unsafe TimeSpan GetUtcOffset()
		{
			return Module1.GetTideStationUtcOffset(mTideCurrentTag.Station);
		}

		/// <summary>
		/// The prediction time moved: a tick within the graph's day moves the selected time only;
		/// another day, or a time set by the user, recomputes the statistics.
		/// </summary>
		private unsafe void HandleTidePredictionLocalTimeChanged(bool aClockTicked)
		{
			DateTime lOldGraphTime = mGraphDateTime;
			UpdateGraphTime();
			if (aClockTicked && lOldGraphTime.Date == mGraphDateTime.Date)
			{
				Globals.Time_t lSelected;
				Module1.GetTidePredictionTimeInstance().GloTime(&lSelected);
				mTideCurrentTag.SelectedTime = &lSelected;
				mProfileControl.Display(mTideCurrentTag, mShowTidePredictionTimeCheckBox.Checked);
			}
			else
			{
				ResetTideStats();
			}
		}

		/// <summary>
		/// Day or week: both radio buttons change together, so the Day button's change alone
		/// recomputes.
		/// </summary>
		private void HandleDayWeekChoiceChanged(object sender, EventArgs e)
		{
			ResetTideStats();
		}

		/// <summary>
		/// Unhooks the long-lived sources the constructor hooked, then frees the tag and the
		/// components.
		/// </summary>
		private void ReleaseComponents()
		{
			Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= this.HandleUnitsUpdated;
			Module1.GetGeoSettingsEvents().GeoSettingsChanged -= this.HandleGeoSettingsChanged;
			Module1.GetTidePredictionTimeInstance().TimeChanged -= this.HandleTidePredictionLocalTimeChanged;
			Module1.GetTidePredictionTimeInstance().TimeZoneChanged -= this.HandleTidePredictionTimeZoneChanged;

			IDisposable lTag = mTideCurrentTag as IDisposable;
			if (lTag != null)
			{
				lTag.Dispose();
			}
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
