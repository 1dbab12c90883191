// Stands in for the geographic database engine's trackpoint storage as the track point lists and
// the turn-by-turn rows read it: the point at an index of a track, and each point's readings
// (time, altitude, depth, temperature, pressures) as display text. The engine's trackpoint storage
// is not in these sources (see Module1.F3.Tracks.cs), so no point is found by index and no reading
// is known: the readings show blank, as the lists show a reading a point does not supply. What is
// plain arithmetic is done here: a point's position, and the length and course of a leg between
// two points, from the position each point starts with.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// The point at aIndex of a track; the engine's storage holds none here.
    /// </summary>
    internal static gdb.Trackpoint_t* GetTrackPoint(gdb.Track_t* aTrack, uint aIndex) => null;

    internal static string GetTrackPointTime(gdb.Trackpoint_t* aPoint) => string.Empty;

    internal static string GetTrackPointAltitude(gdb.Trackpoint_t* aPoint) => string.Empty;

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
    /// The leg from aPoint to aNext: its length (great-circle, in meters) and its initial course
    /// (degrees from true north). Its time and speed need the points' times, which are not known.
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
        aLength = string.Format("{0:0} m", lMeters);
        aCourse = string.Format("{0:0}°", (lCourse + 360.0) % 360.0);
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
