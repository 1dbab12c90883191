using System.Security.Permissions;

namespace bc
{
    partial class MtpRemovableMedia_t : RemovableMedia_t
    {
        private string mPnpId;
        private string mStorageId;

        /// <summary>
        /// Releases what the media owns beyond its base: it owns nothing more.
        /// </summary>
        private void DisposeResources()
        {
            // The ids are plain strings: nothing more to release.
        }

        /// <summary>
        /// Resources are released only on an explicit Dispose; the base class is still disposed
        /// even if that release throws.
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

        /// <summary>
        /// Media reached through a portable device is addressed by its storage id, not a volume
        /// path, so there is no volume prefix.
        /// </summary>
        public override bool HasVolumePrefix
        {
            get { return false; }
        }

        public string StorageId
        {
            get { return this.mStorageId; }
        }

        public override gdx.DeviceType_t DeviceType()
        {
            return gdx.DeviceType_t.MTP_DATA;
        }
    }
}
