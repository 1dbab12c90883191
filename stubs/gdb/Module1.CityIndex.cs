// Stands in for the geographic database engine's track measures and data store flushing, and
// for the map database's city index, which these sources don't hold.

unsafe internal partial class Module1
{
    /// <summary>
    /// Computes a track's measure (the double at +80) from its points, which the engine stores.
    /// The stand-in keeps no such measure, so it is 0; the flag at +173 records it as computed.
    /// </summary>
    internal static void ComputeTrackValue(gdb.Track_t* aTrack)
    {
        *(double*)((byte*)aTrack + 80) = 0.0;
        *((byte*)aTrack + 173) = 1;
    }

    /// <summary>
    /// Writes a data store's pending changes to its database. The stand-in keeps its data in
    /// memory, so there is nothing to write.
    /// </summary>
    internal static void FlushDataStoreChanges(bc.DataStore_t* aStore)
    {
    }

    /// <summary>
    /// The index of the city whose name is aText in the map's city index: there is no index here,
    /// so no city is found (uint.MaxValue).
    /// </summary>
    internal static uint FindCityIndex(bc.CityFinderImpl_t* aFinder, string aText)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// The name of the city at an index: none is found, so the name is empty.
    /// </summary>
    internal static string FindCityByIndex(bc.CityFinderImpl_t* aFinder, uint aIndex)
    {
        return string.Empty;
    }

    /// <summary>
    /// The position of the city at an index: none is found, so the position is left as it is.
    /// </summary>
    internal static geo.Position_t* FindPositionByIndex(bc.CityFinderImpl_t* aFinder, geo.Position_t* aPosition, uint aIndex)
    {
        return aPosition;
    }

    /// <summary>
    /// An observer's base destructor detaches it from the database it watched. The stand-in's
    /// databases keep no native observer list, so there is nothing to detach.
    /// </summary>
    internal static void DestroyGdbObserverBase(gdb.Observer_t* aObserver)
    {
    }

    /// <summary>
    /// A database handle's destructor: the handle lets go of the engine's database, which the
    /// engine owns.
    /// </summary>
    internal static void DestroyNativeDatabaseHandle(NativeStd.DatabaseHandle* aHandle)
    {
        ReleaseDatabasePointer(aHandle);
    }
}
