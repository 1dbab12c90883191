namespace bc
{
	using System;

	/// <summary>
	/// The station a tide or current tag predicts for, the user's offset from UTC and the selected
	/// time. The tag owns the station (taken over from the Globals.TideStation the dialog is given)
	/// and its own copies of the offset and the time.
	/// </summary>
	internal abstract partial class TideCurrentTag_t
	{
		protected unsafe TideCurrentTag_t(mpl.TideCurrentStationIntf_t* aStation)
		{
			mTideCurrentStation = new Native.NativeStationHandle();
			mTideCurrentStation.Reset(aStation);
			mUserUtcOffset = new Native.NativeUtcOffsetHandle2();
			mUserUtcOffset.Reset((cel.TideUserUtcOffset_t*)Module1.NewZeroedBlock((uint)sizeof(cel.TideUserUtcOffset_t)));
			mSelectedTime = new Native.NativeCalculatedTimeHandle((Globals.Time_t*)Module1.NewZeroedBlock((uint)sizeof(Globals.Time_t)));
		}

		public unsafe string StationName
		{
			get { return Module1.GetTideStationName(Station); }
		}

		public unsafe bool HasNotes()
		{
			return Module1.TideStationHasNotes(Station);
		}

		/// <summary>
		/// Keeps the selected time, then lets the tide or current tag recompute its statistics.
		/// </summary>
		public unsafe void StatsUpdate(Globals.Time_t* aStartTime, int aNumDays, int aSamplesPerHour, Globals.Time_t* aSelectedTime)
		{
			SelectedTime = aSelectedTime;
			UpdateStats(aStartTime, aNumDays, aSamplesPerHour);
		}

		protected abstract unsafe void UpdateStats(Globals.Time_t* aStartTime, int aNumDays, int aSamplesPerHour);
	}
}
