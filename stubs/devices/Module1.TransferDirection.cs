// Stands in for the native GPS device transfer's direction setting (the device protocols), whose
// code these sources don't hold: the stand-in transfer talks to no device, so the direction has
// nothing to steer.

unsafe internal partial class Module1
{
    internal static void SetGpsTransferDirection(bc.GpsDataTransfer_t* aTransfer, gdx.XferDirection_t aDirection)
    {
    }
}
