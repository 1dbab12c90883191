/*
 * Declares a tide or current station tag that exposes the station, its name, a user UTC offset,
 * notes and a selected time, and that updates statistics over a span of days.
 */
namespace bc
{
using cel;
using Globals;
using mpl;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

unsafe interface TideCurrentTagIntf_t
{
    /// <summary>
    /// IndexerName makes this indexer visible to other .NET languages as a StartDate property.
    /// </summary>
    [IndexerName("StartDate")]
    Time_t *this[Time_t *p0] { get; }

    string StationName { get; }
    TideCurrentStationIntf_t *Station { get; }
    TideUserUtcOffset_t *UserUtcOffset { get; }
    

    [return: MarshalAs(UnmanagedType.U1)]
    bool HasNotes();

    /// <summary>
    /// The span is given as a start time, a day count and samples per hour, for example 2 days at 4
    /// samples per hour.
    /// </summary>
    void StatsUpdate(Time_t *aStartTime, int aNumDays, int aSamplesPerHour, Time_t *aSelectedTime);
    Time_t *SelectedTime { get; set; }
}
}
