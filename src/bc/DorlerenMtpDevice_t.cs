namespace bc
{
    /// <summary>
    /// The data of a Dorleren device that is attached over MTP: an MTP removable media whose
    /// device is one of the maker's own, found by its PnP id and storage id like any MTP media
    /// (Module1.FindDevicesByPnpIdStorageId).
    /// </summary>
    internal partial class DorlerenMtpDevice_t : MtpRemovableMedia_t
    {
    }
}
