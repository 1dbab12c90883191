// Stands in for the native device engine's device software update: the update that the update
// dialog (bc.SimpleDeviceUpdateDialog_t) starts is written to the device by the engine's device
// protocols, which don't run here, so no update is started.

unsafe internal partial class Module1
{
    /// <summary>
    /// Starts the software update of aDevice; no device protocol runs here, so nothing is started.
    /// </summary>
    internal static void BeginDeviceUpdate(bc.UpdateDevice_t aDevice)
    {
    }
}
