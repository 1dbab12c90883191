/*
 * Numbers device capabilities from 0 through 12 in steps of one, each a distinct value.
 */
namespace gdx
{
    /// <summary>Capabilities a device reports.</summary>
    internal enum Capability_t
    {
        /// <summary>
        /// Because the values are dense, a 13-entry table indexed by the value covers every
        /// capability.
        /// </summary>
        PID_WPT_SEND = 0,
        PID_TRK_TRANSFER_SEND = 1,
        PID_UDATA_SYNC = 2,
        PID_XML_TRANSFER = 3,
        PID_GPS_VISITS_RCV = 4,
        PID_GEOTAGGED_IMAGES_SEND = 5,
        PID_GEOTAGGED_IMAGES_RCV = 6,
        PID_LINKED_IMAGES_RCV = 7,
        PID_JNX_OVERLAY_RCV = 8,
        PID_PAJ_OVERLAY_RCV = 9,
        PID_SONAR_LOG_RCV = 10,
        PID_DETAIL_MAP_TRANSFER = 11,
        PID_GLOBAL_MAP_TRANSFER = 12,
    }
}
