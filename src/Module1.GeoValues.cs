// Module1.GeoValues.cs: polylines, boxes, optional positions, user grids, waypoint types, the
// selection's index fronts and the queued overlay id sets.

using System;

unsafe internal partial class Module1
{
    // ---- polylines: the vector of positions at offset 4 (begin, end and capacity at 16, 20, 24) ----

    /// <summary>
    /// The polyline's destructor: its positions are plain values, so the position buffer is freed.
    /// </summary>
    internal static void DestroyPolyline(geo.Polyline_t* aPolyline)
    {
        FreePlainVector((byte*)aPolyline + 4);
    }

    internal static uint GetPolylinePointCount(geo.Polyline_t* aPolyline)
    {
        return PlainVectorSize((byte*)aPolyline + 4, (uint)sizeof(geo.Position_t));
    }

    /// <summary>
    /// The last position; the polyline must hold at least one.
    /// </summary>
    internal static geo.Position_t* PolylineBack(geo.Polyline_t* aPolyline)
    {
        geo.Position_t* lEnd = (geo.Position_t*)*(uint*)((byte*)aPolyline + 4 + 16);
        if (GetPolylinePointCount(aPolyline) == 0)
        {
            _invalid_parameter_noinfo();
        }
        return lEnd - 1;
    }

    // ---- boxes: the empty flag at 0, the upper corner at 4 and the lower corner at 12 ----

    internal static geo.Position_t* BoxBegin(geo.Box_t* aBox) => (geo.Position_t*)((byte*)aBox + 4);

    internal static geo.Position_t* BoxEnd(geo.Box_t* aBox) => (geo.Position_t*)((byte*)aBox + 12);

    /// <summary>
    /// The position an optional position holds (the pointer in its first word); HasPositionValue
    /// tells whether it holds one.
    /// </summary>
    internal static geo.Position_t* GetPositionValue(Globals.GlobalStateUnit* aHolder) => *(geo.Position_t**)aHolder;

    /// <summary>
    /// An optional value: the value at 0, the set flag at byte 4.
    /// </summary>
    internal static bool HasFlagSet(Globals.FlagState* aState) => *((byte*)aState + 4) != 0;

    /// <summary>
    /// The central longitude in degrees; SetUserGridLon0 stores it in radians at offset 8.
    /// </summary>
    internal static double GetUserGridLon0(geo.UserGrid_t* aGrid) => *(double*)((byte*)aGrid + 8) * qcg;

    // ---- waypoint types ----

    static bool WaypointTypeNamed(gdb.WaypointType_t* aType, string aKind)
    {
        string lName = Enum.GetName(typeof(gdb.WaypointType_t.Type_t), GetWaypointTypeValue(aType));
        return lName != null && lName.IndexOf(aKind, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// True for the video waypoint type of the database's waypoint types.
    /// </summary>
    internal static bool IsVideoWaypoint(gdb.WaypointType_t* aType) => WaypointTypeNamed(aType, "Video");

    /// <summary>
    /// True for the annotation waypoint type of the database's waypoint types.
    /// </summary>
    internal static bool IsAnnotation(gdb.WaypointType_t* aType) => WaypointTypeNamed(aType, "Annotation");

    // ---- the sets of queued and unlocked overlay ids: trees with the head at 24 and the count at
    // 28; a node is left, parent and right links, the id from 12, the color and the nil flag ----

    internal static bool IsOverlayMapEmpty(NativeStd.JnxOverlayMap* aSet) => *(int*)((byte*)aSet + 28) == 0;

    internal static bool IsJnxOverlayMapEmpty(NativeStd.JnxOverlayMap* aSet) => IsOverlayMapEmpty(aSet);

    internal static bool IsKmlOverlayMapEmpty(NativeStd.KmlOverlayMap* aSet) => *(int*)((byte*)aSet + 28) == 0;

    internal static void EraseFromJnxOverlayMap(NativeStd.JnxOverlayMap* aSet, Database.JnxOverlayDataId_t* aId)
    {
        TreeEraseKey(aSet, aValue => JnxOverlayIdEquals((Database.JnxOverlayDataId_t*)aValue, aId), 12 + sizeof(Database.JnxOverlayDataId_t) + 1);
    }

    internal static void EraseFromKmlOverlayMap(NativeStd.KmlOverlayMap* aSet, Database.KmlOverlayDataId_t* aId)
    {
        TreeEraseKey(aSet, aValue => KmlOverlayIdEquals((Database.KmlOverlayDataId_t*)aValue, aId), 12 + sizeof(Database.KmlOverlayDataId_t) + 1);
    }

    /// <summary>
    /// A TimeSpan_t holds its length in seconds as a double (see InitTimeSpan).
    /// </summary>
    internal static TimeSpan ToManagedTimeSpan(Globals.TimeSpan_t* aSpan) => TimeSpan.FromSeconds(*(double*)aSpan);
}
