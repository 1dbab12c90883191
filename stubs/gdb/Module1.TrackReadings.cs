// Stands in for the geographic database engine's trackpoint storage as the track point lists and
// the turn-by-turn rows read it: the point at an index of a stored track (the database stand-in's
// tracks, stubs/gdb/Module1.TrackStore.cs), and each point's readings as display text: its
// position, its time and its elevation where the point holds them, and the length, course, time
// and speed of the leg to the next point (plain arithmetic). Depth, temperature and pressures are
// kept by no stored point, so they show blank, as the lists show a reading a point does not supply;
// the turn-by-turn rows read an iterator of the engine's storage, which is not held here.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// The point at aIndex of a stored track, or null.
    /// </summary>
    internal static gdb.Trackpoint_t* GetTrackPoint(gdb.Track_t* aTrack, uint aIndex)
    {
        StoredTrack_t lStored = aTrack == null ? null : FindStoredTrack(aTrack);
        if (lStored == null || aIndex >= GetTrackFlags(aTrack))
        {
            return null;
        }
        return (gdb.Trackpoint_t*)((byte*)lStored.mPoints + aIndex * sizeof(gdb.Trackpoint_t));
    }

    static readonly DateTime TrackpointTimeBase = new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// The time of a point, when it holds one.
    /// </summary>
    internal static DateTime? GetTrackPointUtcTime(gdb.Trackpoint_t* aPoint)
    {
        if (aPoint == null || *((byte*)aPoint + TrackpointTimeKnownOffset) == 0)
        {
            return null;
        }
        return TrackpointTimeBase.AddSeconds(*(uint*)((byte*)aPoint + TrackpointTimeOffset));
    }

    /// <summary>
    /// The elevation of a point in meters, when it holds one.
    /// </summary>
    internal static double? GetTrackPointElevation(gdb.Trackpoint_t* aPoint)
    {
        if (aPoint == null || *((byte*)aPoint + TrackpointElevationKnownOffset) == 0)
        {
            return null;
        }
        return *(double*)((byte*)aPoint + TrackpointElevationOffset);
    }

    internal static string GetTrackPointTime(gdb.Trackpoint_t* aPoint)
    {
        DateTime? lTime = GetTrackPointUtcTime(aPoint);
        return lTime.HasValue ? lTime.Value.ToLocalTime().ToString("g") : string.Empty;
    }

    internal static string GetTrackPointAltitude(gdb.Trackpoint_t* aPoint)
    {
        double? lElevation = GetTrackPointElevation(aPoint);
        return lElevation.HasValue ? FormatElevation(lElevation.Value) : string.Empty;
    }

    internal static string GetTrackPointDepth(gdb.Trackpoint_t* aPoint) => string.Empty;

    internal static string GetTrackPointTemperature(gdb.Trackpoint_t* aPoint) => string.Empty;

    internal static string GetTrackPointAmbientPressure(gdb.Trackpoint_t* aPoint) => string.Empty;

    internal static string GetTrackPointBarometricPressure(gdb.Trackpoint_t* aPoint) => string.Empty;

    internal static string GetTrackPointPosition(gdb.Trackpoint_t* aPoint)
    {
        return aPoint == null ? string.Empty : PositionText(TrackpointPosition(aPoint), 0);
    }

    const double EarthRadiusMeters = 6371008.8;

    /// <summary>
    /// The great-circle distance in meters between two positions.
    /// </summary>
    internal static double PositionDistanceMeters(geo.Position_t* aFrom, geo.Position_t* aTo)
    {
        const double lRadiansPerSemicircle = Math.PI / 2147483648.0;
        double lLat1 = *(int*)aFrom * lRadiansPerSemicircle, lLon1 = *((int*)aFrom + 1) * lRadiansPerSemicircle;
        double lLat2 = *(int*)aTo * lRadiansPerSemicircle, lLon2 = *((int*)aTo + 1) * lRadiansPerSemicircle;
        double lSinLat = Math.Sin((lLat2 - lLat1) / 2), lSinLon = Math.Sin((lLon2 - lLon1) / 2);
        double lHaversine = lSinLat * lSinLat + Math.Cos(lLat1) * Math.Cos(lLat2) * lSinLon * lSinLon;
        return 2 * EarthRadiusMeters * Math.Asin(Math.Min(1.0, Math.Sqrt(lHaversine)));
    }

    /// <summary>
    /// The leg from aPoint to aNext: its length (great-circle, in meters), its initial course
    /// (degrees from true north) and, when both points hold a time, its time and speed.
    /// </summary>
    internal static void GetTrackPointLeg(gdb.Trackpoint_t* aPoint, gdb.Trackpoint_t* aNext, ref string aLength, ref string aTime, ref string aSpeed, ref string aCourse)
    {
        if (aPoint == null || aNext == null)
        {
            return;
        }
        const double lRadiansPerSemicircle = Math.PI / 2147483648.0;
        double lLat1 = *(int*)aPoint * lRadiansPerSemicircle, lLon1 = *((int*)aPoint + 1) * lRadiansPerSemicircle;
        double lLat2 = *(int*)aNext * lRadiansPerSemicircle, lLon2 = *((int*)aNext + 1) * lRadiansPerSemicircle;
        double lSinLat = Math.Sin((lLat2 - lLat1) / 2), lSinLon = Math.Sin((lLon2 - lLon1) / 2);
        double lHaversine = lSinLat * lSinLat + Math.Cos(lLat1) * Math.Cos(lLat2) * lSinLon * lSinLon;
        double lMeters = 2 * EarthRadiusMeters * Math.Asin(Math.Min(1.0, Math.Sqrt(lHaversine)));
        double lCourse = Math.Atan2(Math.Sin(lLon2 - lLon1) * Math.Cos(lLat2),
            Math.Cos(lLat1) * Math.Sin(lLat2) - Math.Sin(lLat1) * Math.Cos(lLat2) * Math.Cos(lLon2 - lLon1)) * 180.0 / Math.PI;
        aLength = FormatDistance(lMeters);
        aCourse = string.Format("{0:0}°", (lCourse + 360.0) % 360.0);
        DateTime? lStart = GetTrackPointUtcTime(aPoint), lEnd = GetTrackPointUtcTime(aNext);
        if (lStart.HasValue && lEnd.HasValue)
        {
            TimeSpan lTime = lEnd.Value - lStart.Value;
            aTime = lTime.ToString();
            if (lTime.TotalSeconds > 0)
            {
                aSpeed = FormatSpeed(lMeters / lTime.TotalSeconds);
            }
        }
    }

    // The turn-by-turn rows read the point an iterator of the engine's track storage stands on;
    // no such point is held here, so every reading is blank.

    internal static string GetTurnPointTime(gdb.Track_t.jf* aIterator) => string.Empty;

    internal static string GetTurnPointAltitude(gdb.Track_t.jf* aIterator) => string.Empty;

    internal static string GetTurnPointDepth(gdb.Track_t.jf* aIterator) => string.Empty;

    internal static string GetTurnPointTemperature(gdb.Track_t.jf* aIterator) => string.Empty;

    internal static string GetTurnPointLegLength(gdb.Track_t.jf* aIterator, gdb.Track_t* aTrack) => string.Empty;

    internal static string GetTurnPointLegTime(gdb.Track_t.jf* aIterator, gdb.Track_t* aTrack) => string.Empty;

    internal static string GetTurnPointLegSpeed(gdb.Track_t.jf* aIterator, gdb.Track_t* aTrack) => string.Empty;

    internal static string GetTurnPointLegCourse(gdb.Track_t.jf* aIterator, gdb.Track_t* aTrack) => string.Empty;

    internal static string GetTurnPointPosition(gdb.Track_t.jf* aIterator) => string.Empty;

    /// <summary>
    /// Reversing a track's points is the engine's work on its trackpoint storage, which is not
    /// held here.
    /// </summary>
    internal static void ReverseTrackSegment(gdb.Track_t* aTrack)
    {
    }

    /// <summary>
    /// The engine marks no track read-only here.
    /// </summary>
    internal static bool IsTrackReadOnly(gdb.TrackId_t* aId) => false;
}
