// Stands in for the native user data editor's photo and geocache commands (see
// Module1.UserDataEditor.cs) on the waypoints the database stand-in stores: Geotag Photos opens
// the geotag wizard with the selected tracks and photo waypoints, and gives each photo the tracks'
// position at its time (written into the photo file's EXIF GPS tags; a photo waypoint moves there,
// a photo of the chosen folder becomes a new photo waypoint in the selected list when the wizard
// says to import it); Share Selected Photos opens the photo share wizard on the selected photo
// waypoints, whose service refuses the login (stubs/photoshare);
// Convert To Geocache opens the OpenCaching wizard on the selected waypoint, whose publishing the
// service stand-in refuses (stubs/web/Module1.OpenCaching.cs); Create Geotagged Photo From
// Active Waypoint links a JPEG file the user picks to the active waypoint (it becomes a photo
// waypoint) and writes the waypoint's position into the file's EXIF GPS tags; Mark As Found gives
// the selected waypoints' geocaches the found state, kept as the waypoint's symbol "Geocache Found"
// (as geocache GPX files give a found cache). Geotagging and marking are recorded for Undo
// (the files keep their tags). Updating a geocache needs the geocaching service: it stays off.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The tags of the selected photo waypoints.
    /// </summary>
    static List<bc.WaypointTag_t> SelectedPhotoWaypoints()
    {
        List<bc.WaypointTag_t> lPhotos = new List<bc.WaypointTag_t>();
        foreach (long lId in SelectedStoredWaypointIds())
        {
            bc.WaypointTag_t lTag = bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lId);
            if (lTag.IsGeotaggedPhoto) lPhotos.Add(lTag);
        }
        return lPhotos;
    }

    internal static bool SelectionHasPhotoWaypoints() => SelectedPhotoWaypoints().Count > 0;

    static bool ActiveWaypointIsStored()
    {
        bc.ActiveData_t lActiveData = GetActiveDataInstance();
        return lActiveData.ActiveWaypointIsKnown() && FindWaypoint(lActiveData.ActiveWaypointId()) != null;
    }

    /// <summary>
    /// Whether a photo can be linked to the active waypoint: it is stored and no photo yet.
    /// </summary>
    internal static bool ActiveWaypointTakesPhoto() => ActiveWaypointIsStored() && GetWaypointPhotoPath(GetActiveDataInstance().ActiveWaypointId()) == null;

    /// <summary>
    /// Opens the geotag wizard with the selected tracks and photo waypoints.
    /// </summary>
    internal static void UserDataEditor_GeoTagPhotos()
    {
        using (bc.GeoTagDialog_t lDialog = new bc.GeoTagDialog_t())
        {
            lDialog.Tracks = SelectedStoredTrackIds();
            lDialog.SelectedPhotos = SelectedPhotoWaypoints();
            lDialog.ShowDialog(GetMainForm());
        }
    }

    /// <summary>
    /// Gives the matched photos their positions: each file's EXIF GPS tags take it, a photo
    /// waypoint moves there, a photo file becomes a new photo waypoint in the selected list (with
    /// aCreateWaypoints). Undo takes the waypoints back where they were and the new ones out.
    /// </summary>
    internal static void GeoTagPhotos(List<bc.GeoTagDialog_t.PhotoMatch_t> aPhotos, bool aCreateWaypoints)
    {
        bc.ListTag_t lList = SelectedCreateList();
        RunUserDataEdit(() =>
        {
            List<bc.NamedIntf_t> lMade = new List<bc.NamedIntf_t>();
            List<KeyValuePair<bc.WaypointTag_t, geo.Position_t>> lMoved = new List<KeyValuePair<bc.WaypointTag_t, geo.Position_t>>();
            foreach (bc.GeoTagDialog_t.PhotoMatch_t lPhoto in aPhotos)
            {
                lPhoto.mTagged = false;
                if (!lPhoto.mMatched) continue;
                geo.Position_t lPosition = lPhoto.mPosition;
                lPhoto.mTagged = WritePhotoPosition(lPhoto.mPath, lPosition);
                gdb.Waypoint_t* lWaypoint = lPhoto.mWaypoint == null ? null : FindWaypoint(lPhoto.mWaypoint.Id);
                if (lWaypoint != null)
                {
                    lMoved.Add(new KeyValuePair<bc.WaypointTag_t, geo.Position_t>(lPhoto.mWaypoint, *GetWaypointPosition2(lWaypoint)));
                    MoveStoredWaypoint(lPhoto.mWaypoint.Id, lPosition);
                    lPhoto.mTagged = true;
                }
                else if (lPhoto.mWaypoint == null && aCreateWaypoints && lList != null)
                {
                    lMade.Add(bc.WaypointTag_t.Waypoint(StorePhotoWaypoint(lList.ListId, &lPosition, lPhoto.mPath)));
                    lPhoto.mTagged = true;
                }
            }
            if (lMade.Count == 0 && lMoved.Count == 0) return null;
            return () =>
            {
                EraseStoredItems(lMade);
                foreach (KeyValuePair<bc.WaypointTag_t, geo.Position_t> lWaypoint in lMoved)
                {
                    MoveStoredWaypoint(lWaypoint.Key.Id, lWaypoint.Value);
                }
            };
        });
    }

    /// <summary>
    /// Opens the photo share wizard on the selected photo waypoints.
    /// </summary>
    internal static void UserDataEditor_ShareSelectedPhotos()
    {
        using (bc.PhotoShareDialog_t lDialog = new bc.PhotoShareDialog_t(SelectedPhotoWaypoints()))
        {
            lDialog.ShowDialog(GetMainForm());
        }
    }

    /// <summary>
    /// Opens the OpenCaching wizard on the selected waypoint.
    /// </summary>
    internal static void UserDataEditor_ConvertToOccGeoCache()
    {
        List<long> lIds = SelectedStoredWaypointIds();
        if (lIds.Count != 1) return;
        using (bc.OpenCachingCreateCacheDialog_t lDialog = new bc.OpenCachingCreateCacheDialog_t(GetMainForm(), bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lIds[0])))
        {
            lDialog.ShowDialog(GetMainForm());
        }
    }

    internal static bool UserDataEditor_UpdateGeoCacheEnabled() => false;

    internal static void UserDataEditor_UpdateGeoCache()
    {
    }

    /// <summary>The symbol of a found geocache.</summary>
    internal const string FoundGeoCacheSymbol = "Geocache Found";

    /// <summary>
    /// Gives the selected waypoints' geocaches the found state and their stored waypoints the
    /// symbol of a found geocache, and tells the program (WaypointUpdate); Undo gives back the
    /// state and symbol before.
    /// </summary>
    internal static void UserDataEditor_MarkAsFound()
    {
        List<bc.GeoCacheTag_t> lCaches = new List<bc.GeoCacheTag_t>();
        List<long> lIds = new List<long>();
        foreach (long lId in SelectedStoredWaypointIds())
        {
            bc.GeoCacheTag_t lCache = bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lId).GeoCache;
            if (lCache != null)
            {
                lCaches.Add(lCache);
                lIds.Add(lId);
            }
        }
        if (lCaches.Count == 0) return;
        RunUserDataEdit(() =>
        {
            List<string> lBefore = lCaches.ConvertAll(c => c.FoundStatus);
            List<string> lSymbols = lIds.ConvertAll(i => GetWaypointDetails(FindWaypoint((gdb.WaypointId_t*)i)).mSymbolName);
            for (int i = 0; i < lCaches.Count; i++) SetGeoCacheFound(lIds[i], lCaches[i], GetResManager2().GetString("Found"), FoundGeoCacheSymbol);
            return () =>
            {
                for (int i = 0; i < lCaches.Count; i++) SetGeoCacheFound(lIds[i], lCaches[i], lBefore[i], lSymbols[i]);
            };
        });
    }

    static void SetGeoCacheFound(long aId, bc.GeoCacheTag_t aCache, string aStatus, string aSymbol)
    {
        gdb.Waypoint_t* lWaypoint = FindWaypoint((gdb.WaypointId_t*)aId);
        GetWaypointDetails(lWaypoint).mSymbolName = aSymbol;
        aCache.FoundStatus = aStatus;
        OnWaypointUpdate2(StoreSelectionImpl(), (gdb.WaypointId_t*)aId, lWaypoint);
    }

    /// <summary>
    /// Links a JPEG file the user picks to the active waypoint, which becomes a photo waypoint,
    /// and writes the waypoint's position into the file's EXIF GPS tags.
    /// </summary>
    internal static void UserDataEditor_CreateGeotaggedPhotoFromActiveWaypoint()
    {
        if (!ActiveWaypointIsStored()) return;
        gdb.WaypointId_t* lId = GetActiveDataInstance().ActiveWaypointId();
        using (System.Windows.Forms.OpenFileDialog lDialog = new System.Windows.Forms.OpenFileDialog())
        {
            lDialog.Filter = GetResManager2().GetString("JPEG Files") + " (*.jpg;*.jpeg)|*.jpg;*.jpeg";
            if (lDialog.ShowDialog(GetMainForm()) == System.Windows.Forms.DialogResult.OK)
            {
                SetWaypointPhotoPath(lId, lDialog.FileName);
                WritePhotoPosition(lDialog.FileName, *GetWaypointPosition2(FindWaypoint(lId)));
            }
        }
    }
}
