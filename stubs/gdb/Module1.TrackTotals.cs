// Stands in for the geographic database engine's track storage: a track's cached extent,
// coordinates and totals, its time range, its destructor, and the order of tracks by their
// times (the comparer holds the database at its first word). These are the engine's caches, which
// the database stand-in's tracks (stubs/gdb/Module1.TrackStore.cs) do not keep: tracks keep the
// cached values they hold, no segment's time range is known, and no track orders before another.

unsafe internal partial class Module1
{
    internal static bool TrackTimeLess(ch.CompareTrackTimes_t* aCompare, gdb.TrackId_t* aLeft, gdb.TrackId_t* aRight) => false;

    internal static void UpdateTrackBox(gdb.Track_t* aTrack)
    {
    }

    internal static void CalculateTrackDoubles(gdb.Track_t* aTrack)
    {
    }

    internal static void CalculateTrackDerivedFields(gdb.Track_t* aTrack)
    {
    }

    /// <summary>The time range of a track segment: none is known, so the value stays unset.</summary>
    internal static void GetTrackSegmentEndTime(gdb.TrackSegment_t* aSegment, Globals.Vector2* aTime) => ResetTimeWrapper(aTime);

    internal static void DestructTrack(gdb.Track_t* aTrack)
    {
    }
}
