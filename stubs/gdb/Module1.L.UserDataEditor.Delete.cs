// Stands in for the native user data editor's delete and remove of the selected data (see
// Module1.L.UserDataEditor.cs): the delete of the active track's selected points takes them out of
// the stored track (stubs/gdb/Module1.L.TrackStore.cs); the delete and the remove of the selected
// items take nothing out.

unsafe internal partial class Module1
{
    internal static bool UserDataEditor_DeleteSelectedData() => false;

    /// <summary>
    /// Takes the points of the active track's sub-selection out of the stored track.
    /// </summary>
    internal static void UserDataEditor_DeleteSelectedTrackData()
    {
        bc.ActiveData_t lActiveData = GetActiveDataInstance();
        gdb.TrackId_t* lId = lActiveData.ActiveTrackId();
        StoredTrack_t lStored = lId == null ? null : FindStoredTrack(lId);
        if (lStored == null || !lActiveData.TrackHasSubSelection())
        {
            return;
        }
        EraseStoredTrackPoints(lStored, StoredTrackPointIndex(lStored, lActiveData.TrackSubSelectionBegin()), StoredTrackPointIndex(lStored, lActiveData.TrackSubSelectionEnd()));
    }

    internal static bool UserDataEditor_RemoveSelectedData() => false;
}
