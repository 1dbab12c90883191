// Stands in for the native user data editor's print of the selection (see
// Module1.UserDataEditor.cs): the print setup opens (bc.MainForm_t.ShowPrintSetup) for the
// first selected route that the database stand-in stores, else the first such track, else the
// first such waypoint that is a geocache; with none of them, for the map alone.

unsafe internal partial class Module1
{
    internal static void UserDataEditor_PrintSelection()
    {
        bc.RouteTag_t lRoute = null;
        bc.TrackTag_t lTrack = null;
        bc.WaypointTag_t lGeoCache = null;
        foreach (bc.NamedIntf_t lTag in SelectedStoredData())
        {
            if (lRoute == null && lTag is bc.RouteTag_t)
            {
                lRoute = (bc.RouteTag_t)lTag;
            }
            else if (lTrack == null && lTag is bc.TrackTag_t)
            {
                lTrack = (bc.TrackTag_t)lTag;
            }
            else if (lGeoCache == null && lTag is bc.WaypointTag_t && ((bc.WaypointTag_t)lTag).GeoCache != null)
            {
                lGeoCache = (bc.WaypointTag_t)lTag;
            }
        }
        if (lRoute != null)
        {
            lTrack = null;
        }
        if (lRoute != null || lTrack != null)
        {
            lGeoCache = null;
        }
        bc.MainForm_t.ShowPrintSetup(lRoute, lTrack, lGeoCache);
    }
}
