// Stands in for the native user database's copies and point edits of whole stored items, beside
// the stores of waypoints, routes and tracks (stubs/gdb/Module1.WaypointStore.cs, Module1.RouteStore.cs,
// Module1.TrackStore.cs) that the user data editor's commands work on: a stored waypoint, route or
// track copied as a new item (a new id, the same name, position or points, details, colour and
// notes) into a library list, a route's points replaced (its tag's via points following, with
// their legs), and a track's points replaced. Each tells the program as the stores do (the inserts
// and updates).

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The stored id (the store's own copy) of the waypoint id, or null when none is stored.
    /// </summary>
    static gdb.WaypointId_t* StoredWaypointId(gdb.WaypointId_t* aId)
    {
        foreach (KeyValuePair<long, long> lStored in sStoredWaypoints)
        {
            if (UserDataIdEquals((gdb.WaypointId_t*)lStored.Key, aId, sizeof(gdb.WaypointId_t)))
            {
                return (gdb.WaypointId_t*)lStored.Key;
            }
        }
        return null;
    }

    /// <summary>
    /// Stores a new waypoint of the same name, position, display mode and details (elevation, time,
    /// symbol, description, depth, proximity, temperature, address, phone, photo, geocache) as aId
    /// in the list and tells the program (WaypointInsert); its id, or null when aId is not stored.
    /// </summary>
    internal static gdb.WaypointId_t* CopyStoredWaypoint(gdb.WaypointId_t* aId, bc.ListTag_t aList)
    {
        gdb.Waypoint_t* lSource = FindWaypoint(aId);
        if (lSource == null)
        {
            return null;
        }
        WaypointDetails_t lSourceDetails = GetWaypointDetails(lSource);
        WaypointDetails_t lDetails = lSourceDetails == null ? null : new WaypointDetails_t
        {
            mElevation = lSourceDetails.mElevation, mTime = lSourceDetails.mTime, mSymbolName = lSourceDetails.mSymbolName,
            mDescription = lSourceDetails.mDescription, mDepth = lSourceDetails.mDepth, mPhotoPath = lSourceDetails.mPhotoPath, mGeoCache = lSourceDetails.mGeoCache,
            mProximity = lSourceDetails.mProximity, mTemperature = lSourceDetails.mTemperature, mStreet = lSourceDetails.mStreet, mCity = lSourceDetails.mCity,
            mState = lSourceDetails.mState, mZip = lSourceDetails.mZip, mCountry = lSourceDetails.mCountry, mPhone = lSourceDetails.mPhone,
        };
        gdb.WaypointId_t* lId = StoreWaypointInList(aList.ListId, ToManagedString(GetWaypointNameField(lSource)), GetWaypointPosition2(lSource), lDetails);
        if (lId != null)
        {
            *GetDisplayModePtr(FindWaypoint(lId)) = *GetDisplayModePtr(lSource);
            OnWaypointUpdate2(StoreSelectionImpl(), lId, FindWaypoint(lId));
        }
        return lId;
    }

    /// <summary>
    /// Stores a new track of the same name, points, colour and notes as aId in the list and tells
    /// the program (TrackInsert); its id, or null when aId is not stored.
    /// </summary>
    internal static gdb.TrackId_t* CopyStoredTrack(gdb.TrackId_t* aId, bc.ListTag_t aList)
    {
        StoredTrack_t lSource = aId == null ? null : FindStoredTrack(aId);
        if (lSource == null)
        {
            return null;
        }
        gdb.TrackId_t* lId = StoreNewTrack(aList, lSource.mName, lSource.mPoints, StoredTrackCount(lSource));
        StoredTrack_t lCopy = FindStoredTrack(lId);
        *GetTrackColor(lCopy.mTrack) = *GetTrackColor(lSource.mTrack);
        AssignManagedString(GetTrackNotes(lCopy.mTrack), ToManagedString(GetTrackNotes(lSource.mTrack)));
        lCopy.mLinks = new List<string>(lSource.mLinks);
        NotifyTrackUpdate(lCopy);
        return lId;
    }

    /// <summary>
    /// Stores a new route of the same name, points and notes as aId in the list and tells the
    /// program (RouteInsert, RouteUpdate); its id, or null when aId is not stored.
    /// </summary>
    internal static gdb.RouteId_t* CopyStoredRoute(gdb.RouteId_t* aId, bc.ListTag_t aList)
    {
        StoredRoute_t lSource = aId == null ? null : FindStoredRoute(aId);
        if (lSource == null)
        {
            return null;
        }
        gdb.RouteId_t* lId = StoreNewRoute(aList, new List<long>(lSource.mPoints));
        StoredRoute_t lCopy = lId == null ? null : FindStoredRoute(lId);
        if (lCopy == null)
        {
            return null;
        }
        AssignManagedString(lCopy.mName, ToManagedString(lSource.mName));
        AssignManagedString(GetRouteNotes(lCopy.mRoute), ToManagedString(GetRouteNotes(lSource.mRoute)));
        OnRouteUpdate2(StoreSelectionImpl(), lCopy.mId, lCopy.mRoute);
        return lId;
    }

    /// <summary>
    /// Replaces the points of a stored route (stored waypoint ids), its tag's via points with them,
    /// and tells the program (RouteUpdate).
    /// </summary>
    internal static void SetStoredRoutePoints(gdb.RouteId_t* aId, List<long> aWaypointIds)
    {
        StoredRoute_t lStored = aId == null ? null : FindStoredRoute(aId);
        if (lStored == null)
        {
            return;
        }
        List<long> lPoints = new List<long>(aWaypointIds);
        lStored.mPoints.Clear();
        lStored.mPoints.AddRange(lPoints);
        bc.RouteTag_t lTag = bc.RouteTag_t.Route(lStored.mId);
        lTag.ViaPoints.Clear();
        foreach (long lWaypointId in lPoints)
        {
            lTag.ViaPoints.Add(new bc.RouteWaypointTag_t(bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lWaypointId)));
        }
        SetViaPointLegs(lTag.ViaPoints);
        OnRouteUpdate2(StoreSelectionImpl(), lStored.mId, lStored.mRoute);
    }

    /// <summary>
    /// The stored id (the store's own copy) of a route id, or null when none is stored.
    /// </summary>
    static gdb.RouteId_t* StoredRouteId(gdb.RouteId_t* aId)
    {
        StoredRoute_t lStored = aId == null ? null : FindStoredRoute(aId);
        return lStored == null ? null : lStored.mId;
    }

    /// <summary>
    /// The stored id (the store's own copy) of a track id, or null when none is stored.
    /// </summary>
    static gdb.TrackId_t* StoredTrackId(gdb.TrackId_t* aId)
    {
        StoredTrack_t lStored = aId == null ? null : FindStoredTrack(aId);
        return lStored == null ? null : lStored.mId;
    }

    /// <summary>
    /// A copy (in a new block) of the points of a stored track; null when it is not stored.
    /// </summary>
    static gdb.Trackpoint_t* CopyStoredTrackPoints(gdb.TrackId_t* aId, out uint aCount)
    {
        StoredTrack_t lStored = aId == null ? null : FindStoredTrack(aId);
        aCount = lStored == null ? 0 : StoredTrackCount(lStored);
        if (lStored == null)
        {
            return null;
        }
        gdb.Trackpoint_t* lPoints = (gdb.Trackpoint_t*)NewZeroedBlock((uint)(sizeof(gdb.Trackpoint_t) * (aCount == 0 ? 1 : aCount)));
        CopyBlock(lPoints, lStored.mPoints, (uint)(sizeof(gdb.Trackpoint_t) * aCount));
        return lPoints;
    }

    /// <summary>
    /// Replaces the points of a stored track by aCount points copied from aPoints and tells the
    /// program (TrackUpdate).
    /// </summary>
    internal static void ReplaceStoredTrackPoints(gdb.TrackId_t* aId, gdb.Trackpoint_t* aPoints, uint aCount)
    {
        StoredTrack_t lStored = aId == null ? null : FindStoredTrack(aId);
        if (lStored == null)
        {
            return;
        }
        SetStoredTrackPoints(lStored, aPoints, aCount);
        GetActiveDataInstance().ClearTrackSubSelection();
        NotifyTrackUpdate(lStored);
    }
}
