// Stands in for the native unlock and purchase checks of BirdsEye (JNX) overlays: whether an overlay's unlock
// covers a given unit (a GPS device by its unit id). Unlocks are purchases and this stand-in
// holds none, so it always refuses: every overlay counts as locked on every unit.

unsafe internal partial class Module1
{
    internal static bool CanUseOverlayOnUnit(gdb.JnxOverlayData_t* aOverlay, uint aUnitId) => false;
}

unsafe internal partial class Module1
{
    /// <summary>
    /// Unlocking the overlays of a JNX file version for a unit is a purchase check of the unlock
    /// service: refused.
    /// </summary>
    internal static bool UnlockJnxFileForUnit(gcs.OverlayFactory_t* aFactory, uint aFileVersion, uint aUnitId) => false;

    /// <summary>
    /// Whether every overlay of the set was bought a la carte; the database stand-in keeps no
    /// purchase records, so none counts as one.
    /// </summary>
    internal static bool AreAllALaCarteOverlays(gdb.Database_t* aDatabase, NativeStd.JnxOverlayDataIdSet* aOverlays) => false;
}

unsafe internal partial class Module1
{
    /// <summary>
    /// Asks the unlock service whether the overlay is unlocked for the unit: refused.
    /// </summary>
    internal static bool VerifyJnxOverlayUnlock(gdb.JnxOverlayDataId_t* aOverlay, uint aUnitId) => false;

    /// <summary>
    /// The units an overlay is unlocked for: none, as no unlock is ever granted.
    /// </summary>
    internal static System.Collections.Generic.List<uint> GetJnxOverlayUnlockedUnits(gdb.JnxOverlayDataId_t* aOverlay) => new System.Collections.Generic.List<uint>();
}

unsafe internal partial class Module1
{
    /// <summary>
    /// Whether a stored overlay was bought a la carte; the database stand-in keeps no purchase
    /// records (see AreAllALaCarteOverlays), so none was.
    /// </summary>
    internal static bool IsJnxOverlayALaCarte(gdb.JnxOverlayDataId_t* aOverlay) => false;
}
