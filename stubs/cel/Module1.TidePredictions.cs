// Stands in for the native tide and current prediction engine (mpl tide/current stations and the
// cel statistics it computes: heights, speeds and extremes over a span of days). The engine and
// its station database are not in these sources: a station has no name, no notes and no time
// zone of its own, and no prediction, statistic or extreme is computed.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// Whether the station predicts currents (true) or tides (false); without the engine no
    /// station is known as a current station.
    /// </summary>
    internal static bool IsCurrentStation(mpl.TideCurrentStationIntf_t* aStation)
    {
        return false;
    }

    internal static string GetTideStationName(mpl.TideCurrentStationIntf_t* aStation)
    {
        return string.Empty;
    }

    internal static bool TideStationHasNotes(mpl.TideCurrentStationIntf_t* aStation)
    {
        return false;
    }

    /// <summary>
    /// The station's own offset from UTC; without the station data there is none.
    /// </summary>
    internal static TimeSpan GetTideStationUtcOffset(mpl.TideCurrentStationIntf_t* aStation)
    {
        return TimeSpan.Zero;
    }

    /// <summary>
    /// The tide statistics of aNumDays days from aStartTime; nothing is predicted (null).
    /// </summary>
    internal static cel.TideStats_t* CalculateTideStats(mpl.TideCurrentStationIntf_t* aStation, cel.TideUserUtcOffset_t* aUserUtcOffset, Globals.Time_t* aStartTime, int aNumDays, int aSamplesPerHour)
    {
        return null;
    }

    /// <summary>
    /// The current statistics of aNumDays days from aStartTime; nothing is predicted (null).
    /// </summary>
    internal static cel.CurrentStats_t* CalculateCurrentStats(mpl.TideCurrentStationIntf_t* aStation, cel.TideUserUtcOffset_t* aUserUtcOffset, Globals.Time_t* aStartTime, int aNumDays, int aSamplesPerHour)
    {
        return null;
    }

    /// <summary>
    /// The start of the station's day holding aTime; without the station's day there is none
    /// (null).
    /// </summary>
    internal static Globals.Time_t* GetTideStartDate(mpl.TideCurrentStationIntf_t* aStation, cel.TideUserUtcOffset_t* aUserUtcOffset, Globals.Time_t* aTime)
    {
        return null;
    }

    /// <summary>
    /// The predicted extremes (high and low waters, or slacks and floods/ebbs) as the rows of the
    /// extremes list: date, type, then height or speed and angle. Nothing is predicted: no rows.
    /// </summary>
    internal static string[][] GetTideExtremeRows(cel.TideStats_t* aStats)
    {
        return new string[0][];
    }

    internal static string[][] GetCurrentExtremeRows(cel.CurrentStats_t* aStats)
    {
        return new string[0][];
    }
}
