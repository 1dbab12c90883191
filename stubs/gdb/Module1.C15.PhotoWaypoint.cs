// Stands in for the native user database's store of a new geotagged photo waypoint, the kin of
// CreateWaypointAt/CreateVideoWaypointAt (stubs/gdb/Module1.L.UserData.cs): the photo waypoint is
// a waypoint of the waypoint store, named after the photo file, with the file kept beside its
// record (Module1.GpxFiles.cs), so its tag is a geotagged photo. A JPEG's position is read from its
// EXIF GPS tags with System.Drawing's PropertyItems.

unsafe internal partial class Module1
{
    /// <summary>
    /// Stores a new geotagged photo waypoint at the position, linked to the photo file, in the
    /// selected library list; false when the selected group is no library list that takes new
    /// data.
    /// </summary>
    internal static bool CreatePhotoWaypointAt(geo.Position_t* aPosition, string aPhotoPath)
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        if (lList == null || !lList.CanCreateData)
        {
            return false;
        }
        return StorePhotoWaypoint(lList.ListId, aPosition, aPhotoPath) != null;
    }

    /// <summary>
    /// Stores a geotagged photo waypoint of the photo file at the position in the library list
    /// aListId; null when the library has no such list.
    /// </summary>
    internal static gdb.WaypointId_t* StorePhotoWaypoint(int aListId, geo.Position_t* aPosition, string aPhotoPath)
    {
        WaypointDetails_t lDetails = new WaypointDetails_t { mPhotoPath = aPhotoPath };
        return StoreWaypointInList(aListId, System.IO.Path.GetFileNameWithoutExtension(aPhotoPath), aPosition, lDetails);
    }

    // The EXIF GPS tags: latitude reference (N/S) and value, longitude reference (E/W) and value.
    const int ExifGpsLatitudeRef = 0x0001, ExifGpsLatitude = 0x0002, ExifGpsLongitudeRef = 0x0003, ExifGpsLongitude = 0x0004;

    /// <summary>
    /// The position in degrees that the photo's EXIF GPS tags give; false when the file is no
    /// image that can be read or has no GPS position.
    /// </summary>
    internal static bool ReadPhotoPosition(string aPath, out double aLatitude, out double aLongitude)
    {
        aLatitude = aLongitude = 0;
        try
        {
            using (System.Drawing.Image lImage = System.Drawing.Image.FromFile(aPath))
            {
                System.Collections.Generic.List<int> lIds = new System.Collections.Generic.List<int>(lImage.PropertyIdList);
                if (!lIds.Contains(ExifGpsLatitude) || !lIds.Contains(ExifGpsLongitude))
                {
                    return false;
                }
                aLatitude = ExifDegrees(lImage.GetPropertyItem(ExifGpsLatitude));
                aLongitude = ExifDegrees(lImage.GetPropertyItem(ExifGpsLongitude));
                if (lIds.Contains(ExifGpsLatitudeRef) && ExifText(lImage.GetPropertyItem(ExifGpsLatitudeRef)) == "S")
                {
                    aLatitude = -aLatitude;
                }
                if (lIds.Contains(ExifGpsLongitudeRef) && ExifText(lImage.GetPropertyItem(ExifGpsLongitudeRef)) == "W")
                {
                    aLongitude = -aLongitude;
                }
                return true;
            }
        }
        catch (System.Exception lError) when (lError is System.IO.IOException || lError is System.OutOfMemoryException || lError is System.ArgumentException || lError is System.UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>Degrees, minutes and seconds: three unsigned rationals (numerator, denominator).</summary>
    static double ExifDegrees(System.Drawing.Imaging.PropertyItem aItem)
    {
        double lValue = 0, lUnit = 1;
        for (int i = 0; i + 8 <= aItem.Value.Length && i < 24; i += 8, lUnit *= 60)
        {
            uint lDenominator = System.BitConverter.ToUInt32(aItem.Value, i + 4);
            if (lDenominator != 0)
            {
                lValue += System.BitConverter.ToUInt32(aItem.Value, i) / (double)lDenominator / lUnit;
            }
        }
        return lValue;
    }

    static string ExifText(System.Drawing.Imaging.PropertyItem aItem)
    {
        return System.Text.Encoding.ASCII.GetString(aItem.Value).TrimEnd('\0');
    }
}
