// Stands in for the native user database's store of a new geotagged photo waypoint, the kin of
// CreateWaypointAt/CreateVideoWaypointAt (stubs/gdb/Module1.WaypointStore.cs): the photo waypoint is
// a waypoint of the waypoint store, named after the photo file, with the file kept beside its
// record (Module1.GpxFiles.cs), so its tag is a geotagged photo. A JPEG's position is read from its
// EXIF GPS tags with System.Drawing's PropertyItems (their rationals in the byte order of the
// file's TIFF header), and written into them with TagLibSharp.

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
                // The rationals come as the file holds them: in the byte order of its TIFF header.
                string lFile = System.Text.Encoding.ASCII.GetString(System.IO.File.ReadAllBytes(aPath));
                int lTiff = lFile.IndexOf("Exif\0\0", System.StringComparison.Ordinal) + 6;
                bool lBigEndian = lTiff > 5 && lTiff < lFile.Length && lFile[lTiff] == 'M';
                aLatitude = ExifDegrees(lImage.GetPropertyItem(ExifGpsLatitude), lBigEndian);
                aLongitude = ExifDegrees(lImage.GetPropertyItem(ExifGpsLongitude), lBigEndian);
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
    static double ExifDegrees(System.Drawing.Imaging.PropertyItem aItem, bool aBigEndian)
    {
        double lValue = 0, lUnit = 1;
        for (int i = 0; i + 8 <= aItem.Value.Length && i < 24; i += 8, lUnit *= 60)
        {
            uint lDenominator = ExifUInt32(aItem.Value, i + 4, aBigEndian);
            if (lDenominator != 0)
            {
                lValue += ExifUInt32(aItem.Value, i, aBigEndian) / (double)lDenominator / lUnit;
            }
        }
        return lValue;
    }

    static uint ExifUInt32(byte[] aValue, int aAt, bool aBigEndian)
    {
        return aBigEndian ? (uint)(aValue[aAt] << 24 | aValue[aAt + 1] << 16 | aValue[aAt + 2] << 8 | aValue[aAt + 3]) : System.BitConverter.ToUInt32(aValue, aAt);
    }

    /// <summary>
    /// Writes the position into the photo's EXIF GPS tags (TagLibSharp: libgdiplus saves no
    /// property items into a JPEG); false when the file is no image that takes them.
    /// </summary>
    internal static bool WritePhotoPosition(string aPath, geo.Position_t aPosition)
    {
        try
        {
            using (TagLib.File lFile = TagLib.File.Create(aPath))
            {
                lFile.GetTag(TagLib.TagTypes.TiffIFD, true);
                TagLib.Image.ImageTag lTag = (TagLib.Image.ImageTag)lFile.Tag;
                lTag.Latitude = *(int*)&aPosition / SemicirclesPerDegree;
                lTag.Longitude = *((int*)&aPosition + 1) / SemicirclesPerDegree;
                lFile.Save();
                return true;
            }
        }
        catch (System.Exception lError) when (lError is TagLib.CorruptFileException || lError is TagLib.UnsupportedFormatException || lError is System.IO.IOException || lError is System.UnauthorizedAccessException)
        {
            return false;
        }
    }

    static string ExifText(System.Drawing.Imaging.PropertyItem aItem)
    {
        return System.Text.Encoding.ASCII.GetString(aItem.Value).TrimEnd('\0');
    }
}
