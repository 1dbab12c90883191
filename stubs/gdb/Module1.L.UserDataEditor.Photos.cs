// Stands in for the native user data editor's photo and geocache commands (see
// Module1.L.UserDataEditor.cs): the database stand-in stores no photos or geocaches here, so each
// command changes nothing.

unsafe internal partial class Module1
{
    internal static void UserDataEditor_GeoTagPhotos()
    {
    }

    internal static void UserDataEditor_ShareSelectedPhotos()
    {
    }

    internal static void UserDataEditor_ConvertToOccGeoCache()
    {
    }

    internal static bool UserDataEditor_UpdateGeoCacheEnabled() => false;

    internal static void UserDataEditor_UpdateGeoCache()
    {
    }

    internal static void UserDataEditor_MarkAsFound()
    {
    }

    internal static void UserDataEditor_CreateGeotaggedPhotoFromActiveWaypoint()
    {
    }
}
