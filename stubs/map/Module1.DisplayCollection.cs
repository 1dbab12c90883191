// Stands in for the native map engine's display collection, map products and display settings:
// the displays, the map cache and factory, the product directory's products (names, licences,
// restrictions, download sizes), the map set registry, the marine layers and the image store.
// It keeps what the program hands it (the master display, the registered displays, the user's
// "don't show again" choices) and gives it back; the engine holds no map products here, so it
// has no cache, no factory, no product in any selection and no product data.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    sealed class DisplayCollectionState
    {
        public map.DisplayIntf_t* mMasterDisplay;
        public readonly List<IntPtr> mDisplays = new List<IntPtr>();
        public tdb.ProductSelection_t* mProductSelection;
    }

    static readonly Dictionary<IntPtr, DisplayCollectionState> sDisplayCollections = new Dictionary<IntPtr, DisplayCollectionState>();

    static DisplayCollectionState DisplayCollectionStateOf(map.DisplayCollection_t* aCollection)
    {
        lock (sDisplayCollections)
        {
            DisplayCollectionState lState;
            if (!sDisplayCollections.TryGetValue((IntPtr)aCollection, out lState))
            {
                lState = new DisplayCollectionState();
                // A selection whose product pointer is null holds no product.
                lState.mProductSelection = (tdb.ProductSelection_t*)NewZeroedBlock(4u);
                sDisplayCollections.Add((IntPtr)aCollection, lState);
            }
            return lState;
        }
    }

    internal static map.MapCache_t* DisplayCollection_MapCache(map.DisplayCollection_t* aCollection)
    {
        return null;
    }

    internal static mpl.MapFactory_t* DisplayCollection_MapFactory(map.DisplayCollection_t* aCollection)
    {
        return null;
    }

    internal static void DisplayCollection_MasterDisplay(map.DisplayCollection_t* aCollection, map.DisplayIntf_t* aMasterDisplay)
    {
        DisplayCollectionStateOf(aCollection).mMasterDisplay = aMasterDisplay;
    }

    internal static map.DisplayIntf_t* DisplayCollection_GetMasterDisplay(map.DisplayCollection_t* aCollection)
    {
        return DisplayCollectionStateOf(aCollection).mMasterDisplay;
    }

    internal static tdb.ProductSelection_t* DisplayCollection_ProductSelection(map.DisplayCollection_t* aCollection)
    {
        return DisplayCollectionStateOf(aCollection).mProductSelection;
    }

    internal static void DisplayCollection_RegisterDisplay(map.DisplayCollection_t* aCollection, map.DisplayIntf_t* aDisplay)
    {
        DisplayCollectionState lState = DisplayCollectionStateOf(aCollection);
        if (!lState.mDisplays.Contains((IntPtr)aDisplay))
        {
            lState.mDisplays.Add((IntPtr)aDisplay);
        }
    }

    internal static void DisplayCollection_UnregisterDisplay(map.DisplayCollection_t* aCollection, map.DisplayIntf_t* aDisplay)
    {
        DisplayCollectionState lState = DisplayCollectionStateOf(aCollection);
        lState.mDisplays.Remove((IntPtr)aDisplay);
        if (lState.mMasterDisplay == aDisplay)
        {
            lState.mMasterDisplay = null;
        }
    }

    /// <summary>
    /// The special views (navigation chart, fishing) are asked for by the products; with none,
    /// no special view is shown.
    /// </summary>
    internal static bool DisplayCollection_MapViewShouldBeDisplayed(map.DisplayCollection_t* aCollection, map.MapViewType_t aMapViewType)
    {
        return false;
    }

    /// <summary>
    /// The initial product is the first one the product directory holds; it holds none.
    /// </summary>
    internal static void MapDisplayCollectionImpl_LoadInitialProduct(bc.MapDisplayCollectionImpl_t* aCollection)
    {
    }

    // ---- products ----

    static NativeStd.NativeString* sEmptyProductString;

    static NativeStd.NativeString* EmptyProductString()
    {
        return NewManagedNativeString(ref sEmptyProductString, string.Empty);
    }

    /// <summary>
    /// The product's phone-map name, licence file and restrictions are product data the engine
    /// reads from the map files; none is loaded here.
    /// </summary>
    internal static NativeStd.NativeString* GetMobileMapName(tdb.Product_t* aProduct) => EmptyProductString();

    internal static NativeStd.NativeString* GetDataLicenseFilename(tdb.Product_t* aProduct) => EmptyProductString();

    internal static bool HasProductRestrictions(tdb.Product_t* aProduct) => false;

    static void* sMapSetRegistry;

    /// <summary>
    /// The registry of installed map sets (none is installed); its address identifies it to
    /// GetBasemapName.
    /// </summary>
    internal static void* GetMapSetRegistry()
    {
        if (sMapSetRegistry == null)
        {
            sMapSetRegistry = NewZeroedBlock(4u);
        }
        return sMapSetRegistry;
    }

    internal static NativeStd.NativeString* GetBasemapName(void* aRegistry, uint aProductId) => EmptyProductString();

    // The user's per-product choices, as the user database keeps them.
    static readonly HashSet<uint> sProductRestrictionsHidden = new HashSet<uint>();
    static readonly HashSet<uint> sBandwidthWarningsDisabled = new HashSet<uint>();
    static void* sUserDb;

    /// <summary>
    /// The user database's per-product table; its address identifies it.
    /// </summary>
    internal static void* GetUserDb()
    {
        if (sUserDb == null)
        {
            sUserDb = NewZeroedBlock(4u);
        }
        return sUserDb;
    }

    internal static void* GetProductRestrictionsDbTable() => GetUserDb();

    internal static bool ShouldShowProductRestrictions(void* aTable, uint aProductId)
    {
        lock (sProductRestrictionsHidden)
        {
            return !sProductRestrictionsHidden.Contains(aProductId);
        }
    }

    internal static void SetShowProductRestrictions(void* aTable, uint aProductId, bool aShow)
    {
        lock (sProductRestrictionsHidden)
        {
            if (aShow)
            {
                sProductRestrictionsHidden.Remove(aProductId);
            }
            else
            {
                sProductRestrictionsHidden.Add(aProductId);
            }
        }
    }

    internal static void SetBandwidthWarningEnabled(void* aUserDb, uint aProductId, bool aEnabled)
    {
        lock (sBandwidthWarningsDisabled)
        {
            if (aEnabled)
            {
                sBandwidthWarningsDisabled.Remove(aProductId);
            }
            else
            {
                sBandwidthWarningsDisabled.Add(aProductId);
            }
        }
    }

    /// <summary>
    /// The bytes of the map download under way; the engine downloads nothing here.
    /// </summary>
    internal static ulong GetTransferSize() => 0UL;

    // ---- display settings ----

    static map.DisplaySettings_t* sDisplaySettings;
    static void* sFontSettings;

    /// <summary>
    /// The map's display settings, all at their zero values until the engine sets them, but for
    /// the defaults of the label and symbol scales (the options at +1176 and +1288, default at +100).
    /// </summary>
    internal static map.DisplaySettings_t* GetDisplaySettings()
    {
        if (sDisplaySettings == null)
        {
            sDisplaySettings = (map.DisplaySettings_t*)NewZeroedBlock((uint)Math.Max(sizeof(map.DisplaySettings_t), 1400));
            // No default is in these sources: the scales start at the minimum of the Display panel's width sliders.
            *(float*)((byte*)sDisplaySettings + 1176 + 100) = 2f;
            *(float*)((byte*)sDisplaySettings + 1288 + 100) = 2f;
        }
        return sDisplaySettings;
    }

    /// <summary>
    /// The map label font settings: a LOGFONTW (92 bytes), empty until the engine sets it.
    /// </summary>
    internal static void* GetFontSettings()
    {
        if (sFontSettings == null)
        {
            sFontSettings = NewZeroedBlock(92u);
        }
        return sFontSettings;
    }

    internal static void* GetLogFont(void* aFontSettings) => aFontSettings;

    /// <summary>
    /// The marine station layer of a map display; the engine draws no layers here.
    /// </summary>
    internal static bc.MarineStationInfoDisplayLayer_t* FindMarineStationInfoLayer(map.DisplayList_t* aDisplayList) => null;

    // ---- the image store of symbols and direction arrows ----

    static Database.ImageBroadcaster_t* sImageBroadcaster;

    /// <summary>
    /// The store of the waypoint symbols (at its start) and the direction images (at offset 92);
    /// its image lists are empty until the engine loads the images.
    /// </summary>
    internal static Database.ImageBroadcaster_t* GetImageBroadcaster()
    {
        if (sImageBroadcaster == null)
        {
            sImageBroadcaster = (Database.ImageBroadcaster_t*)NewZeroedBlock((uint)Math.Max(sizeof(Database.ImageBroadcaster_t), 96));
        }
        return sImageBroadcaster;
    }

    internal static System.Windows.Forms.ImageList GetImages(Database.WaypointImages_t* aImages)
    {
        return new System.Windows.Forms.ImageList();
    }
}
