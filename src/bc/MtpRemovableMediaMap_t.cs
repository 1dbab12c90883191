using System.Security.Permissions;

namespace bc
{
    partial class MtpRemovableMediaMap_t : MapDevice_t
    {
        private string mPnpId;
        private string mStorageId;
        private bool mInvalidDorlerenDeviceXML;

        /// <summary>
        /// Releases what the map media owns beyond its base: it owns nothing more.
        /// </summary>
        private void DisposeResources()
        {
            // The ids are plain strings: nothing more to release.
        }

        /// <summary>
        /// The finally block makes the base dispose run even when DisposeResources throws.
        /// </summary>
        unsafe protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    //
                    // Get rid of all resources owned by the object
                    //
                    this.DisposeResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public string PnpId
        {
            get { return this.mPnpId; }
        }

        public string StorageId
        {
            get { return this.mStorageId; }
        }

        /// <summary>
        /// Portable device storage has no volume path, so paths carry no volume prefix.
        /// </summary>
        public override bool HasVolumePrefix
        {
            get { return false; }
        }
    }
}
