using System.IO;
using Google.GData.Photos;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// Shown as a removable device that can only be deleted; every other capability returns false.
    /// </summary>
    internal class CloudStorageConflictDevice_t : RemovableMedia_t
    {
        private string mUsername;
        private readonly NativeCloudProxyHandle mGdxDevice;

        public string Username
        {
            get
            {
                return this.mUsername;
            }
        }

        /// <summary>
        /// Override to let the user know that this item is not rename-able.
        /// </summary>
        public override bool CanRename
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Override to let the user know that this item is delete-able.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Override - CloudStorageConflictDevice_t items cannot be copied to
        /// </summary>
        public override bool CanSendDataTo
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Override - CloudStorageConflictDevice_t items cannot make customizations
        /// </summary>
        public override bool CanEditData
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Override - CloudStorageConflictDevice_t items cannot import media
        /// </summary>
        public override bool CanImportData
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Override - CloudStorageConflictDevice_t items cannot create media
        /// </summary>
        public override bool CanCreateData
        {
            get
            {
                return false;
            }
        }

        public void UpdateDevice()
        {
            base.ReceiveData();
        }

        /// <summary>
        /// The folder is removed before detaching and broadcasting, so listeners told of the
        /// deletion never find it still on disk; a missing folder is skipped rather than treated as
        /// an error.
        /// </summary>
        public override void Delete()
        {
            if (Directory.Exists(VolumePrefix))
                Directory.Delete(VolumePrefix, true);

            // Detached before broadcasting so the removal is announced only once the entry has no
            // parent.
            SetParent(null);

            BroadcastDeleted();
        }

        public void ReleaseManagedState()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        // In the nested finally blocks the native handle is disposed even when
                        // releasing managed state or the base dispose throws.
                        mGdxDevice.Dispose();
                    }
                }
            }
            else
            {
                // On the finalizer path the native handle is left alone, since it may already have
                // been finalized and must not be touched from here.
                base.Dispose(false);
            }
        }
    }
}
