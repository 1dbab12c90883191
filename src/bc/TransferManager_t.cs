/*
 * Tracks file transfers by destination path in the process-wide instance returned by Instance.
 * FileTransferStarted adds an entry with its own progress control, and Progress looks one up by
 * path. HasPendingTransfers reports whether any transfer is below 100, and UIEventsCompleted drops
 * the entry whose progress control matches. Entries are kept in a plain list, in start order.
 */
namespace bc
{
    class TransferManager_t
        : Native.ProgressControl_t.Listener_t,
        System.IDisposable
    {
        class Transfer_t
        {
            private string mDestinationFilePath;
            private Native.ProgressControl_t mProgress;

            public unsafe Transfer_t(string aDestinationFilePath)
            {
                mDestinationFilePath = aDestinationFilePath;
                // Each transfer gets its own progress control, built with the no-abort handler and
                // no-progress listener from Module1; that control's identity is what
                // UIEventsCompleted matches on.
                mProgress = new Native.ProgressControl_t(Module1.GetNoAbortHandler(), Module1.GetNoProgressListener());
            }

            public Native.ProgressControl_t Progress
            {
                get
                {
                    return mProgress;
                }
            }

            public string DestinationPath
            {
                get
                {
                    return mDestinationFilePath;
                }
            }
        }

        private readonly static object mSyncLock = new object();
        private readonly System.Collections.Generic.List<Transfer_t> mTransfers;
        private readonly Native.AsyncFileTransferHandle mAsyncFileTransfer;

        static TransferManager_t mInstance;

        // The one manager is made by Instance, with no transfers yet.
        private TransferManager_t()
        {
            mTransfers = new System.Collections.Generic.List<Transfer_t>();
        }

        public void FileTransferStarted(string aDestinationFilePath)
        {
            // Duplicate paths are allowed; Progress then returns the one started first.
            mTransfers.Add(new Transfer_t(aDestinationFilePath));
        }

        public bool HasPendingTransfers
        {
            get
            {
                bool lPending = false;

                foreach (Transfer_t lTransfer in mTransfers)
                {
                    // Treats 100 as complete, so transfers at 100 and 40 count as pending, and an
                    // empty list does not.
                    if (lTransfer.Progress.Value < 100)
                    {
                        lPending = true;
                        break;
                    }
                }

                return lPending;
            }
        }

        public Native.ProgressControl_t Progress(string aDestinationFilePath)
        {
            foreach (Transfer_t lItr in mTransfers)
            {
                if (lItr.DestinationPath == aDestinationFilePath)
                {
                    return lItr.Progress;
                }
            }

            // Null when no transfer has this path, including after UIEventsCompleted has removed
            // it.
            return null;
        }

        public static TransferManager_t Instance
        {
            get
            {
                // Double-checked creation: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from building two
                // managers.
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new TransferManager_t();
                        }
                    }
                }

                return mInstance;
            }
        }

        public void UIEventsCompleted(Native.ProgressControl_t aProgress)
        {
            Transfer_t lToRemove = null;

            foreach (Transfer_t lTransfer in mTransfers)
            {
                // Compares references, not values, and removes at most one entry; an unknown
                // control leaves the list unchanged.
                if (lTransfer.Progress == aProgress)
                {
                    lToRemove = lTransfer;
                    break;
                }
            }

            if (lToRemove != null)
            {
                mTransfers.Remove(lToRemove);
            }
        }

        public void ReleaseManagedResources()
        {
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    this.mAsyncFileTransfer.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
