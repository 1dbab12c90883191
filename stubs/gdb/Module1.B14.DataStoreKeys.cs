// Stands in for the geographic database engine's listing of a data store's user data (the
// waypoints, routes, tracks, geocaches, geotagged photos and overlays a library group holds), as
// the data list shows them. The engine's stores hold no user data here (see IsDataStoreEmpty), so
// no key is listed.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// Adds to aKeys one key for each item of user data in aStore, with the name the list shows.
    /// </summary>
    internal static void CollectDataStoreKeys(bc.DataStore_t* aStore, List<bc.FolderDataListCache_t.KeyTag_t> aKeys)
    {
    }
}
