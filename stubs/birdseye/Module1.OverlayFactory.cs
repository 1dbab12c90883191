// Stands in for the native BirdsEye imagery engine: the overlay factory that talks to the imagery
// web service (sessions, providers, tile metadata, subscriptions, credits) and the overlay unlock
// code. No web service is reached from here. The factory keeps what the program hands it (provider,
// detail level, resolution option) and gives it back; it never authenticates, so it reports
// eNotAuthenticated, no providers, no subscription and no credit; every unlock is refused.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    sealed class OverlayFactoryState
    {
        public NativeStd.ProviderList.ProviderConstIterator* mProvider;
        public gcs.DetailLevel_t mDetailLevel;
        public NativeStd.ProviderResolutionList.ProviderResolution* mResolutionOption;
        public NativeStd.ProviderList* mProviders;
        public NativeStd.ProviderResolutionList* mResolutionOptions;
    }

    static readonly Dictionary<IntPtr, OverlayFactoryState> sOverlayFactories = new Dictionary<IntPtr, OverlayFactoryState>();

    static OverlayFactoryState OverlayFactoryStateOf(gcs.OverlayFactory_t* aFactory)
    {
        lock (sOverlayFactories)
        {
            OverlayFactoryState lState;
            if (!sOverlayFactories.TryGetValue((IntPtr)aFactory, out lState))
            {
                lState = new OverlayFactoryState();
                // Empty lists: the begin, end and capacity pointers of a zeroed vector are null.
                lState.mProviders = (NativeStd.ProviderList*)NewZeroedBlock((uint)sizeof(NativeStd.ProviderList));
                lState.mResolutionOptions = (NativeStd.ProviderResolutionList*)NewZeroedBlock((uint)sizeof(NativeStd.ProviderResolutionList));
                sOverlayFactories.Add((IntPtr)aFactory, lState);
            }
            return lState;
        }
    }

    internal static void InitializeOverlayFactory(gcs.OverlayFactory_t* aFactory)
    {
        OverlayFactoryStateOf(aFactory);
    }

    internal static gcs.OverlayFactory_t.State_t GetFactoryState(gcs.OverlayFactory_t* aFactory)
    {
        return gcs.OverlayFactory_t.State_t.eNotAuthenticated;
    }

    /// <summary>
    /// A session needs the imagery service; none is reachable, so no session starts.
    /// </summary>
    internal static bool StartSession(gcs.OverlayFactory_t* aFactory, uint aUnitId, uint aJnxVersion, gcs.OverlayFactoryClientIntf_t* aClient)
    {
        return false;
    }

    internal static void EndSession(gcs.OverlayFactory_t* aFactory)
    {
        lock (sOverlayFactories)
        {
            sOverlayFactories.Remove((IntPtr)aFactory);
        }
    }

    internal static bool StartGetProviderStatus(gcs.OverlayFactory_t* aFactory)
    {
        return false;
    }

    internal static bool StartValidation(gcs.OverlayFactory_t* aFactory, jnx.File_t* aJnxFile)
    {
        return false;
    }

    internal static bool StartTileMetadataRequest(gcs.OverlayFactory_t* aFactory, geo.Region_t* aRegion)
    {
        return false;
    }

    internal static NativeStd.ProviderList* GetProviders(gcs.OverlayFactory_t* aFactory)
    {
        return OverlayFactoryStateOf(aFactory).mProviders;
    }

    internal static void SetProvider(gcs.OverlayFactory_t* aFactory, NativeStd.ProviderList.ProviderConstIterator* aProvider)
    {
        OverlayFactoryStateOf(aFactory).mProvider = aProvider;
    }

    internal static gcs.DetailLevel_t GetDetailLevel(gcs.OverlayFactory_t* aFactory)
    {
        return OverlayFactoryStateOf(aFactory).mDetailLevel;
    }

    internal static void SetDetailLevel(gcs.OverlayFactory_t* aFactory, gcs.DetailLevel_t aDetailLevel)
    {
        OverlayFactoryStateOf(aFactory).mDetailLevel = aDetailLevel;
    }

    internal static NativeStd.ProviderResolutionList* GetResolutionOptions(gcs.OverlayFactory_t* aFactory)
    {
        return OverlayFactoryStateOf(aFactory).mResolutionOptions;
    }

    internal static void SetResolutionOption(gcs.OverlayFactory_t* aFactory, NativeStd.ProviderResolutionList.ProviderResolution* aOption)
    {
        OverlayFactoryStateOf(aFactory).mResolutionOption = aOption;
    }

    /// <summary>
    /// No tile metadata was fetched, so no area is priced.
    /// </summary>
    internal static uint GetAreaCreditCost(gcs.OverlayFactory_t* aFactory, gcs.DetailLevel_t aDetailLevel)
    {
        return 0u;
    }

    internal static uint GetRemainingALaCarteSqKm(gcs.OverlayFactory_t* aFactory)
    {
        return 0u;
    }

    /// <summary>
    /// There is no subscription; the enum's zero value is the inactive one.
    /// </summary>
    internal static gcs.SubscriptionStatus_t GetSubscriptionStatus(gcs.OverlayFactory_t* aFactory)
    {
        return default(gcs.SubscriptionStatus_t);
    }

    internal static gcs.SubscriptionType_t GetSubscriptionType(gcs.OverlayFactory_t* aFactory)
    {
        return gcs.SubscriptionType_t.eFree;
    }

    /// <summary>
    /// Without a subscription there is no expiration date: the date is left as the caller set it.
    /// </summary>
    internal static Globals.Vector2* GetSubscriptionExpirationDate(gcs.OverlayFactory_t* aFactory, Globals.Vector2* aDate)
    {
        return aDate;
    }

    internal static Globals.Vector2* GetAlaCarteExpirationDate(gcs.OverlayFactory_t* aFactory, Globals.Vector2* aDate)
    {
        return aDate;
    }

    /// <summary>
    /// The overlay data was never added to a result database here, so there is nothing to delete.
    /// </summary>
    internal static void DeleteUnusedGfiDbResult(Database.JnxOverlayData_t* aOverlayData)
    {
    }

    /// <summary>
    /// Unlocks are refused: no overlay in the database is unlocked for the device.
    /// </summary>
    internal static void ApplyOverlayUnlocks(gdb.Database_t* aDatabase, bc.DataDevice_t aDevice)
    {
    }

    internal static void UpdateOverlayLockState(gdb.Database_t* aDatabase, bc.DataDevice_t aDevice, bool aLocked)
    {
    }

    internal static bool UnlockLockedOverlays(bc.DataDevice_t aDevice, Database.Database_t* aDatabase, bool aInteractive)
    {
        return false;
    }

    /// <summary>
    /// The infos of the overlays in a JNX file, which the engine reads when it validates the
    /// file: their keys (the file versions), one 32-bit value each. Validation does not run here,
    /// so the list is empty and every index is past its end.
    /// </summary>
    internal static uint* GetVectorElement(NativeStd.OverlayInfoVector* aInfos, uint aIndex)
    {
        uint* lBegin = *(uint**)((byte*)aInfos + 12);
        uint* lEnd = *(uint**)((byte*)aInfos + 16);
        if (lBegin == null || aIndex >= (uint)(lEnd - lBegin))
        {
            _invalid_parameter_noinfo();
            return null;
        }
        return lBegin + aIndex;
    }

    internal static uint GetInfoKey(uint* aInfo) => aInfo == null ? 0u : *aInfo;
}
