// Stands in for the native user database's edits of the active route's points by the divide,
// erase, move and insert tools (the route twins of stubs/gdb/Module1.TrackEdits.cs). The
// database stand-in's routes (stubs/gdb/Module1.RouteStore.cs) are divided at a point (the second
// part a new route in the selected list), have the points between two positions taken out and a
// point moved (its waypoint takes the new position, the legs beside it follow), each at the
// route's points nearest to the positions given. The lines the tools show while editing and the
// insert beside a leg are the engine's: the results are left empty as the caller made them, and an
// insert cannot start.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    static StoredRoute_t ActiveStoredRoute()
    {
        gdb.RouteId_t* lId = GetActiveDataInstance().ActiveRouteId();
        return lId == null ? null : FindStoredRoute(lId);
    }

    /// <summary>
    /// The index of the stored route's point (its waypoint) nearest to aPosition, or -1.
    /// </summary>
    static int NearestStoredRoutePoint(StoredRoute_t aStored, geo.Position_t* aPosition)
    {
        int lNearest = -1;
        double lBest = double.MaxValue;
        for (int i = 0; i < aStored.mPoints.Count; i++)
        {
            gdb.Waypoint_t* lWaypoint = FindWaypoint((gdb.WaypointId_t*)aStored.mPoints[i]);
            double lMeters = lWaypoint == null ? double.MaxValue : PositionDistanceMeters(GetWaypointPosition2(lWaypoint), aPosition);
            if (lMeters < lBest)
            {
                lBest = lMeters;
                lNearest = i;
            }
        }
        return lNearest;
    }

    /// <summary>
    /// The stored route's points become aPoints: its tag's via points follow and the program is
    /// told (RouteUpdate).
    /// </summary>
    static void SetStoredRoutePoints(StoredRoute_t aStored, List<long> aPoints)
    {
        List<bc.RouteWaypointTag_t> lViaPoints = new List<bc.RouteWaypointTag_t>();
        foreach (long lPoint in aPoints)
        {
            lViaPoints.Add(new bc.RouteWaypointTag_t(bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lPoint)));
        }
        bc.RouteTag_t lTag = bc.RouteTag_t.Route(aStored.mId);
        lTag.ViaPoints.Clear();
        lTag.ViaPoints.AddRange(lViaPoints);
        SaveAutoRoute(aStored.mId, lViaPoints);
    }

    internal static Globals.DivisionLineResult* FindActiveRouteDivisionLine(Globals.DivisionLineResult* aResult, geo.Position_t* aSearchPosition) => aResult;

    /// <summary>
    /// Divides the active route at its point nearest to aPosition: the route keeps its points up
    /// to that one, a new route in the selected list takes that point and the rest.
    /// </summary>
    internal static void DivideActiveRouteAt(geo.Position_t* aPosition)
    {
        StoredRoute_t lStored = ActiveStoredRoute();
        int lIndex = lStored == null ? -1 : NearestStoredRoutePoint(lStored, aPosition);
        if (lIndex <= 0 || lIndex + 1 >= lStored.mPoints.Count)
        {
            return;
        }
        if (StoreNewRoute(GetSelection().SelectedDisplayGroup(), lStored.mPoints.GetRange(lIndex, lStored.mPoints.Count - lIndex)) != null)
        {
            SetStoredRoutePoints(lStored, lStored.mPoints.GetRange(0, lIndex + 1));
        }
    }

    internal static Globals.EraseSegmentResult* FindActiveRouteEraseSegment(Globals.EraseSegmentResult* aResult, geo.Position_t* aStartSearchPosition, geo.Position_t* aStopSearchPosition) => aResult;

    /// <summary>
    /// Takes the active route's points between its points nearest to the two positions out.
    /// </summary>
    internal static void EraseActiveRouteSegment(geo.Position_t* aStartPosition, geo.Position_t* aStopPosition)
    {
        StoredRoute_t lStored = ActiveStoredRoute();
        int lStart = lStored == null ? -1 : NearestStoredRoutePoint(lStored, aStartPosition);
        int lStop = lStored == null ? -1 : NearestStoredRoutePoint(lStored, aStopPosition);
        if (lStart < 0 || lStop < 0)
        {
            return;
        }
        List<long> lKept = new List<long>(lStored.mPoints);
        lKept.RemoveRange(System.Math.Min(lStart, lStop), System.Math.Abs(lStop - lStart) + 1);
        SetStoredRoutePoints(lStored, lKept);
    }

    internal static Globals.MoveLineResult* FindActiveRouteMoveLine(Globals.MoveLineResult* aResult, geo.Position_t* aPosition) => aResult;

    /// <summary>
    /// Moves the active route's point nearest to aOldPosition to aNewPosition: its waypoint takes
    /// the new position, the route's legs follow and the program is told (WaypointUpdate,
    /// RouteUpdate).
    /// </summary>
    internal static void MoveActiveRoutePoint(geo.Position_t* aOldPosition, geo.Position_t* aNewPosition)
    {
        StoredRoute_t lStored = ActiveStoredRoute();
        int lIndex = lStored == null ? -1 : NearestStoredRoutePoint(lStored, aOldPosition);
        if (lIndex < 0)
        {
            return;
        }
        gdb.WaypointId_t* lId = (gdb.WaypointId_t*)lStored.mPoints[lIndex];
        gdb.Waypoint_t* lWaypoint = FindWaypoint(lId);
        *GetWaypointPosition2(lWaypoint) = *aNewPosition;
        OnWaypointUpdate2(StoreSelectionImpl(), lId, lWaypoint);
        SetViaPointLegs(bc.RouteTag_t.Route(lStored.mId).ViaPoints);
        OnRouteUpdate2(StoreSelectionImpl(), lStored.mId, lStored.mRoute);
    }

    /// <summary>
    /// Whether points can be inserted into the active route near the position: how near is the
    /// map's measure, which is not here.
    /// </summary>
    internal static bool CanInsertIntoActiveRoute(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine) => false;

    /// <summary>
    /// Starts inserting the polyline's points into the active route: no insert starts here.
    /// </summary>
    internal static bool StartActiveRouteInsert(geo.Polyline_t* aPolyline) => false;

    internal static bool AddActiveRouteInsertPoints(geo.Polyline_t* aPolyline) => false;
}
