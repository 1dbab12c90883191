// Stands in for the native user database's edits of a stored track's points (divide, erase,
// move, insert, draw, join) as the track points list and the track tools ask for them. The
// database stand-in stores no tracks (FindTrack finds none, see stubs/gdb/Module1.L.UserData.cs),
// so there is no point to divide at, erase, move or insert beside and no line to show for it:
// each edit changes nothing and answers that nothing was done or found.

unsafe internal partial class Module1
{
    /// <summary>
    /// Divides the active track into two tracks at the point of that index.
    /// </summary>
    internal static void DivideActiveTrack(uint aPointIndex)
    {
    }

    /// <summary>
    /// Divides the active track at its point nearest to aPosition.
    /// </summary>
    internal static void DivideActiveTrackAt(geo.Position_t* aPosition)
    {
    }

    /// <summary>
    /// The line of the active track beside its point nearest to aSearchPosition, where a divide
    /// would cut it: none here, so the result is left empty as the caller made it.
    /// </summary>
    internal static Globals.DivisionLineResult* FindActiveTrackDivisionLine(Globals.DivisionLineResult* aResult, geo.Position_t* aSearchPosition) => aResult;

    /// <summary>
    /// Erases the points of the active track between its points nearest to the two positions.
    /// </summary>
    internal static void EraseActiveTrackSegment(geo.Position_t* aStartPosition, geo.Position_t* aStopPosition)
    {
    }

    /// <summary>
    /// The part of the active track an erase between the two positions would take: none here.
    /// </summary>
    internal static Globals.EraseSegmentResult* FindActiveTrackEraseSegment(Globals.EraseSegmentResult* aResult, geo.Position_t* aStartSearchPosition, geo.Position_t* aStopSearchPosition) => aResult;

    /// <summary>
    /// Moves the active track's point at aOldPosition to aNewPosition.
    /// </summary>
    internal static void MoveActiveTrackPoint(geo.Position_t* aOldPosition, geo.Position_t* aNewPosition)
    {
    }

    /// <summary>
    /// The legs of the active track beside its point at aPosition, which a move drags along: none
    /// here.
    /// </summary>
    internal static Globals.MoveLineResult* FindActiveTrackMoveLine(Globals.MoveLineResult* aResult, geo.Position_t* aPosition) => aResult;

    /// <summary>
    /// The index after which points drawn near aSearchPosition go into the active track, or -1
    /// when no leg of it is near: -1 here.
    /// </summary>
    internal static int FindActiveTrackInsertIndex(geo.Position_t* aSearchPosition) => -1;

    /// <summary>
    /// Inserts the points of aPolyline into the active track after the point of aIndex: no track
    /// is stored, so none is inserted.
    /// </summary>
    internal static bool InsertPolylineIntoActiveTrack(int aIndex, geo.Polyline_t* aPolyline) => false;

    /// <summary>
    /// Stores a new track through the points of aPolyline and makes it the active track: tracks
    /// are not stored here.
    /// </summary>
    internal static bool CreateTrackFromPolyline(geo.Polyline_t* aPolyline) => false;

    /// <summary>
    /// Adds the points of aPolyline to the end of the active track.
    /// </summary>
    internal static bool AppendPolylineToActiveTrack(geo.Polyline_t* aPolyline) => false;

    /// <summary>
    /// Stores one track made of the given tracks' points, in their order, and makes it the active
    /// track: tracks are not stored here.
    /// </summary>
    internal static bool JoinTracksInOrder(System.Collections.Generic.List<bc.FeatureJoinIntf_t.FeatureIntf_t> aTracks) => false;

    /// <summary>
    /// Shows on the map the track the given tracks make when joined in their order (the links
    /// between their end points); the map draws no stored track here.
    /// </summary>
    internal static void PreviewJoinedTracks(System.Collections.Generic.List<bc.FeatureJoinIntf_t.FeatureIntf_t> aTracks)
    {
    }

    /// <summary>
    /// Highlights one track of a join on the map (null: none); the map draws no stored track here.
    /// </summary>
    internal static void HighlightJoinTrack(gdb.Track_t* aTrack)
    {
    }

    /// <summary>
    /// Computes the statistics of the active track's points from aBegin up to, not including,
    /// aEnd (null, null: all of them) into aStats, with the enclosed area and the total ascent and
    /// descent; false when there is nothing to compute: no track is stored here.
    /// </summary>
    internal static bool ComputeActiveTrackStats(gdb.Trackpoint_t* aBegin, gdb.Trackpoint_t* aEnd, gdb.TrackSegment_t.Stats_t* aStats, double* aArea, Globals.CoordinateSlot* aAscent, Globals.CoordinateSlot* aDescent) => false;

    /// <summary>
    /// One reading of a statistics block that ComputeActiveTrackStats filled, as text in the
    /// current units; the block is never filled here, so no reading is known.
    /// </summary>
    internal static string GetTrackStatText(gdb.TrackSegment_t.Stats_t* aStats, bc.TrackStatsPanel_t.Stat_t aStat) => string.Empty;
}
