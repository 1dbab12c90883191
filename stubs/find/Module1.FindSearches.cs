// Stands in for the native find engine's searches (the find manager that searches the map
// products, the user database, the geocache and trail services for the text around a centre, and
// reports each result to its client as it finds it), for the copy of a result it reports, for the
// addition of a named trail to a route (the route calculation joins the trail's segments), and for
// the map print of find results (the print canvas draws the map around them through the render
// engine). Each search starts and ends at once. The user data search finds, in the waypoints,
// routes and tracks the user database stand-in keeps (stubs/gdb), those whose names contain the
// text (any case; an empty text, every one) and reports each as a user data result (its name,
// symbol and position: stubs/find/Module1.FindResults.cs), which is copied for the client;
// the searches of map products, addresses, geocaches, trails and the web find nothing here, a
// route takes no trail, and no page is printed.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// Runs the searches of aFilters for aSearchText around aCenter (null: the centre of the map)
    /// and reports to aClient: the search starts, the user data search reports each kept waypoint,
    /// route and track whose name contains the text, each search type completes, the search ends.
    /// </summary>
    internal static void RunFindSearches(bc.FinderClientIntf_t aClient, List<bc.FindFilter_t> aFilters, string aSearchText, geo.Position_t* aCenter)
    {
        aClient.SearchStarted();
        foreach (bc.FindFilter_t lFilter in aFilters)
        {
            switch (lFilter.SearchType)
            {
                case bc.SearchType_t.ePoint: aClient.POISearchComplete(); break;
                case bc.SearchType_t.eAddress: aClient.AddressSearchComplete(); break;
                case bc.SearchType_t.eConnectActivity: aClient.DorlerenConnectActivitiesSearchComplete(); break;
                case bc.SearchType_t.eGeocache: aClient.GeocacheSearchComplete(); break;
                case bc.SearchType_t.eNamedTrail: aClient.NamedTrailsSearchComplete(); break;
                case bc.SearchType_t.eUserData: FindUserData(aClient, aSearchText); aClient.UserDataSearchComplete(); break;
                case bc.SearchType_t.eAdventure: aClient.AdventureSearchComplete(); break;
            }
        }
        aClient.SearchCompleted();
    }

    /// <summary>
    /// Reports to aClient each stored waypoint, route and track whose name contains aSearchText,
    /// as a user data result that lives only during the report: a waypoint at its position with
    /// its symbol, a route at its first point and a track at its first trackpoint, with no symbol.
    /// </summary>
    static void FindUserData(bc.FinderClientIntf_t aClient, string aSearchText)
    {
        string lText = (aSearchText ?? string.Empty).Trim();
        foreach (KeyValuePair<long, long> lStored in sStoredWaypoints.ToArray())
        {
            gdb.Waypoint_t* lWaypoint = (gdb.Waypoint_t*)lStored.Value;
            ReportUserData(aClient, lText, ToManagedString(GetWaypointNameField(lWaypoint)), (int)*GetWaypointSymbol(lWaypoint), GetWaypointPosition2(lWaypoint));
        }
        foreach (StoredRoute_t lRoute in sStoredRoutes.ToArray())
        {
            gdb.Waypoint_t* lFirst = lRoute.mPoints.Count > 0 ? FindWaypoint((gdb.WaypointId_t*)lRoute.mPoints[0]) : null;
            ReportUserData(aClient, lText, ToManagedString(lRoute.mName), -1, lFirst != null ? GetWaypointPosition2(lFirst) : null);
        }
        foreach (StoredTrack_t lTrack in sStoredTracks.ToArray())
        {
            bool lHasPoints = *(uint*)((byte*)lTrack.mTrack + 152) > 0 && lTrack.mPoints != null;
            ReportUserData(aClient, lText, GetTrackName(lTrack.mId, lTrack.mTrack), -1, lHasPoints ? (geo.Position_t*)lTrack.mPoints : null);
        }
    }

    static void ReportUserData(bc.FinderClientIntf_t aClient, string aText, string aName, int aSymbol, geo.Position_t* aPosition)
    {
        if (aName.IndexOf(aText, System.StringComparison.CurrentCultureIgnoreCase) < 0)
        {
            return;
        }
        fnd.UserDataResult_t* lResult = NewUserDataResult(aName, aSymbol, aPosition);
        aClient.UserDataFound(lResult);
        DeleteUserDataResult(lResult);
    }

    /// <summary>
    /// Stops the search of one type that the find manager runs; none runs here.
    /// </summary>
    internal static void StopFindManagerSearch(fnd.Manager_t* aManager, bc.SearchType_t aSearchType)
    {
    }

    /// <summary>
    /// The find manager's destructor: the searches it runs and the clients it reports to are
    /// destroyed; none is kept here.
    /// </summary>
    internal static void DestroyManager(fnd.Manager_t* aManager)
    {
    }

    /// <summary>
    /// A copy of a result the engine reported (the reported one lives only during the report),
    /// which the caller owns: only user data results are reported here.
    /// </summary>
    internal static fnd.ResultIntf_t* CopyFindResult(void* aResult)
    {
        fnd.ResultIntf_t* lResult = (fnd.ResultIntf_t*)aResult;
        return (fnd.ResultIntf_t*)NewUserDataResult(FindResultName(lResult), FindResultSymbolIndex(lResult), FindResultPosition(lResult));
    }

    /// <summary>
    /// Appends the named trail's segments to the stored route; no route is stored here.
    /// </summary>
    internal static bool AddNamedTrailToRoute(gdb.RouteId_t* aRouteId, fnd.TrailResult_t* aTrail) => false;

    /// <summary>
    /// Prints the map around the results with the results marked; nothing is printed here.
    /// </summary>
    internal static void PrintFindResults(List<bc.FindResult_t> aResults)
    {
    }
}
