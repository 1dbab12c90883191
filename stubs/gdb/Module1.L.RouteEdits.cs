// Stands in for the native user database's edits of the active route's points by the divide,
// erase, move and insert tools (the route twins of stubs/gdb/Module1.B15b.TrackEdits.cs). The
// database stand-in stores no routes (FindRoute finds none), so there is no line to show and
// nothing to divide, erase, move or insert into: the results are left empty as the caller made
// them, and an insert cannot start.

unsafe internal partial class Module1
{
    internal static Globals.DivisionLineResult* FindActiveRouteDivisionLine(Globals.DivisionLineResult* aResult, geo.Position_t* aSearchPosition) => aResult;

    internal static void DivideActiveRouteAt(geo.Position_t* aPosition)
    {
    }

    internal static Globals.EraseSegmentResult* FindActiveRouteEraseSegment(Globals.EraseSegmentResult* aResult, geo.Position_t* aStartSearchPosition, geo.Position_t* aStopSearchPosition) => aResult;

    internal static void EraseActiveRouteSegment(geo.Position_t* aStartPosition, geo.Position_t* aStopPosition)
    {
    }

    internal static Globals.MoveLineResult* FindActiveRouteMoveLine(Globals.MoveLineResult* aResult, geo.Position_t* aPosition) => aResult;

    internal static void MoveActiveRoutePoint(geo.Position_t* aOldPosition, geo.Position_t* aNewPosition)
    {
    }

    /// <summary>
    /// Whether points can be inserted into the active route near the position: there is no
    /// stored route here.
    /// </summary>
    internal static bool CanInsertIntoActiveRoute(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine) => false;

    /// <summary>
    /// Starts inserting the polyline's points into the active route: there is none here.
    /// </summary>
    internal static bool StartActiveRouteInsert(geo.Polyline_t* aPolyline) => false;

    internal static bool AddActiveRouteInsertPoints(geo.Polyline_t* aPolyline) => false;
}
