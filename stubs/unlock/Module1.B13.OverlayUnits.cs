// Stands in for the native unlock check of BirdsEye (JNX) overlays: whether an overlay's unlock
// covers a given unit (a GPS device by its unit id). Unlocks are purchases and this stand-in
// holds none, so it always refuses: every overlay counts as locked on every unit.

unsafe internal partial class Module1
{
    internal static bool CanUseOverlayOnUnit(gdb.JnxOverlayData_t* aOverlay, uint aUnitId) => false;
}
