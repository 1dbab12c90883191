// Stand-in for the native device protocol layer (GPS data transfers to and from devices), whose
// code these sources don't hold: no device is connected through it, so a transfer has nothing to
// start or finish.

unsafe internal partial class Module1
{
    /// <summary>
    /// The base transfer's own finishing step.
    /// </summary>
    internal static void FinishGpsDataTransferBase(bc.GpsDataTransfer_t* aTransfer)
    {
    }

    /// <summary>
    /// The base transfer's start in the given direction.
    /// </summary>
    internal static void StartGpsDataTransferBase(bc.GpsDataTransfer_t* aTransfer, gdx.XferDirection_t aDirection)
    {
    }
}
