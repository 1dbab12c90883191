// Stands in for the native user data editor's route and track commands (see
// Module1.UserDataEditor.cs) on the routes and tracks the database stand-in stores: Invert
// reverses the selected routes' or tracks' points (an inverted active route gets a new plan, so its
// pages show the new order); Join stores one new route or track of the selected ones' points in the
// order selected; Create Track From Route stores a track through the route's points; Create Direct
// Route stores a route through the selected waypoints in the order selected (with fewer than two, a
// route named as each selected track through its points, as through a drawn line's), Create Route
// Using Selected Waypoint one that starts with the waypoint; Filter Track opens the track filter
// dialog and keeps of the selected tracks (or the active track's selected points) the points a time
// (seconds) or a distance (meters) apart, or the points that keep the line's shape (the automatic
// level, or a number of points). New items go into the selected list. Each is recorded for Undo
// (Module1.UserDataEditor.Data.cs). Recalculating routes by roads and setting tracks to the map's
// elevations need the engine's map data, which is not here: they change nothing, and so does a
// route from a named trail (the trails are the engine's map data too).

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The stored ids of the selected tracks, in the order selected.
    /// </summary>
    static List<long> SelectedStoredTrackIds()
    {
        List<long> lIds = new List<long>();
        foreach (long lNode in SelectedIds(StoreSelectionImpl(), SelectedTracks))
        {
            gdb.TrackId_t* lId = StoredTrackId((gdb.TrackId_t*)lNode);
            if (lId != null) lIds.Add((long)lId);
        }
        return lIds;
    }

    static List<long> SelectedStoredRouteIds()
    {
        List<long> lIds = new List<long>();
        foreach (long lNode in SelectedIds(StoreSelectionImpl(), SelectedRoutes))
        {
            gdb.RouteId_t* lId = StoredRouteId((gdb.RouteId_t*)lNode);
            if (lId != null) lIds.Add((long)lId);
        }
        return lIds;
    }

    static List<long> SelectedStoredWaypointIds()
    {
        List<long> lIds = new List<long>();
        foreach (long lNode in SelectedIds(StoreSelectionImpl(), SelectedWaypoints))
        {
            gdb.WaypointId_t* lId = StoredWaypointId((gdb.WaypointId_t*)lNode);
            if (lId != null) lIds.Add((long)lId);
        }
        return lIds;
    }

    static bc.ListTag_t SelectedCreateList()
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        return lList != null && lList.CanCreateData ? lList : null;
    }

    /// <summary>
    /// Reverses the points of the stored tracks (its own way back).
    /// </summary>
    static void ReverseStoredTracks(List<long> aIds)
    {
        foreach (long lId in aIds)
        {
            uint lCount;
            gdb.Trackpoint_t* lPoints = CopyStoredTrackPoints((gdb.TrackId_t*)lId, out lCount);
            if (lPoints == null) continue;
            int lSize = sizeof(gdb.Trackpoint_t);
            gdb.Trackpoint_t* lReversed = (gdb.Trackpoint_t*)NewZeroedBlock((uint)(lSize * (lCount == 0 ? 1 : lCount)));
            for (uint i = 0; i < lCount; i++)
            {
                CopyBlock((byte*)lReversed + i * lSize, (byte*)lPoints + (lCount - 1 - i) * lSize, (uint)lSize);
            }
            ReplaceStoredTrackPoints((gdb.TrackId_t*)lId, lReversed, lCount);
            @delete(lReversed);
            @delete(lPoints);
        }
    }

    internal static void UserDataEditor_InvertTrack()
    {
        List<long> lIds = SelectedStoredTrackIds();
        if (lIds.Count == 0) return;
        RunUserDataEdit(() =>
        {
            ReverseStoredTracks(lIds);
            return () => ReverseStoredTracks(lIds);
        });
    }

    // ---- the track filter ----

    /// <summary>
    /// A point's place on a plane around aOrigin, in meters (east, north).
    /// </summary>
    static void LocalMeters(gdb.Trackpoint_t* aPoint, gdb.Trackpoint_t* aOrigin, out double aX, out double aY)
    {
        const double lRadiansPerSemicircle = Math.PI / 2147483648.0;
        double lLatitude = *(int*)aOrigin * lRadiansPerSemicircle;
        aY = (*(int*)aPoint - *(int*)aOrigin) * lRadiansPerSemicircle * EarthRadiusMeters;
        aX = (double)(*((int*)aPoint + 1) - *((int*)aOrigin + 1)) * lRadiansPerSemicircle * EarthRadiusMeters * Math.Cos(lLatitude);
    }

    /// <summary>
    /// The distance in meters of point aIndex from the line between points aFirst and aLast.
    /// </summary>
    static double FilterOffset(gdb.Trackpoint_t* aPoints, int aFirst, int aLast, int aIndex)
    {
        int lSize = sizeof(gdb.Trackpoint_t);
        gdb.Trackpoint_t* lOrigin = (gdb.Trackpoint_t*)((byte*)aPoints + aFirst * lSize);
        double lEndX, lEndY, lX, lY;
        LocalMeters((gdb.Trackpoint_t*)((byte*)aPoints + aLast * lSize), lOrigin, out lEndX, out lEndY);
        LocalMeters((gdb.Trackpoint_t*)((byte*)aPoints + aIndex * lSize), lOrigin, out lX, out lY);
        double lLength = Math.Sqrt(lEndX * lEndX + lEndY * lEndY);
        return lLength == 0 ? Math.Sqrt(lX * lX + lY * lY) : Math.Abs(lX * lEndY - lY * lEndX) / lLength;
    }

    /// <summary>
    /// Marks the points of aFirst..aLast that keep the line's shape: the ends, then again and again
    /// the point furthest off the kept line, until aMaxPoints are kept or none is more than
    /// aTolerance meters off.
    /// </summary>
    static void KeepShapePoints(gdb.Trackpoint_t* aPoints, int aFirst, int aLast, bool[] aKeep, int aMaxPoints, double aTolerance)
    {
        aKeep[aFirst] = aKeep[aLast] = true;
        for (int lKept = aFirst == aLast ? 1 : 2; lKept < aMaxPoints; lKept++)
        {
            int lBest = -1;
            double lBestOffset = aTolerance;
            int lStart = aFirst;
            for (int i = aFirst + 1; i <= aLast; i++)
            {
                if (!aKeep[i]) continue;
                for (int j = lStart + 1; j < i; j++)
                {
                    double lOffset = FilterOffset(aPoints, lStart, i, j);
                    if (lOffset > lBestOffset)
                    {
                        lBestOffset = lOffset;
                        lBest = j;
                    }
                }
                lStart = i;
            }
            if (lBest < 0) break;
            aKeep[lBest] = true;
        }
    }

    /// <summary>
    /// The points of aFirst..aLast (indexes of aPoints) the filter options keep.
    /// </summary>
    static void MarkFilteredPoints(gdb.Trackpoint_t* aPoints, int aFirst, int aLast, bool[] aKeep, bc.TrackFilterOptions_t aOptions)
    {
        int lSize = sizeof(gdb.Trackpoint_t);
        switch (aOptions.FilterType)
        {
            case 0:
            case 1:
                aKeep[aFirst] = aKeep[aLast] = true;
                int lLast = aFirst;
                for (int i = aFirst + 1; i < aLast; i++)
                {
                    byte* lPoint = (byte*)aPoints + i * lSize, lKept = (byte*)aPoints + lLast * lSize;
                    bool lApart;
                    if (aOptions.FilterType == 0)
                    {
                        // points of unknown time are kept
                        lApart = lPoint[TrackpointTimeKnownOffset] == 0 || lKept[TrackpointTimeKnownOffset] == 0
                            || (long)*(uint*)(lPoint + TrackpointTimeOffset) - *(uint*)(lKept + TrackpointTimeOffset) >= (double)aOptions.TimeFilterThreshold;
                    }
                    else
                    {
                        lApart = PositionDistanceMeters((geo.Position_t*)lKept, (geo.Position_t*)lPoint) >= (double)aOptions.DistanceFilterThreshold;
                    }
                    if (lApart)
                    {
                        aKeep[i] = true;
                        lLast = i;
                    }
                }
                break;
            case 2:
                // further right on the slider (a higher level) keeps more points
                KeepShapePoints(aPoints, aFirst, aLast, aKeep, int.MaxValue, 50.0 / Math.Pow(2, aOptions.AutoFilterLevel));
                break;
            default:
                KeepShapePoints(aPoints, aFirst, aLast, aKeep, Math.Max(2, aOptions.DouglasFilterPoints), 0.0);
                break;
        }
    }

    /// <summary>
    /// Filters the points aFirst..aEnd (not including aEnd; all for aEnd = -1) of a stored track
    /// as the options say; the way back restores the points it had.
    /// </summary>
    static Action FilterStoredTrack(long aId, int aFirst, int aEnd, bc.TrackFilterOptions_t aOptions)
    {
        uint lCount;
        gdb.Trackpoint_t* lPoints = CopyStoredTrackPoints((gdb.TrackId_t*)aId, out lCount);
        if (lPoints == null || lCount < 3)
        {
            return null;
        }
        int lEnd = aEnd < 0 || aEnd > lCount ? (int)lCount : aEnd;
        bool[] lKeep = new bool[lCount];
        for (int i = 0; i < lCount; i++)
        {
            lKeep[i] = i < aFirst || i >= lEnd;
        }
        if (lEnd - aFirst > 2)
        {
            MarkFilteredPoints(lPoints, aFirst, lEnd - 1, lKeep, aOptions);
        }
        int lSize = sizeof(gdb.Trackpoint_t);
        gdb.Trackpoint_t* lKept = (gdb.Trackpoint_t*)NewZeroedBlock((uint)(lSize * lCount));
        uint lKeptCount = 0;
        for (int i = 0; i < lCount; i++)
        {
            if (lKeep[i])
            {
                CopyBlock((byte*)lKept + lKeptCount++ * lSize, (byte*)lPoints + i * lSize, (uint)lSize);
            }
        }
        if (lKeptCount == lCount)
        {
            @delete(lKept);
            @delete(lPoints);
            return null;
        }
        ReplaceStoredTrackPoints((gdb.TrackId_t*)aId, lKept, lKeptCount);
        @delete(lKept);
        return () =>
        {
            ReplaceStoredTrackPoints((gdb.TrackId_t*)aId, lPoints, lCount);
        };
    }

    /// <summary>
    /// Opens the track filter dialog; with OK, filters the selected tracks (or only the active
    /// track's selected points, when the dialog says so), keeping a copy of each as it was when the
    /// dialog says to save the original.
    /// </summary>
    internal static void UserDataEditor_FilterSelectedTrack()
    {
        List<long> lIds = SelectedStoredTrackIds();
        bool lSelectedPoints;
        bc.TrackFilterOptions_t lOptions;
        using (bc.TrackFilterDialog_t lDialog = new bc.TrackFilterDialog_t())
        {
            if (lIds.Count == 0 || lDialog.ShowDialog(GetMainForm()) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            lSelectedPoints = lDialog.FiltersSelectedPoints;
            lOptions = lDialog.Options;
        }
        int lFirst = 0, lEnd = -1;
        if (lSelectedPoints)
        {
            bc.ActiveData_t lActiveData = GetActiveDataInstance();
            StoredTrack_t lActive = FindStoredTrack(lActiveData.ActiveTrackId());
            if (lActive == null) return;
            lIds = new List<long> { (long)lActive.mId };
            lFirst = (int)StoredTrackPointIndex(lActive, lActiveData.TrackSubSelectionBegin());
            lEnd = (int)StoredTrackPointIndex(lActive, lActiveData.TrackSubSelectionEnd());
        }
        bc.ListTag_t lList = SelectedCreateList();
        bool lSaveOriginal = lOptions.SaveOriginalTrack && lList != null;
        RunUserDataEdit(() =>
        {
            List<Action> lBack = new List<Action>();
            List<bc.NamedIntf_t> lOriginals = new List<bc.NamedIntf_t>();
            foreach (long lId in lIds)
            {
                gdb.TrackId_t* lOriginal = lSaveOriginal ? CopyStoredTrack((gdb.TrackId_t*)lId, lList) : null;
                Action lUndo = FilterStoredTrack(lId, lFirst, lEnd, lOptions);
                if (lUndo != null) lBack.Add(lUndo);
                if (lOriginal != null) lOriginals.Add(bc.TrackTag_t.Track(lOriginal));
            }
            if (lBack.Count == 0 && lOriginals.Count == 0) return null;
            return () =>
            {
                lBack.ForEach(a => a());
                EraseStoredItems(lOriginals);
            };
        });
    }

    internal static void UserDataEditor_SetTrackToMapElevation()
    {
    }

    /// <summary>
    /// Stores one new track of the selected tracks' points, in the order they were selected.
    /// </summary>
    internal static void UserDataEditor_JoinTracks(boost.multi_index.ContainerB* aTracks)
    {
        List<long> lIds = SelectedStoredTrackIds();
        bc.ListTag_t lList = SelectedCreateList();
        if (lIds.Count < 2 || lList == null) return;
        RunUserDataEdit(() =>
        {
            int lSize = sizeof(gdb.Trackpoint_t);
            List<long> lBlocks = new List<long>();
            List<uint> lCounts = new List<uint>();
            uint lTotal = 0;
            foreach (long lId in lIds)
            {
                uint lCount;
                gdb.Trackpoint_t* lPoints = CopyStoredTrackPoints((gdb.TrackId_t*)lId, out lCount);
                if (lPoints == null) continue;
                lBlocks.Add((long)lPoints);
                lCounts.Add(lCount);
                lTotal += lCount;
            }
            if (lTotal == 0) return null;
            byte* lAll = (byte*)NewZeroedBlock((uint)(lSize * lTotal));
            uint lAt = 0;
            for (int i = 0; i < lBlocks.Count; i++)
            {
                CopyBlock(lAll + lAt * lSize, (void*)lBlocks[i], (uint)(lCounts[i] * lSize));
                lAt += lCounts[i];
                @delete((void*)lBlocks[i]);
            }
            gdb.TrackId_t* lNew = StoreNewTrack(lList, null, (gdb.Trackpoint_t*)lAll, lTotal);
            @delete(lAll);
            List<bc.NamedIntf_t> lMade = new List<bc.NamedIntf_t> { bc.TrackTag_t.Track(lNew) };
            return () => EraseStoredItems(lMade);
        });
    }

    /// <summary>
    /// Stores a new track through the selected route's points, named as the route.
    /// </summary>
    internal static void UserDataEditor_CreateTrackFromRoute()
    {
        List<long> lIds = SelectedStoredRouteIds();
        bc.ListTag_t lList = SelectedCreateList();
        if (lIds.Count != 1 || lList == null) return;
        long lRouteId = lIds[0];
        RunUserDataEdit(() =>
        {
            StoredRoute_t lRoute = FindStoredRoute((gdb.RouteId_t*)lRouteId);
            if (lRoute == null) return null;
            List<long> lPositions = new List<long>();
            foreach (long lWaypointId in lRoute.mPoints)
            {
                gdb.Waypoint_t* lWaypoint = FindWaypoint((gdb.WaypointId_t*)lWaypointId);
                if (lWaypoint != null) lPositions.Add((long)GetWaypointPosition2(lWaypoint));
            }
            if (lPositions.Count == 0) return null;
            int lSize = sizeof(gdb.Trackpoint_t);
            byte* lPoints = (byte*)NewZeroedBlock((uint)(lSize * lPositions.Count));
            for (int i = 0; i < lPositions.Count; i++)
            {
                *(geo.Position_t*)(lPoints + i * lSize) = *(geo.Position_t*)lPositions[i];
            }
            gdb.TrackId_t* lNew = StoreNewTrack(lList, ToManagedString(lRoute.mName), (gdb.Trackpoint_t*)lPoints, (uint)lPositions.Count);
            @delete(lPoints);
            List<bc.NamedIntf_t> lMade = new List<bc.NamedIntf_t> { bc.TrackTag_t.Track(lNew) };
            return () => EraseStoredItems(lMade);
        });
    }

    /// <summary>
    /// Reverses the points of the stored routes (its own way back).
    /// </summary>
    static void ReverseStoredRoutes(List<long> aIds)
    {
        foreach (long lId in aIds)
        {
            List<long> lPoints = new List<long>(GetStoredRoutePoints((gdb.RouteId_t*)lId));
            lPoints.Reverse();
            SetStoredRoutePoints((gdb.RouteId_t*)lId, lPoints);
        }
        // the active route's plan (its open pages) is made anew from the reversed points
        gdb.RouteId_t* lActive = GetActiveDataInstance().ActiveRouteId();
        if (lActive != null && aIds.Contains((long)StoredRouteId(lActive)))
        {
            GetActiveDataInstance().SetActiveRoute(StoredRouteId(lActive));
        }
    }

    internal static void UserDataEditor_InvertRoute()
    {
        List<long> lIds = SelectedStoredRouteIds();
        if (lIds.Count == 0) return;
        RunUserDataEdit(() =>
        {
            ReverseStoredRoutes(lIds);
            return () => ReverseStoredRoutes(lIds);
        });
    }

    internal static void UserDataEditor_RecalculateRoutes()
    {
    }

    /// <summary>
    /// Records a command that stores a new route through the waypoints (stored ids) in the list;
    /// with aSelect the new route is selected (and so active).
    /// </summary>
    static void RunNewRouteEdit(List<long> aWaypointIds, bc.ListTag_t aList, bool aSelect)
    {
        RunUserDataEdit(() =>
        {
            gdb.RouteId_t* lNew = aWaypointIds.Count == 0 ? null : StoreNewRoute(aList, aWaypointIds);
            if (lNew == null) return null;
            if (aSelect) GetSelection().Set(lNew);
            List<bc.NamedIntf_t> lMade = new List<bc.NamedIntf_t> { bc.RouteTag_t.Route(lNew) };
            return () => EraseStoredItems(lMade);
        });
    }

    /// <summary>
    /// Stores one new route of the selected routes' points, in the order they were selected.
    /// </summary>
    internal static void UserDataEditor_JoinRoutes(boost.multi_index.ContainerC* aRoutes)
    {
        List<long> lIds = SelectedStoredRouteIds();
        bc.ListTag_t lList = SelectedCreateList();
        if (lIds.Count < 2 || lList == null) return;
        List<long> lPoints = new List<long>();
        foreach (long lId in lIds)
        {
            lPoints.AddRange(GetStoredRoutePoints((gdb.RouteId_t*)lId));
        }
        RunNewRouteEdit(lPoints, lList, false);
    }

    /// <summary>
    /// Stores a new route through the selected waypoints, in the order they were selected; with
    /// fewer than two, a route along each selected track, named as the track, through the track's
    /// points as through a drawn line's.
    /// </summary>
    internal static void UserDataEditor_CreateDirectRoute()
    {
        bc.ListTag_t lList = SelectedCreateList();
        List<long> lIds = SelectedStoredWaypointIds();
        if (lList == null) return;
        if (lIds.Count >= 2)
        {
            RunNewRouteEdit(lIds, lList, false);
            return;
        }
        List<long> lTracks = SelectedStoredTrackIds();
        if (lTracks.Count == 0) return;
        RunUserDataEdit(() =>
        {
            List<bc.NamedIntf_t> lMade = new List<bc.NamedIntf_t>();
            foreach (long lTrackId in lTracks)
            {
                StoredTrack_t lTrack = FindStoredTrack((gdb.TrackId_t*)lTrackId);
                gdb.RouteId_t* lNew = lTrack == null ? null
                    : StoreNewRoute(lList, StoreRoutePointWaypoints((byte*)lTrack.mPoints, StoredTrackCount(lTrack), sizeof(gdb.Trackpoint_t)));
                if (lNew == null) continue;
                bc.RouteTag_t lRoute = bc.RouteTag_t.Route(lNew);
                lRoute.Name = lTrack.mName;
                lMade.Add(lRoute);
            }
            if (lMade.Count == 0) return null;
            return () => EraseStoredItems(lMade);
        });
    }

    /// <summary>
    /// Stores a new route that starts with the selected waypoint and makes it the selected and
    /// active route, which the route tools then add to.
    /// </summary>
    internal static void UserDataEditor_CreateRouteUsingSelectedWaypoint()
    {
        bc.ListTag_t lList = SelectedCreateList();
        List<long> lIds = SelectedStoredWaypointIds();
        if (lIds.Count != 1 || lList == null) return;
        RunNewRouteEdit(lIds, lList, true);
    }

    internal static void UserDataEditor_CreateRouteFromNamedTrail(bc.TrailResult_t aTrail)
    {
    }
}
