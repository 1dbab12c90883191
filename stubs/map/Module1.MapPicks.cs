// Stands in for the native map engine's picks and moves on the main map view that work on the
// program's selection and position tags: centring the map on a set of positions and selecting the
// objects under a point or inside a box of the view. Each display's nearest search
// (GetDisplayNearestSearch) looks at the user data the selected library group shows (its keys, as
// the data list reads them): a waypoint at its position, a route through its points' waypoints, a
// track through its points, compared in view pixels through that display's projection with the
// point (within a few pixels of it, nearest first) or the box (a position inside it). It selects
// what it hits through the program's selection (a pick of one item sets the selection to it, an
// added pick or a box of several inserts them), and a pick of nothing clears the selection unless
// it adds to it. Showing positions centres the main map on their bounding box and, when asked,
// fits the box to the view.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    // How far from a click (view pixels) an object still lies under it.
    const double cPickRadius = 8.0;

    // The display of each nearest search.
    static readonly Dictionary<IntPtr, IntPtr> sNearestSearchDisplays = new Dictionary<IntPtr, IntPtr>();

    /// <summary>
    /// The nearest search of a display (a block of its own, one per display), which the tools
    /// hand the picks below.
    /// </summary>
    internal static map.NearestSearchIntf_t* GetDisplayNearestSearch(map.Display_t* aDisplay)
    {
        lock (sNearestSearchDisplays)
        {
            foreach (KeyValuePair<IntPtr, IntPtr> lSearch in sNearestSearchDisplays)
            {
                if (lSearch.Value == (IntPtr)aDisplay)
                {
                    return (map.NearestSearchIntf_t*)lSearch.Key;
                }
            }
            map.NearestSearchIntf_t* lNew = (map.NearestSearchIntf_t*)NewZeroedBlock((uint)sizeof(map.NearestSearchIntf_t));
            sNearestSearchDisplays[(IntPtr)lNew] = (IntPtr)aDisplay;
            return lNew;
        }
    }

    // The projection the nearest search looks through, or null.
    static map.GeoProjectorIntf_t* NearestSearchProjector(map.NearestSearchIntf_t* aSearch)
    {
        IntPtr lDisplay;
        lock (sNearestSearchDisplays)
        {
            if (aSearch == null || !sNearestSearchDisplays.TryGetValue((IntPtr)aSearch, out lDisplay))
            {
                return null;
            }
        }
        return GetDisplayProjector((map.Display_t*)lDisplay);
    }

    // One object of user data a pick found: its key in the selected group and how far (view
    // pixels) it lies from the pick's point.
    sealed class MapPick_t
    {
        public bc.FolderDataListCache_t.KeyTag_t mKey;
        public double mDistance;
    }

    // The view pixels of the positions of a shown item of user data (a waypoint's position, a
    // route's points, a track's points), through the projection; empty for other kinds.
    static List<System.Drawing.Point> MapPixelsOf(map.GeoProjectorIntf_t* aProjector, bc.FolderDataListCache_t.KeyTag_t aKey)
    {
        List<System.Drawing.Point> lPixels = new List<System.Drawing.Point>();
        System.Drawing.Point lPixel;
        if (aKey.Type == bc.FolderDataListCache_t.KeyType_t.eWaypoint)
        {
            gdb.Waypoint_t* lWaypoint = FindWaypoint((gdb.WaypointId_t*)aKey.Key);
            if (lWaypoint != null && ProjectGeoPosition(aProjector, *(int*)GetWaypointPosition2(lWaypoint), *((int*)GetWaypointPosition2(lWaypoint) + 1), out lPixel))
            {
                lPixels.Add(lPixel);
            }
        }
        else if (aKey.Type == bc.FolderDataListCache_t.KeyType_t.eRoute)
        {
            foreach (long lPoint in GetStoredRoutePoints((gdb.RouteId_t*)aKey.Key))
            {
                gdb.Waypoint_t* lWaypoint = FindWaypoint((gdb.WaypointId_t*)lPoint);
                if (lWaypoint != null && ProjectGeoPosition(aProjector, *(int*)GetWaypointPosition2(lWaypoint), *((int*)GetWaypointPosition2(lWaypoint) + 1), out lPixel))
                {
                    lPixels.Add(lPixel);
                }
            }
        }
        else if (aKey.Type == bc.FolderDataListCache_t.KeyType_t.eTrack)
        {
            gdb.Track_t* lTrack = FindTrack((gdb.TrackId_t*)aKey.Key);
            gdb.Trackpoint_t* lPoint;
            for (uint i = 0; lTrack != null && (lPoint = GetTrackPoint(lTrack, i)) != null; ++i)
            {
                if (ProjectGeoPosition(aProjector, *(int*)lPoint, *((int*)lPoint + 1), out lPixel))
                {
                    lPixels.Add(lPixel);
                }
            }
        }
        return lPixels;
    }

    // How far (view pixels) a point lies from a line through the pixels (from the one pixel of a
    // waypoint), or infinity for none.
    static double PixelDistance(List<System.Drawing.Point> aPixels, int aX, int aY)
    {
        double lBest = double.PositiveInfinity;
        for (int i = 0; i < aPixels.Count; ++i)
        {
            double lAX = aPixels[i].X, lAY = aPixels[i].Y;
            double lBX = i + 1 < aPixels.Count ? aPixels[i + 1].X : lAX, lBY = i + 1 < aPixels.Count ? aPixels[i + 1].Y : lAY;
            double lLength = (lBX - lAX) * (lBX - lAX) + (lBY - lAY) * (lBY - lAY);
            double lAlong = lLength == 0.0 ? 0.0 : Math.Max(0.0, Math.Min(1.0, ((aX - lAX) * (lBX - lAX) + (aY - lAY) * (lBY - lAY)) / lLength));
            double lDX = lAX + lAlong * (lBX - lAX) - aX, lDY = lAY + lAlong * (lBY - lAY) - aY;
            lBest = Math.Min(lBest, Math.Sqrt(lDX * lDX + lDY * lDY));
        }
        return lBest;
    }

    // The user data the selected library group shows (as the data list does) that aHit takes, with
    // its distance from (aX, aY), nearest first (waypoints before lines at the same distance).
    static List<MapPick_t> MapPicksAt(map.NearestSearchIntf_t* aSearch, Func<List<System.Drawing.Point>, bool> aHit, int aX, int aY)
    {
        List<MapPick_t> lPicks = new List<MapPick_t>();
        map.GeoProjectorIntf_t* lProjector = NearestSearchProjector(aSearch);
        if (lProjector == null)
        {
            return lPicks;
        }
        List<bc.FolderDataListCache_t.KeyTag_t> lKeys = new List<bc.FolderDataListCache_t.KeyTag_t>();
        CollectDataStoreKeys(GetSelection().DataStore(), lKeys);
        foreach (bc.FolderDataListCache_t.KeyTag_t lKey in lKeys)
        {
            List<System.Drawing.Point> lPixels = MapPixelsOf(lProjector, lKey);
            if (lPixels.Count > 0 && aHit(lPixels))
            {
                lPicks.Add(new MapPick_t { mKey = lKey, mDistance = PixelDistance(lPixels, aX, aY) + (lPixels.Count > 1 || lKey.Type != bc.FolderDataListCache_t.KeyType_t.eWaypoint ? 0.001 : 0.0) });
            }
        }
        lPicks.Sort((l, r) => l.mDistance.CompareTo(r.mDistance));
        return lPicks;
    }

    static List<MapPick_t> MapPicksNear(map.NearestSearchIntf_t* aSearch, int aX, int aY)
    {
        return MapPicksAt(aSearch, p => PixelDistance(p, aX, aY) <= cPickRadius, aX, aY);
    }

    /// <summary>
    /// The names of the user data objects under the view pixel, nearest first.
    /// </summary>
    internal static List<string> NearestObjectNames(map.NearestSearchIntf_t* aSearch, int aX, int aY)
    {
        List<string> lNames = new List<string>();
        foreach (MapPick_t lPick in MapPicksNear(aSearch, aX, aY))
        {
            lNames.Add(lPick.mKey.DisplayName);
        }
        return lNames;
    }

    /// <summary>
    /// Centres the main map on the positions' bounding box, and with aZoom zooms so that all of
    /// them show (a single position keeps the scale).
    /// </summary>
    internal static void ShowPositionsOnMap(List<bc.PositionTag_t> aPositions, bool aZoom)
    {
        MapDisplayState lState = MainMapDisplayState();
        if (lState == null || aPositions == null || aPositions.Count == 0)
        {
            return;
        }
        double lSouth = double.MaxValue, lNorth = double.MinValue;
        double lWest = aPositions[0].Longitude, lEastward = 0.0, lWestward = 0.0;
        foreach (bc.PositionTag_t lPosition in aPositions)
        {
            lSouth = Math.Min(lSouth, lPosition.Latitude);
            lNorth = Math.Max(lNorth, lPosition.Latitude);
            double lOffset = WrapSemicircles(lPosition.Longitude - lWest);
            lEastward = Math.Max(lEastward, lOffset);
            lWestward = Math.Min(lWestward, lOffset);
        }
        CenterGeoProjection(lState, (lSouth + lNorth) / 2.0, lWest + (lEastward + lWestward) / 2.0);
        if (aZoom && aPositions.Count > 1)
        {
            // The box with a tenth of the view to spare on each side.
            double lScale = Math.Max((lNorth - lSouth) / (lState.mHeight * 0.8), (lEastward - lWestward) * MapLongitudeFactor(lState) / (lState.mWidth * 0.8));
            lState.mScale = Math.Max(MinMapScale, Math.Min(MaxMapScale, lScale));
        }
        RedrawMapDisplays();
    }

    // Selects the picked objects: a pick of one object that does not add sets the selection to it,
    // one that adds inserts them; nothing picked clears unless it adds.
    static void SelectPicked(List<MapPick_t> aPicks, bool aAppend)
    {
        bc.Selection_t lSelection = GetSelection();
        if (!aAppend && aPicks.Count != 1)
        {
            lSelection.Clear();
        }
        foreach (MapPick_t lPick in aPicks)
        {
            void* lId = lPick.mKey.Key;
            switch (lPick.mKey.Type)
            {
                case bc.FolderDataListCache_t.KeyType_t.eWaypoint:
                    if (aAppend || aPicks.Count != 1) lSelection.WaypointInsert((gdb.WaypointId_t*)lId); else lSelection.Set((gdb.WaypointId_t*)lId);
                    break;
                case bc.FolderDataListCache_t.KeyType_t.eRoute:
                    if (aAppend || aPicks.Count != 1) lSelection.RouteInsert((gdb.RouteId_t*)lId); else lSelection.Set((gdb.RouteId_t*)lId);
                    break;
                case bc.FolderDataListCache_t.KeyType_t.eTrack:
                    if (aAppend || aPicks.Count != 1) lSelection.TrackInsert((gdb.TrackId_t*)lId); else lSelection.Set((gdb.TrackId_t*)lId);
                    break;
            }
        }
    }

    /// <summary>
    /// Selects the user data object nearest the view pixel (within a few pixels of it).
    /// </summary>
    internal static void SelectNearestObject(map.NearestSearchIntf_t* aSearch, int aX, int aY, bool aAppend)
    {
        List<MapPick_t> lPicks = MapPicksNear(aSearch, aX, aY);
        if (lPicks.Count > 1)
        {
            lPicks.RemoveRange(1, lPicks.Count - 1);
        }
        SelectPicked(lPicks, aAppend);
    }

    /// <summary>
    /// Selects the user data objects with a point inside the view rectangle.
    /// </summary>
    internal static void SelectObjectsInBox(map.NearestSearchIntf_t* aSearch, System.Drawing.Rectangle aBox, bool aAppend)
    {
        SelectPicked(MapPicksAt(aSearch, p => p.Exists(q => aBox.Contains(q)), aBox.X, aBox.Y), aAppend);
    }
}
