// Stands in for the geographic database engine's route storage as the route tags read and write
// it: the database stand-in keeps in memory the routes made from a drawn line, between two
// waypoints or from via points, each a native route record (gdb.Route_t: its colour at +72, its
// notes at +76, its links at +48, its profile id at +152, its points a native list at +0 whose
// head node is at +20: a node each point, its gdb.RouteWaypoint_t at +8 holding the waypoint's id
// at +4 and the planning values entered at the via point: layover, departure time, full tank,
// fuel on board and speed) under an id of its own name (the name strings at +4 and +32, a serial
// number at +60), with its name and its points (each a waypoint: a drawn position becomes a waypoint of the route, kept
// outside the lists). It finds a stored
// route by its id, gives its name, writes a user's edits into it with the program's own route
// setters and tells the program of each insert and update (RouteInsert, RouteUpdate). The legs an
// auto route follows are the engine's calculation: the stand-in joins the via points straight, and
// each via point carries the great-circle distance to the next as its leg (the last none).

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// One stored route: its id, its native record, its name and its points (stored waypoint ids).
    /// </summary>
    sealed class StoredRoute_t
    {
        public gdb.RouteId_t* mId;
        public gdb.Route_t* mRoute;
        public NativeStd.NativeString* mName;
        public readonly List<long> mPoints = new List<long>();
    }

    static readonly List<StoredRoute_t> sStoredRoutes = new List<StoredRoute_t>();

    static int sRouteSerial;

    /// <summary>
    /// Two ids of user data are one when their name strings (at +4 and +32) and their plain fields
    /// from +60 to the end of the id are the same.
    /// </summary>
    static bool UserDataIdEquals(void* aLeft, void* aRight, int aSize)
    {
        if (aLeft == null || aRight == null)
        {
            return aLeft == aRight;
        }
        if (ToManagedString((NativeStd.NativeString*)((byte*)aLeft + 4)) != ToManagedString((NativeStd.NativeString*)((byte*)aRight + 4))
            || ToManagedString((NativeStd.NativeString*)((byte*)aLeft + 32)) != ToManagedString((NativeStd.NativeString*)((byte*)aRight + 32)))
        {
            return false;
        }
        for (int i = 60; i < aSize; i++)
        {
            if (((byte*)aLeft)[i] != ((byte*)aRight)[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A new id of user data: aName in both name strings and the serial number from +60 (as many of
    /// its bytes as the id holds).
    /// </summary>
    static void* NewUserDataId(int aSize, string aName, int aSerial)
    {
        byte* lId = (byte*)NewZeroedBlock((uint)aSize);
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)(lId + 4)), aName);
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)(lId + 32)), aName);
        for (int i = 60; i < aSize && i < 64; i++)
        {
            lId[i] = (byte)(aSerial >> (8 * (i - 60)));
        }
        return lId;
    }

    /// <summary>
    /// The selection's native part, whose database events tell the tags and the listeners.
    /// </summary>
    static bc.SelectionImpl_t* StoreSelectionImpl() => (bc.SelectionImpl_t*)GetSelection().SelectionIntf();

    static StoredRoute_t FindStoredRoute(gdb.RouteId_t* aId)
    {
        foreach (StoredRoute_t lStored in sStoredRoutes)
        {
            if (UserDataIdEquals(lStored.mId, aId, sizeof(gdb.RouteId_t)))
            {
                return lStored;
            }
        }
        return null;
    }

    static StoredRoute_t FindStoredRoute(gdb.Route_t* aRoute)
    {
        foreach (StoredRoute_t lStored in sStoredRoutes)
        {
            if (lStored.mRoute == aRoute)
            {
                return lStored;
            }
        }
        return null;
    }

    internal static gdb.Route_t* FindRoute(gdb.RouteId_t* aId)
    {
        StoredRoute_t lStored = aId == null ? null : FindStoredRoute(aId);
        return lStored == null ? null : lStored.mRoute;
    }

    static NativeStd.NativeString* sEmptyRouteName;

    /// <summary>
    /// The name of a stored route, which the engine keeps with the route; "" for no stored route.
    /// </summary>
    internal static NativeStd.NativeString* GetRouteName(gdb.Route_t* aRoute)
    {
        StoredRoute_t lStored = FindStoredRoute(aRoute);
        return lStored != null ? lStored.mName : NewManagedNativeString(ref sEmptyRouteName, string.Empty);
    }

    internal static void SaveRoute(gdb.RouteId_t* aId, string aName, string aNotes, List<string> aLinks, int aProfileId)
    {
        gdb.Route_t* lRoute = FindRoute(aId);
        if (lRoute == null)
        {
            return;
        }
        AssignManagedString(FindStoredRoute(aId).mName, aName);
        AssignManagedString(GetRouteNotes(lRoute), aNotes);
        gdb.Links_t* lLinks = GetRouteLinks(lRoute);
        FreeLinks(lLinks);
        foreach (string lLink in aLinks)
        {
            NativeStd.NativeString* lText = (NativeStd.NativeString*)@new(28u);
            InitEmptyNativeString(lText);
            AssignManagedString(lText, lLink);
            PushLink(lLinks, lText);
            TidyNativeString(lText);
            @delete(lText);
        }
        SetRouteProfileId(lRoute, aProfileId);
        OnRouteUpdate2(StoreSelectionImpl(), aId, lRoute);
    }

    /// <summary>
    /// Stores the via points as the route's points; the legs between them are straight (the
    /// engine's route calculation is not here), their lengths the via points' distances.
    /// </summary>
    internal static void SaveAutoRoute(gdb.RouteId_t* aId, List<bc.RouteWaypointTag_t> aViaPoints)
    {
        StoredRoute_t lStored = aId == null ? null : FindStoredRoute(aId);
        if (lStored == null)
        {
            return;
        }
        lStored.mPoints.Clear();
        foreach (bc.RouteWaypointTag_t lPoint in aViaPoints)
        {
            lStored.mPoints.Add((long)lPoint.WaypointId);
        }
        SetViaPointLegs(aViaPoints);
        LinkStoredRoutePoints(lStored, aViaPoints);
        OnRouteUpdate2(StoreSelectionImpl(), aId, lStored.mRoute);
    }

    /// <summary>
    /// Each via point's distance to the next becomes the great-circle distance between their
    /// waypoints' positions, as the route's plan sums them (RoutePlan_t); the last one's is 0.
    /// </summary>
    static void SetViaPointLegs(List<bc.RouteWaypointTag_t> aViaPoints)
    {
        geo.Position_t lFrom;
        geo.Position_t lTo;
        for (int i = 0; i < aViaPoints.Count; i++)
        {
            aViaPoints[i].DistanceToNextWaypoint = i + 1 == aViaPoints.Count ? 0.0
                : PositionDistanceMeters(bc.WaypointTag_t.Waypoint(aViaPoints[i].WaypointId).Position[&lFrom], bc.WaypointTag_t.Waypoint(aViaPoints[i + 1].WaypointId).Position[&lTo]);
        }
    }

    /// <summary>
    /// Builds the route record's list of points (at +0, its head node at +20) anew from the stored
    /// points: a node (next at +0, previous at +4) each point, whose gdb.RouteWaypoint_t (at +8)
    /// holds a copy of the point's waypoint id at +4 and, with the route's via points, the planning
    /// values entered at the via point. The nodes of the list before are freed.
    /// </summary>
    static void LinkStoredRoutePoints(StoredRoute_t aStored, List<bc.RouteWaypointTag_t> aViaPoints = null)
    {
        byte* lHead = (byte*)*(int*)((byte*)aStored.mRoute + 20);
        if (lHead == null)
        {
            lHead = (byte*)NewZeroedBlock(8u);
            *(int*)((byte*)aStored.mRoute + 20) = (int)lHead;
        }
        else
        {
            for (byte* lNode = (byte*)*(int*)lHead; lNode != lHead;)
            {
                byte* lNext = (byte*)*(int*)lNode;
                @delete(lNode);
                lNode = lNext;
            }
        }
        byte* lLast = lHead;
        for (int i = 0; i < aStored.mPoints.Count; i++)
        {
            byte* lNode = (byte*)NewZeroedBlock((uint)(8 + sizeof(gdb.RouteWaypoint_t)));
            CopyBlock(lNode + 8 + 4, (void*)aStored.mPoints[i], (uint)sizeof(gdb.WaypointId_t));
            if (aViaPoints != null)
            {
                aViaPoints[i].WritePlanningValues((gdb.RouteWaypoint_t*)(lNode + 8));
            }
            *(int*)lLast = (int)lNode;
            *(int*)(lNode + 4) = (int)lLast;
            lLast = lNode;
        }
        *(int*)lLast = (int)lHead;
        *(int*)(lHead + 4) = (int)lLast;
    }

    /// <summary>
    /// The native points (gdb.RouteWaypoint_t) of a stored route, in order.
    /// </summary>
    internal static List<long> GetStoredRouteRecords(gdb.RouteId_t* aId)
    {
        List<long> lRecords = new List<long>();
        StoredRoute_t lStored = aId == null ? null : FindStoredRoute(aId);
        byte* lHead = lStored == null ? null : (byte*)*(int*)((byte*)lStored.mRoute + 20);
        for (byte* lNode = lHead == null ? null : (byte*)*(int*)lHead; lNode != lHead; lNode = (byte*)*(int*)lNode)
        {
            lRecords.Add((long)(lNode + 8));
        }
        return lRecords;
    }

    /// <summary>
    /// The points of a stored route: the id of each point's waypoint.
    /// </summary>
    internal static List<long> GetStoredRoutePoints(gdb.RouteId_t* aId)
    {
        StoredRoute_t lStored = aId == null ? null : FindStoredRoute(aId);
        return lStored == null ? new List<long>() : lStored.mPoints;
    }

    /// <summary>
    /// Stores a new route named "Route" and its number through the waypoints, in the library list
    /// of aGroup, gives its tag the waypoints as via points and tells the program (RouteInsert);
    /// null when the group is no library list that takes new data.
    /// </summary>
    internal static gdb.RouteId_t* StoreNewRoute(bc.DisplayGroup_t aGroup, List<long> aWaypointIds)
    {
        bc.ListTag_t lList = aGroup as bc.ListTag_t;
        if (lList == null || !lList.CanCreateData || aWaypointIds.Count == 0)
        {
            return null;
        }
        int lSerial = ++sRouteSerial;
        string lName = GetResManager2().GetString("Route") + " " + lSerial;
        StoredRoute_t lStored = new StoredRoute_t();
        lStored.mId = (gdb.RouteId_t*)NewUserDataId(sizeof(gdb.RouteId_t), lName, lSerial);
        lStored.mRoute = (gdb.Route_t*)NewZeroedBlock((uint)sizeof(gdb.Route_t));
        InitEmptyNativeString(GetRouteNotes(lStored.mRoute));
        lStored.mName = InitEmptyNativeString((NativeStd.NativeString*)NewZeroedBlock(28u));
        AssignManagedString(lStored.mName, lName);
        lStored.mPoints.AddRange(aWaypointIds);
        LinkStoredRoutePoints(lStored);
        sStoredRoutes.Add(lStored);
        bc.RouteTag_t lTag = bc.RouteTag_t.Route(lStored.mId);
        foreach (long lWaypointId in aWaypointIds)
        {
            lTag.ViaPoints.Add(new bc.RouteWaypointTag_t(bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lWaypointId)));
        }
        SetViaPointLegs(lTag.ViaPoints);
        AddItemToList(lList.ListId, lTag);
        OnRouteInsert2(StoreSelectionImpl(), lStored.mId, lStored.mRoute);
        return lStored.mId;
    }

    /// <summary>
    /// Takes a stored route out of the store and tells the program (RouteErase); false when there
    /// is no such route.
    /// </summary>
    internal static bool EraseStoredRoute(gdb.RouteId_t* aId)
    {
        StoredRoute_t lStored = FindStoredRoute(aId);
        if (lStored == null)
        {
            return false;
        }
        RemoveItemFromList(AllDataListId, bc.RouteTag_t.Route(lStored.mId));
        sStoredRoutes.Remove(lStored);
        OnRouteErase2(StoreSelectionImpl(), lStored.mId);
        return true;
    }

    /// <summary>
    /// The stored waypoints of a drawn line's points, one a point, kept outside the lists and
    /// named after the route point's number.
    /// </summary>
    static List<long> StoreRoutePointWaypoints(geo.Polyline_t* aPolyline)
    {
        return StoreRoutePointWaypoints((byte*)GetPolylinePositionData(aPolyline), GetPolylinePointCount(aPolyline), sizeof(geo.Position_t));
    }

    /// <summary>
    /// The stored waypoints of aCount points aSize bytes apart from aFirst, each starting with its
    /// position (a drawn line's positions, a track's points), kept as a drawn line's are.
    /// </summary>
    static List<long> StoreRoutePointWaypoints(byte* aFirst, uint aCount, int aSize)
    {
        List<long> lIds = new List<long>();
        for (uint i = 0; i < aCount; i++)
        {
            lIds.Add((long)StoreWaypointRecord((geo.Position_t*)(aFirst + i * aSize)));
        }
        return lIds;
    }

    /// <summary>
    /// Creates a route through the points of a drawn line in the selected list and makes it the
    /// active route; false when the list takes no new data or the line has no point.
    /// </summary>
    internal static bool CreateRouteFromPolyline(geo.Polyline_t* aPolyline)
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        if (aPolyline == null || GetPolylinePointCount(aPolyline) == 0 || lList == null || !lList.CanCreateData)
        {
            return false;
        }
        gdb.RouteId_t* lId = StoreNewRoute(lList, StoreRoutePointWaypoints(aPolyline));
        if (lId == null)
        {
            return false;
        }
        GetSelection().Set(lId);
        return true;
    }

    /// <summary>
    /// Adds the points of a drawn line to the end of the active route; false when there is no
    /// stored active route.
    /// </summary>
    internal static bool AppendPolylineToActiveRoute(geo.Polyline_t* aPolyline)
    {
        gdb.RouteId_t* lId = GetActiveDataInstance().ActiveRouteId();
        StoredRoute_t lStored = lId == null ? null : FindStoredRoute(lId);
        if (lStored == null || aPolyline == null || GetPolylinePointCount(aPolyline) == 0)
        {
            return false;
        }
        bc.RouteTag_t lTag = bc.RouteTag_t.Route(lStored.mId);
        foreach (long lWaypointId in StoreRoutePointWaypoints(aPolyline))
        {
            lStored.mPoints.Add(lWaypointId);
            lTag.ViaPoints.Add(new bc.RouteWaypointTag_t(bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lWaypointId)));
        }
        SetViaPointLegs(lTag.ViaPoints);
        LinkStoredRoutePoints(lStored, lTag.ViaPoints);
        OnRouteUpdate2(StoreSelectionImpl(), lStored.mId, lStored.mRoute);
        return true;
    }
}
