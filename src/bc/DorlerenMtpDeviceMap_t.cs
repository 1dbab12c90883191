namespace bc
{
    /// <summary>
    /// The maps on a Dorleren device that is attached over MTP: an MTP removable media map whose
    /// device is one of the maker's own, found by its PnP id and storage id like any MTP map.
    /// </summary>
    internal partial class DorlerenMtpDeviceMap_t : MtpRemovableMediaMap_t
    {
    }
}
