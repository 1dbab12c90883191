// Stands in for the geographic database engine's route storage as the route tags read and write
// it: finding the stored route of an id, the route's name, saving a user's edits and storing via
// points as an auto route (the engine calculates its legs). The engine's database is not in these
// sources and this stand-in stores no routes, so no route is found; the edits are written into a
// found route with the program's own route setters.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    internal static gdb.Route_t* FindRoute(gdb.RouteId_t* aId) => null;

    static NativeStd.NativeString* sEmptyRouteName;

    /// <summary>
    /// The name of a stored route, which the engine keeps with the route; no route is stored here.
    /// </summary>
    internal static NativeStd.NativeString* GetRouteName(gdb.Route_t* aRoute) => NewManagedNativeString(ref sEmptyRouteName, string.Empty);

    internal static void SaveRoute(gdb.RouteId_t* aId, string aName, string aNotes, List<string> aLinks, int aProfileId)
    {
        gdb.Route_t* lRoute = FindRoute(aId);
        if (lRoute == null)
        {
            return;
        }
        AssignManagedString(GetRouteNotes(lRoute), aNotes);
        gdb.Links_t* lLinks = GetRouteLinks(lRoute);
        FreeLinks(lLinks);
        foreach (string lLink in aLinks)
        {
            NativeStd.NativeString* lText = (NativeStd.NativeString*)@new(28u);
            InitEmptyNativeString(lText);
            AssignManagedString(lText, lLink);
            PushLink(lLinks, lText);
            TidyNativeString(lText);
            @delete(lText);
        }
        SetRouteProfileId(lRoute, aProfileId);
    }

    /// <summary>
    /// Stores the via points as the route; the engine's route calculation is not here and no
    /// route is stored, so nothing is saved.
    /// </summary>
    internal static void SaveAutoRoute(gdb.RouteId_t* aId, List<bc.RouteWaypointTag_t> aViaPoints)
    {
    }

    /// <summary>
    /// Creates a route through the points of a drawn line and makes it the active route; no
    /// route is stored here, so none is created.
    /// </summary>
    internal static bool CreateRouteFromPolyline(geo.Polyline_t* aPolyline) => false;

    /// <summary>
    /// Adds the points of a drawn line to the end of the active route; there is no stored active
    /// route here.
    /// </summary>
    internal static bool AppendPolylineToActiveRoute(geo.Polyline_t* aPolyline) => false;
}
