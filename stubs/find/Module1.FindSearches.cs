// Stands in for the native find engine's searches (the find manager that searches the map
// products, the user database, the geocache and trail services for the text around a centre, and
// reports each result to its client as it finds it), for the copy of a result it reports, for the
// addition of a named trail to a route (the route calculation joins the trail's segments), and for
// the map print of find results (the print canvas draws the map around them through the render
// engine). The engine runs no search here: each search starts and ends at once and finds nothing;
// a reported result has no copy, a route takes no trail, and no page is printed.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// Runs the searches of aFilters for aSearchText around aCenter (null: the centre of the map)
    /// and reports to aClient: the search starts, each search type completes with no result found,
    /// the search ends.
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
                case bc.SearchType_t.eUserData: aClient.UserDataSearchComplete(); break;
                case bc.SearchType_t.eAdventure: aClient.AdventureSearchComplete(); break;
            }
        }
        aClient.SearchCompleted();
    }

    /// <summary>
    /// Stops the search of one type that the find manager runs; none runs here.
    /// </summary>
    internal static void StopFindManagerSearch(fnd.Manager_t* aManager, bc.SearchType_t aSearchType)
    {
    }

    /// <summary>
    /// A copy of a result the engine reported (the reported one lives only during the report),
    /// which the caller owns; the engine reports none here, so there is nothing to copy.
    /// </summary>
    internal static fnd.ResultIntf_t* CopyFindResult(void* aResult) => null;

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
