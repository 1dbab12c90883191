// Stands in for the geographic database engine's listing of a data store's user data (the
// waypoints, routes, tracks, geocaches, geotagged photos and overlays a library group holds), as
// the data list shows them. The folder database stand-in (Module1.FolderStore.cs) registers the
// data store of each library list and folder with the source of its items; any other store holds
// no user data here (see IsDataStoreEmpty), so no key is listed for it.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// Adds to aKeys one key for each item that a data store holds.
    /// </summary>
    internal delegate void DataStoreItemsSource_t(List<bc.FolderDataListCache_t.KeyTag_t> aKeys);

    /// <summary>
    /// The source of the items of each registered data store, by the store's address.
    /// </summary>
    static readonly Dictionary<long, DataStoreItemsSource_t> sDataStoreSources = new Dictionary<long, DataStoreItemsSource_t>();

    internal static void RegisterDataStoreSource(bc.DataStore_t* aStore, DataStoreItemsSource_t aSource)
    {
        if (aSource == null)
        {
            sDataStoreSources.Remove((long)aStore);
        }
        else
        {
            sDataStoreSources[(long)aStore] = aSource;
        }
    }

    /// <summary>
    /// Adds to aKeys one key for each item of user data in aStore, with the name the list shows.
    /// </summary>
    internal static void CollectDataStoreKeys(bc.DataStore_t* aStore, List<bc.FolderDataListCache_t.KeyTag_t> aKeys)
    {
        DataStoreItemsSource_t lSource;
        if (aStore != null && sDataStoreSources.TryGetValue((long)aStore, out lSource))
        {
            lSource(aKeys);
        }
    }
}
