// Stands in for the native user database's look-ups and stores of waypoints and tracks, beside
// FindRoute/SaveRoute (stubs/gdb/Module1.F4.Routes.cs): the database stand-in stores no
// waypoints, routes or tracks, so no id has a stored item, an edit has nothing to write into, no
// route runs through a waypoint, and a new waypoint has no list to be stored in.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The stored waypoint of the id; none is stored here.
    /// </summary>
    internal static gdb.Waypoint_t* FindWaypoint(gdb.WaypointId_t* aId) => null;

    /// <summary>
    /// Writes the tag's edited values into the stored waypoint, when there is one: none here.
    /// </summary>
    internal static void SaveWaypoint(gdb.WaypointId_t* aId, bc.WaypointTag_t aTag)
    {
    }

    /// <summary>
    /// The stored track of the id; none is stored here.
    /// </summary>
    internal static gdb.Track_t* FindTrack(gdb.TrackId_t* aId) => null;

    /// <summary>
    /// Writes the tag's edited name, notes, colour and links into the stored track, when there is
    /// one: none here.
    /// </summary>
    internal static void SaveTrack(gdb.TrackId_t* aId, bc.TrackTag_t aTag)
    {
    }

    /// <summary>
    /// One pair per stored route that has the waypoint as a via point (the route's info tag and
    /// its name); no routes are stored here.
    /// </summary>
    internal static IList<Native.TagPair> RoutesThroughWaypoint(gdb.WaypointId_t* aWaypointId)
    {
        return new List<Native.TagPair>();
    }

    /// <summary>
    /// Stores a new waypoint at the position in the current list and selects it; the database
    /// stand-in stores no waypoints, so no list can take it.
    /// </summary>
    internal static bool CreateWaypointAt(geo.Position_t* aPosition) => false;

    /// <summary>
    /// Stores a new video waypoint at the position, linked to a video file the user picks; no
    /// list can take a waypoint here, so the user is not asked for a file.
    /// </summary>
    internal static bool CreateVideoWaypointAt(geo.Position_t* aPosition) => false;
}
