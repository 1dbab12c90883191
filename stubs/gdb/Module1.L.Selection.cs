// Stands in for the native selection's item indexes (gdb::Selection_t: the selected waypoints,
// routes, tracks and overlays, kept in one multi-index container per kind), beside SelectById
// (stubs/gdb/Module1.F3.Selection.cs). The stand-in keeps no selected items, so there is nothing
// to empty, add or take out, and the database the selection picks from holds nothing (a zeroed
// database block: every collection's size is 0).

unsafe internal partial class Module1
{
    internal static void ClearSelection(bc.SelectionImpl_t* aSelection)
    {
    }

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.WaypointId_t* aId)
    {
    }

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.RouteId_t* aId)
    {
    }

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.TrackId_t* aId)
    {
    }

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.KmlOverlayDataId_t* aId)
    {
    }

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.JnxOverlayDataId_t* aId)
    {
    }

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.WaypointId_t* aId)
    {
    }

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.RouteId_t* aId)
    {
    }

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.TrackId_t* aId)
    {
    }

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.KmlOverlayDataId_t* aId)
    {
    }

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.JnxOverlayDataId_t* aId)
    {
    }

    static gdb.Database_t* sEmptySelectionDatabase;

    /// <summary>
    /// The database the selection picks its items from: an empty one here.
    /// </summary>
    internal static gdb.Database_t* GetSelectionDisplayDatabase(bc.SelectionImpl_t* aSelection)
    {
        if (sEmptySelectionDatabase == null)
        {
            sEmptySelectionDatabase = (gdb.Database_t*)NewZeroedBlock((uint)sizeof(gdb.Database_t));
        }
        return sEmptySelectionDatabase;
    }
}
