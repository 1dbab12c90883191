// Stands in for the geographic database engine's erase of a stored KML overlay, beside its store
// (stubs/gdb/Module1.KmlOverlays.cs): the overlay leaves the store and every library list, and the
// program is told (KmlOverlayDataErase), as a track leaves the track store.

unsafe internal partial class Module1
{
    /// <summary>
    /// Takes a stored KML overlay out of the store and tells the program (KmlOverlayDataErase);
    /// false when there is no such overlay.
    /// </summary>
    internal static bool EraseStoredKmlOverlay(gdb.KmlOverlayDataId_t* aId)
    {
        KmlGroundOverlay_t lOverlay = FindKmlGroundOverlay(aId);
        if (lOverlay == null)
        {
            return false;
        }
        RemoveItemFromList(AllDataListId, bc.KmlOverlayTag_t.Overlay((gdb.KmlOverlayDataId_t*)lOverlay.mId));
        sKmlOverlays.Remove(lOverlay);
        OnKmlOverlayDataErase2(StoreSelectionImpl(), (gdb.KmlOverlayDataId_t*)lOverlay.mId);
        return true;
    }
}
