// Stands in for the native selection's Set(id) (gdb::Selection_t), whose indexes of selected
// waypoints, routes, tracks and overlays are part of the native database engine: the item selected
// by its id becomes the one item of the selection's containers (stubs/gdb/Module1.SelectionIndexes.cs)
// and the active item of its kind (bc.ActiveData_t), and no item of the other kinds stays active,
// as the engine's active data follows the selection. So too the selection's insert (a Ctrl+click)
// makes the item the active item of its kind, and its erase of the active item leaves that kind's
// last selected item active, or none; the other kinds' active items stay.

unsafe internal partial class Module1
{
    /// <summary>
    /// Empties the selection's containers and puts the id alone into the one at aContainer.
    /// </summary>
    static void SelectOnly(bc.SelectionImpl_t* _This, int aContainer, void* aId)
    {
        EmptySelectionContainers(_This);
        InsertSelected(_This, aContainer, aId);
    }

    /// <summary>
    /// Makes no item of the kinds other than the one at aContainer active. The kind selected is
    /// made active first, so the map's edit tools pass from the one kind to the other.
    /// </summary>
    static void ClearOtherActiveData(int aContainer)
    {
        bc.ActiveData_t lActiveData = GetActiveDataInstance();
        if (aContainer != SelectedRoutes && lActiveData.ActiveRouteIsKnown()) lActiveData.SetActiveRoute(null);
        if (aContainer != SelectedWaypoints && lActiveData.ActiveWaypointIsKnown()) lActiveData.SetActiveWaypoint(null);
        if (aContainer != SelectedTracks && lActiveData.ActiveTrackIsKnown()) lActiveData.SetActiveTrack(null);
        if (aContainer != SelectedKmlOverlays && lActiveData.ActiveKmlOverlayDataIsKnown()) lActiveData.SetActiveKmlOverlayData(null);
        if (aContainer != SelectedJnxOverlays && lActiveData.ActiveJnxOverlayDataIsKnown()) lActiveData.SetActiveJnxOverlayData(null);
    }

    /// <summary>
    /// The active item of the kind at aContainer; null while none is.
    /// </summary>
    static void* ActiveIdOfKind(int aContainer) => aContainer switch
    {
        SelectedRoutes => GetActiveDataInstance().ActiveRouteId(),
        SelectedWaypoints => GetActiveDataInstance().ActiveWaypointId(),
        SelectedTracks => GetActiveDataInstance().ActiveTrackId(),
        SelectedKmlOverlays => GetActiveDataInstance().ActiveKmlOverlayDataId(),
        _ => GetActiveDataInstance().ActiveJnxOverlayDataId()
    };

    /// <summary>
    /// Makes the id the active item of the kind at aContainer (null: none of that kind).
    /// </summary>
    static void SetActiveOfKind(int aContainer, void* aId)
    {
        bc.ActiveData_t lActiveData = GetActiveDataInstance();
        switch (aContainer)
        {
            case SelectedRoutes: lActiveData.SetActiveRoute((gdb.RouteId_t*)aId); break;
            case SelectedWaypoints: lActiveData.SetActiveWaypoint((gdb.WaypointId_t*)aId); break;
            case SelectedTracks: lActiveData.SetActiveTrack((gdb.TrackId_t*)aId); break;
            case SelectedKmlOverlays: lActiveData.SetActiveKmlOverlayData((gdb.KmlOverlayDataId_t*)aId); break;
            default: lActiveData.SetActiveJnxOverlayData((gdb.JnxOverlayDataId_t*)aId); break;
        }
    }

    /// <summary>
    /// Makes the id the active item of its kind, then adds it to the selection's container at
    /// aContainer (so the selection's listeners see it active); the other kinds' active items stay.
    /// </summary>
    static void InsertActive(bc.SelectionImpl_t* _This, int aContainer, void* aId)
    {
        SetActiveOfKind(aContainer, aId);
        InsertSelected(_This, aContainer, aId);
    }

    /// <summary>
    /// Takes the id out of the selection's container at aContainer; when it is the active item of
    /// its kind, the last other selected item of that kind is made active first, or none.
    /// </summary>
    static void EraseActive(bc.SelectionImpl_t* _This, int aContainer, void* aId)
    {
        if (UserDataIdEquals(ActiveIdOfKind(aContainer), aId, SelectionIdSize(aContainer)))
        {
            SetActiveOfKind(aContainer, (void*)SelectedIds(_This, aContainer).FindLast(lId => !UserDataIdEquals((void*)lId, aId, SelectionIdSize(aContainer))));
        }
        EraseSelected(_This, aContainer, aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.RouteId_t* aId)
    {
        SelectOnly(_This, SelectedRoutes, aId);
        GetActiveDataInstance().SetActiveRoute(aId);
        ClearOtherActiveData(SelectedRoutes);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.WaypointId_t* aId)
    {
        SelectOnly(_This, SelectedWaypoints, aId);
        GetActiveDataInstance().SetActiveWaypoint(aId);
        ClearOtherActiveData(SelectedWaypoints);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.TrackId_t* aId)
    {
        SelectOnly(_This, SelectedTracks, aId);
        GetActiveDataInstance().SetActiveTrack(aId);
        ClearOtherActiveData(SelectedTracks);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.KmlOverlayDataId_t* aId)
    {
        SelectOnly(_This, SelectedKmlOverlays, aId);
        GetActiveDataInstance().SetActiveKmlOverlayData(aId);
        ClearOtherActiveData(SelectedKmlOverlays);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.JnxOverlayDataId_t* aId)
    {
        SelectOnly(_This, SelectedJnxOverlays, aId);
        GetActiveDataInstance().SetActiveJnxOverlayData(aId);
        ClearOtherActiveData(SelectedJnxOverlays);
    }
}
