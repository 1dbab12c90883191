// Stands in for the native BirdsEye imagery engine beyond the overlay factory's session
// (Module1.OverlayFactory.cs): the estimates of an area's tiles, file size and area that come with
// the tile metadata of the imagery service, the overlay (JNX file) the factory builds from them,
// adding it to the database, sending it to a device, showing its area on the map, the providers'
// web pages, credit refunds, and what the engine stores with a downloaded overlay (its images'
// size, the provider's copyright). No tile metadata or provider list is ever fetched here (no web
// service is reached) and the database stand-in stores no BirdsEye overlays, so nothing is
// estimated, made, added, sent or refunded, no link or copyright is known and the map does not
// move. The overlay-info count is plain container arithmetic on the program's own vector.

unsafe internal partial class Module1
{
    /// <summary>
    /// No tile metadata: the tile count of the area is not calculated.
    /// </summary>
    internal static gcs.TileCountStatus_t GetOverlayTileCountStatus(gcs.OverlayFactory_t* aFactory)
    {
        return gcs.TileCountStatus_t.eNotCalculated;
    }

    /// <summary>
    /// The estimated size of the overlay file in bytes: none without tile metadata.
    /// </summary>
    internal static ulong EstimateOverlayFileSize(gcs.OverlayFactory_t* aFactory)
    {
        return 0UL;
    }

    /// <summary>
    /// The estimated area of the overlay in square metres: none without tile metadata.
    /// </summary>
    internal static double EstimateOverlayArea(gcs.OverlayFactory_t* aFactory)
    {
        return 0.0;
    }

    /// <summary>
    /// The overlay the factory builds for the region and name; null, as no tiles are known.
    /// </summary>
    internal static Database.JnxOverlayData_t* CreateFactoryOverlay(gcs.OverlayFactory_t* aFactory, geo.Region_t* aRegion, string aName)
    {
        return null;
    }

    /// <summary>
    /// The JNX file of an overlay the factory built; none is built here.
    /// </summary>
    internal static jnx.File_t* GetFactoryOverlayFile(gcs.OverlayFactory_t* aFactory, Database.JnxOverlayData_t* aOverlay)
    {
        return null;
    }

    /// <summary>
    /// The database stand-in stores no BirdsEye overlays: nothing is added.
    /// </summary>
    internal static bool AddFactoryOverlayToDatabase(Database.JnxOverlayData_t* aOverlay, bc.DisplayGroup_t aGroup)
    {
        return false;
    }

    /// <summary>
    /// Device protocols are not in these sources: nothing is sent.
    /// </summary>
    internal static bool SendFactoryOverlayToDevice(Database.JnxOverlayData_t* aOverlay, bc.Device_t aDevice)
    {
        return false;
    }

    /// <summary>
    /// The map display keeps no centre to move (see CenterMapAt): nothing changes.
    /// </summary>
    internal static void ShowRegionOnMap(geo.Region_t* aRegion)
    {
    }
}

unsafe internal partial class Module1
{
    /// <summary>
    /// The web page of an imagery provider, which the imagery service sends with the provider
    /// list; no list is received here, so no provider has one.
    /// </summary>
    internal static string GetProviderLink(gcs.Provider_t* aProvider)
    {
        return null;
    }
}

unsafe internal partial class Module1
{
    /// <summary>
    /// The bytes of a stored overlay's downloaded images: the engine's image store is not here,
    /// so none are known.
    /// </summary>
    internal static ulong GetJnxOverlayImagesSize(gdb.JnxOverlayDataId_t* aId)
    {
        return 0UL;
    }

    /// <summary>
    /// The provider's copyright notice the engine stores with an overlay; none is stored here.
    /// </summary>
    internal static string GetJnxOverlayCopyright(gdb.JnxOverlayDataId_t* aId)
    {
        return string.Empty;
    }
}

unsafe internal partial class Module1
{
    /// <summary>
    /// A refund of an overlay's credits needs the imagery service; none is reachable, so the
    /// request never starts.
    /// </summary>
    internal static bool StartRefundCredit(gcs.OverlayFactory_t* aFactory, Database.JnxOverlayDataId_t* aOverlayId, gcs.OverlayFactoryClientIntf_t* aClient)
    {
        return false;
    }
}

unsafe internal partial class Module1
{
    /// <summary>
    /// Puts the ids of the database's BirdsEye overlays of a JNX file version (or of every version)
    /// into the set; the database stand-in stores no BirdsEye overlays, so nothing is put.
    /// </summary>
    internal static void InsertDatabaseJnxOverlays(gdb.Database_t* aDatabase, NativeStd.JnxOverlayDataIdSet* aOverlays, uint aFileVersion, bool aAllVersions)
    {
    }

    /// <summary>
    /// The number of overlay infos (one 32-bit key each, begin at +12, end at +16, as
    /// GetVectorElement reads them); 0 for a vector without storage.
    /// </summary>
    internal static uint GetOverlayInfoCount(NativeStd.OverlayInfoVector* aInfos)
    {
        if (aInfos == null)
        {
            return 0u;
        }
        uint* lBegin = *(uint**)((byte*)aInfos + 12);
        uint* lEnd = *(uint**)((byte*)aInfos + 16);
        return lBegin == null ? 0u : (uint)(lEnd - lBegin);
    }
}
