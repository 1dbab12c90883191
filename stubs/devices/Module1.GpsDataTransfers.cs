// Stands in for the native device protocol layer (GPS data transfers and saving to a data device),
// whose code these sources don't hold: no device is connected through it, so there is nothing to
// start or to save to.

unsafe internal partial class Module1
{
    /// <summary>
    /// Prepares a GPS data transfer with a device: there is no device here to prepare.
    /// </summary>
    internal static void BeginGpsDataTransfer(gdx.GpsDataTransfer_t* aTransfer, int aDevice, gdb.Database_t* aDatabase, gdx.XferDirection_t aDirection)
    {
    }

    /// <summary>
    /// Saves a database to a data device: no device is connected, so nothing is written.
    /// </summary>
    internal static void SaveToDataDevice(bc.DataDevice_t aDevice, gdb.Database_t* aDatabase, bool aCompleteTransaction)
    {
    }

    internal static void SaveToDataDevice(bc.DataDevice_t aDevice, gdb.Database_t* aDatabase, gfi.Database_t* aReferenceListDatabase, bool aCompleteTransaction)
    {
    }

    /// <summary>
    /// Deletes a track from a data store's database: the stand-in store holds no such track.
    /// </summary>
    internal static void DeleteTrackFromStore(bc.DatabaseDataStore_t* aStore, gdb.TrackId_t* aId)
    {
    }
}
