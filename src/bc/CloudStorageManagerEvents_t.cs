using System;

namespace bc
{
    /// <summary>
    /// Relays what the native cloud storage manager reports to managed listeners; the manager's
    /// client calls the On… methods (Module1.NotifyNoRemoteDevicesFound).
    /// </summary>
    internal class CloudStorageManagerEvents_t
    {
        /// <summary>
        /// The user's account has no cloud storage to sync with.
        /// </summary>
        public event EventHandler NoRemoteCloudStorageDevicesFound;

        public void OnNoRemoteCloudStorageDevicesFound()
        {
            EventHandler lHandler = NoRemoteCloudStorageDevicesFound;
            if ( lHandler != null )
            {
                lHandler( this, EventArgs.Empty );
            }
        }
    }
}
