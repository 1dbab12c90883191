namespace bc
{
	/// <summary>
	/// The current station's tag: the station it takes over and the current statistics that
	/// StatsUpdate recomputes.
	/// </summary>
	internal partial class CurrentTag_t
	{
		public unsafe CurrentTag_t(mpl.TideCurrentStationIntf_t* aStation)
			: base(aStation)
		{
			mCurrentStats = new Native.NativeStatsHandle();
		}

		/// <summary>
		/// The start of the station's day that holds aTime.
		/// </summary>
		public override unsafe Globals.Time_t* this[Globals.Time_t* aTime]
		{
			get { return Module1.GetTideStartDate(Station, UserUtcOffset, aTime); }
		}

		protected override unsafe void UpdateStats(Globals.Time_t* aStartTime, int aNumDays, int aSamplesPerHour)
		{
			mCurrentStats.Reset(Module1.CalculateCurrentStats(Station, UserUtcOffset, aStartTime, aNumDays, aSamplesPerHour));
		}
	}
}
