namespace bc
{
    /// <summary>
    /// A folder of the user's cloud storage, listed with the devices: it syncs the user data
    /// with the service. It tells its listeners when its content or state changed
    /// (CloudDeviceChanged) and when it connected or lost its connection (ConnectedStateChanged).
    /// Syncing shows progress on the device's group. A cloud storage service implements the
    /// transfer and the sync.
    /// </summary>
    internal abstract class CloudStorageDevice_t : DataDevice_t
    {
        public delegate void CloudDeviceChangedHandler_t( CloudStorageDevice_t aDevice );
        public delegate void ConnectedStateEventHandler_t( CloudStorageDevice_t aDevice );

        public event CloudDeviceChangedHandler_t CloudDeviceChanged;
        public event ConnectedStateEventHandler_t ConnectedStateChanged;

        public bool Connected
        {
            get { return mConnected; }
        }

        /// <summary>
        /// Syncs now because the user asked for it.
        /// </summary>
        public abstract void UserInitiatedSync();

        public override bool UsesGroupProgress()
        {
            return true;
        }

        protected void OnCloudDeviceChanged()
        {
            CloudDeviceChangedHandler_t lHandler = CloudDeviceChanged;
            if ( lHandler != null )
            {
                lHandler( this );
            }
        }

        /// <summary>
        /// Records the connection state and tells the listeners when it changed.
        /// </summary>
        protected void SetConnected( bool aConnected )
        {
            if ( aConnected == mConnected )
            {
                return;
            }
            mConnected = aConnected;
            ConnectedStateEventHandler_t lHandler = ConnectedStateChanged;
            if ( lHandler != null )
            {
                lHandler( this );
            }
        }

        private bool mConnected;
    }
}
