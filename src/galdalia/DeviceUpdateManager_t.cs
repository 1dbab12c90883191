/*
 * Keeps one shared instance (private constructor, singleton base) that holds a pointer to a
 * software update manager and its own device-update database manager.
 */
using System.Windows.Forms;

namespace galdalia
{
    class DeviceUpdateManager_t : clr.Singleton_t<DeviceUpdateManager_t>
    {
        private DeviceUpdateManager_t()
        {
        }

        /// <summary>
        /// Call this before using the fields; each call replaces the database manager.
        /// </summary>
        public unsafe void Init( upd.SoftwareUpdateManager_t* aUpdateSoftwareManager )
        {
                mSoftwareUpdateManager      = aUpdateSoftwareManager;
                mDeviceUpdatesDbManager     = new DeviceUpdatesDbManager_t();
        }

        private unsafe upd.SoftwareUpdateManager_t* mSoftwareUpdateManager = null;

        private DeviceUpdatesDbManager_t            mDeviceUpdatesDbManager;
    }
}
