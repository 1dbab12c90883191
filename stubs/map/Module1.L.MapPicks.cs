// Stands in for the native map engine's picks and moves on the main map view that work on the
// program's selection and position tags: centring the map on a set of positions and selecting the
// objects under a point or inside a box of the view. Each display's nearest search
// (GetDisplayNearestSearch) compares, in view pixels through that display's projection, the
// positions of the user data the database stand-in stores (its waypoints; it stores no routes or
// tracks yet) with the point or the box, and selects what it hits through the program's selection
// (a click sets the one item, an added pick inserts it); a pick of nothing clears the selection
// unless it adds to it. Showing positions centres the main map on their bounding box and, when
// asked, fits the box to the view.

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

    // The stored waypoints (id and record) whose view pixel passes aHit, nearest to (aX, aY) first.
    static List<KeyValuePair<long, long>> StoredWaypointsAt(map.NearestSearchIntf_t* aSearch, Func<System.Drawing.Point, bool> aHit, int aX, int aY)
    {
        List<KeyValuePair<long, long>> lHits = new List<KeyValuePair<long, long>>();
        List<double> lDistances = new List<double>();
        map.GeoProjectorIntf_t* lProjector = NearestSearchProjector(aSearch);
        if (lProjector == null)
        {
            return lHits;
        }
        foreach (KeyValuePair<long, long> lStored in sStoredWaypoints)
        {
            int* lPosition = (int*)GetWaypointPosition2((gdb.Waypoint_t*)lStored.Value);
            System.Drawing.Point lPoint;
            if (ProjectGeoPosition(lProjector, lPosition[0], lPosition[1], out lPoint) && aHit(lPoint))
            {
                double lDistance = Math.Sqrt((double)(lPoint.X - aX) * (lPoint.X - aX) + (double)(lPoint.Y - aY) * (lPoint.Y - aY));
                int i = 0;
                while (i < lDistances.Count && lDistances[i] <= lDistance)
                {
                    ++i;
                }
                lDistances.Insert(i, lDistance);
                lHits.Insert(i, lStored);
            }
        }
        return lHits;
    }

    static List<KeyValuePair<long, long>> StoredWaypointsNear(map.NearestSearchIntf_t* aSearch, int aX, int aY)
    {
        return StoredWaypointsAt(aSearch, p => (p.X - aX) * (p.X - aX) + (p.Y - aY) * (p.Y - aY) <= cPickRadius * cPickRadius, aX, aY);
    }

    /// <summary>
    /// The names of the user data objects under the view pixel, nearest first.
    /// </summary>
    internal static List<string> NearestObjectNames(map.NearestSearchIntf_t* aSearch, int aX, int aY)
    {
        List<string> lNames = new List<string>();
        foreach (KeyValuePair<long, long> lHit in StoredWaypointsNear(aSearch, aX, aY))
        {
            lNames.Add(NativeStringText(GetWaypointNameField((gdb.Waypoint_t*)lHit.Value)));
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

    // Selects the picked waypoints: a pick that does not add sets the selection to the first (or
    // to all of a box), one that adds inserts them; nothing picked clears unless it adds.
    static void SelectPickedWaypoints(List<KeyValuePair<long, long>> aHits, bool aAppend)
    {
        bc.Selection_t lSelection = GetSelection();
        if (!aAppend)
        {
            if (aHits.Count == 1)
            {
                lSelection.Set((gdb.WaypointId_t*)aHits[0].Key);
                return;
            }
            lSelection.Clear();
        }
        foreach (KeyValuePair<long, long> lHit in aHits)
        {
            lSelection.WaypointInsert((gdb.WaypointId_t*)lHit.Key);
        }
    }

    /// <summary>
    /// Selects the user data object nearest the view pixel (within a few pixels of it).
    /// </summary>
    internal static void SelectNearestObject(map.NearestSearchIntf_t* aSearch, int aX, int aY, bool aAppend)
    {
        List<KeyValuePair<long, long>> lHits = StoredWaypointsNear(aSearch, aX, aY);
        if (lHits.Count > 1)
        {
            lHits.RemoveRange(1, lHits.Count - 1);
        }
        SelectPickedWaypoints(lHits, aAppend);
    }

    /// <summary>
    /// Selects the user data objects inside the view rectangle.
    /// </summary>
    internal static void SelectObjectsInBox(map.NearestSearchIntf_t* aSearch, System.Drawing.Rectangle aBox, bool aAppend)
    {
        SelectPickedWaypoints(StoredWaypointsAt(aSearch, p => aBox.Contains(p), aBox.X, aBox.Y), aAppend);
    }
}
