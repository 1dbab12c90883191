// Stands in for the native user database's look-ups and stores of waypoints and tracks, beside
// the routes (stubs/gdb/Module1.RouteStore.cs): the database stand-in keeps in memory the
// waypoints made at a position (named "Waypoint" and a number that no stored waypoint's name holds;
// each a native waypoint record, its name at +52 and its position at
// +44, under an id of its name: the name strings at +4 and +32, the one ids compare, and a serial
// number at +60; the store tells its waypoints apart by the whole id, so a copy of the same name is
// its own waypoint), in the selected library list, and the edits of their name, position and display
// mode, and of the elevation, depth, notes, proximity, temperature, address and phone kept beside
// them (stubs/gdb/Module1.GpxFiles.cs); it names the stored routes that have a waypoint among their
// points, whose legs follow a waypoint moved. Routes are kept in stubs/gdb/Module1.RouteStore.cs, tracks in
// stubs/gdb/Module1.TrackStore.cs.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The stored waypoint of the id, or null.
    /// </summary>
    internal static gdb.Waypoint_t* FindWaypoint(gdb.WaypointId_t* aId)
    {
        foreach (KeyValuePair<long, long> lStored in sStoredWaypoints)
        {
            if (UserDataIdEquals((gdb.WaypointId_t*)lStored.Key, aId, sizeof(gdb.WaypointId_t)))
            {
                return (gdb.Waypoint_t*)lStored.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// The stored waypoints: the address of each id and of its waypoint record.
    /// </summary>
    static readonly List<KeyValuePair<long, long>> sStoredWaypoints = new List<KeyValuePair<long, long>>();

    static int sWaypointSerial;

    /// <summary>
    /// Writes the tag's edited name, position and display mode into the stored waypoint, when
    /// there is one, and its elevation, depth, notes, proximity, temperature, address (street,
    /// city, state, zip, country) and phone into the details kept beside it (one the waypoint has
    /// not stays unknown while the tag leaves it at 0 or empty), and tells the program
    /// (WaypointUpdate); the routes through it take their legs anew. The tag keeps its other values.
    /// </summary>
    internal static void SaveWaypoint(gdb.WaypointId_t* aId, bc.WaypointTag_t aTag)
    {
        gdb.Waypoint_t* lWaypoint = FindWaypoint(aId);
        if (lWaypoint == null)
        {
            return;
        }
        AssignManagedString(GetWaypointNameField(lWaypoint), aTag.Name);
        geo.Position_t* lPosition = aTag.Position[GetWaypointPosition2(lWaypoint)];
        *GetDisplayModePtr(lWaypoint) = aTag.DisplayMode.Enum;
        WaypointDetails_t lDetails = GetWaypointDetails(lWaypoint) ?? (sWaypointDetails[(long)lWaypoint] = new WaypointDetails_t());
        lDetails.mElevation = lDetails.mElevation == null && aTag.Altitude == 0 ? null : (double?)aTag.Altitude;
        lDetails.mDepth = lDetails.mDepth == null && aTag.Depth == 0 ? null : (double?)aTag.Depth;
        lDetails.mDescription = lDetails.mDescription == null && aTag.Description.Length == 0 ? null : aTag.Description;
        lDetails.mProximity = lDetails.mProximity == null && aTag.Proximity == 0 ? null : (double?)aTag.Proximity;
        lDetails.mTemperature = lDetails.mTemperature == null && aTag.Temperature == 0 ? null : (double?)aTag.Temperature;
        lDetails.mStreet = lDetails.mStreet == null && aTag.Street.Length == 0 ? null : aTag.Street;
        lDetails.mCity = lDetails.mCity == null && aTag.City.Length == 0 ? null : aTag.City;
        lDetails.mState = lDetails.mState == null && aTag.State.Length == 0 ? null : aTag.State;
        lDetails.mZip = lDetails.mZip == null && aTag.Zip.Length == 0 ? null : aTag.Zip;
        lDetails.mCountry = lDetails.mCountry == null && aTag.Country.Length == 0 ? null : aTag.Country;
        lDetails.mPhone = lDetails.mPhone == null && aTag.Phone.Length == 0 ? null : aTag.Phone;
        ((bc.DatabaseEventsImpl_t)GetSelection().DatabaseEvents()).OnWaypointUpdate(aId, lWaypoint);
        foreach (Native.TagPair lPair in RoutesThroughWaypoint(aId))
        {
            SetViaPointLegs(((bc.RouteTag_t)lPair.First).ViaPoints);
        }
    }

    /// <summary>
    /// One pair per stored route that has the waypoint as a via point (the route's tag and its
    /// name).
    /// </summary>
    internal static IList<Native.TagPair> RoutesThroughWaypoint(gdb.WaypointId_t* aWaypointId)
    {
        List<Native.TagPair> lPairs = new List<Native.TagPair>();
        foreach (StoredRoute_t lStored in sStoredRoutes)
        {
            foreach (long lPoint in lStored.mPoints)
            {
                if (WaypointIdEquals((gdb.WaypointId_t*)lPoint, aWaypointId))
                {
                    lPairs.Add(new Native.TagPair(bc.RouteTag_t.Route(lStored.mId), ToManagedString(lStored.mName)));
                    break;
                }
            }
        }
        return lPairs;
    }

    /// <summary>
    /// Stores a new waypoint at the position in the selected library list, named "Waypoint" and
    /// its number, and tells the program (WaypointInsert); false when the selected group is no
    /// library list that takes new data.
    /// </summary>
    internal static bool CreateWaypointAt(geo.Position_t* aPosition)
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        if (lList == null || !lList.CanCreateData)
        {
            return false;
        }
        gdb.WaypointId_t* lId = StoreWaypointRecord(aPosition);
        gdb.Waypoint_t* lWaypoint = FindWaypoint(lId);
        AddItemToList(lList.ListId, bc.WaypointTag_t.Waypoint(lId));
        ((bc.DatabaseEventsImpl_t)GetSelection().DatabaseEvents()).OnWaypointInsert(lId, lWaypoint);
        return true;
    }

    /// <summary>
    /// Takes a stored waypoint out of the store and of every list, and tells the program
    /// (WaypointErase); false when there is no such waypoint. Routes through it keep it.
    /// </summary>
    internal static bool EraseStoredWaypoint(gdb.WaypointId_t* aId)
    {
        for (int i = 0; i < sStoredWaypoints.Count; i++)
        {
            gdb.WaypointId_t* lId = (gdb.WaypointId_t*)sStoredWaypoints[i].Key;
            if (UserDataIdEquals(lId, aId, sizeof(gdb.WaypointId_t)))
            {
                RemoveItemFromList(AllDataListId, bc.WaypointTag_t.Waypoint(lId));
                sStoredWaypoints.RemoveAt(i);
                OnWaypointErase2(StoreSelectionImpl(), lId);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Whether a stored waypoint has the name or was made under it (its id's name).
    /// </summary>
    static bool WaypointNameIsStored(string aName)
    {
        foreach (KeyValuePair<long, long> lStored in sStoredWaypoints)
        {
            if (ToManagedString((NativeStd.NativeString*)((byte*)lStored.Key + 4)) == aName || ToManagedString(GetWaypointNameField((gdb.Waypoint_t*)lStored.Value)) == aName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stores a new waypoint record at the position, named "Waypoint" and its number, outside the
    /// lists; its id. A number that a stored waypoint's name holds (also one of an earlier start)
    /// is passed over, so the name and the id are never a stored waypoint's.
    /// </summary>
    static gdb.WaypointId_t* StoreWaypointRecord(geo.Position_t* aPosition)
    {
        int lSerial;
        string lName;
        do
        {
            lSerial = ++sWaypointSerial;
            lName = GetResManager2().GetString("Waypoint") + " " + lSerial;
        }
        while (WaypointNameIsStored(lName));
        gdb.WaypointId_t* lId = (gdb.WaypointId_t*)NewZeroedBlock((uint)sizeof(gdb.WaypointId_t));
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)((byte*)lId + 4)), lName);
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)((byte*)lId + 32)), lName);
        *(int*)((byte*)lId + 60) = lSerial;
        gdb.Waypoint_t* lWaypoint = (gdb.Waypoint_t*)NewZeroedBlock((uint)sizeof(gdb.Waypoint_t));
        AssignManagedString(InitEmptyNativeString(GetWaypointNameField(lWaypoint)), lName);
        *GetWaypointPosition2(lWaypoint) = *aPosition;
        sStoredWaypoints.Add(new KeyValuePair<long, long>((long)lId, (long)lWaypoint));
        return lId;
    }

    /// <summary>
    /// Stores a new video waypoint at the position, linked to a video file the user picks; no
    /// list can take a waypoint here, so the user is not asked for a file.
    /// </summary>
    internal static bool CreateVideoWaypointAt(geo.Position_t* aPosition) => false;
}
