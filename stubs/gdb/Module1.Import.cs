// Stands in for the geographic database engine's import of a user data file into a list or
// folder of the library. Open formats are read: a GPX file's waypoints (Module1.GpxFiles.cs), a
// JPEG's EXIF GPS position as a geotagged photo waypoint (Module1.PhotoWaypointStore.cs) and a KML
// file's ground overlays (Module1.KmlOverlays.cs) go into the target list through the user
// database stand-in's stores; into a folder they go into a new list named after the file. The
// engine's own and the devices' file formats are not read here: such a file, or a broken one,
// is not imported.

unsafe internal partial class Module1
{
    /// <summary>
    /// Reads the file's data into aTarget; false when the file could not be imported.
    /// </summary>
    internal static bool ImportUserDataFile(string aPath, bc.DisplayGroup_t aTarget)
    {
        switch (System.IO.Path.GetExtension(aPath).ToLowerInvariant())
        {
            case ".gpx":
                NetTopologySuite.IO.GpxFile lGpx = ReadGpxFile(aPath);
                return lGpx != null && StoreInImportTarget(aPath, aTarget, aListId => StoreGpxFile(lGpx, aListId));
            case ".jpg":
            case ".jpeg":
                double lLatitude, lLongitude;
                return ReadPhotoPosition(aPath, out lLatitude, out lLongitude) && StoreInImportTarget(aPath, aTarget, aListId =>
                {
                    geo.Position_t lPosition = PositionFromDegrees(lLatitude, lLongitude);
                    StorePhotoWaypoint(aListId, &lPosition, aPath);
                });
            case ".kml":
                System.Collections.Generic.List<KmlGroundOverlay_t> lOverlays = ReadKmlGroundOverlays(aPath);
                return lOverlays != null && StoreInImportTarget(aPath, aTarget, aListId => StoreKmlGroundOverlays(aListId, lOverlays));
            default:
                return false;
        }
    }

    /// <summary>
    /// Runs aStore, on the program's window thread, with the id of the library list the file's
    /// data goes into: the target list, or a new list named after the file in the target folder;
    /// false when the target is neither (nothing is stored then).
    /// </summary>
    static bool StoreInImportTarget(string aPath, bc.DisplayGroup_t aTarget, System.Action<int> aStore)
    {
        bool lStored = false;
        RunOnWindowThread(() =>
        {
            int lListId;
            if (sLibraryFolderDatabase == null)
            {
                return;
            }
            if (aTarget is bc.ListTag_t lList && lList.CanCreateData)
            {
                lListId = lList.ListId;
            }
            else if (aTarget is bc.ListFolderTag_t lFolder)
            {
                lListId = AddFolderList(sLibraryFolderDatabase, lFolder.ListFolderId, true, System.IO.Path.GetFileNameWithoutExtension(aPath)).ListId;
            }
            else
            {
                return;
            }
            aStore(lListId);
            lStored = true;
        });
        return lStored;
    }
}
