namespace Native
{
    using System;

    internal unsafe partial class SafeContactSnapshotHandle : IDisposable
    {
        static SafeContactSnapshotHandle()
        {
            // The all-ones pointer serves as a sentinel distinct from both null and a live
            // snapshot.
            mcFinalizedPtr = (void*)(-1);
        }

        public SafeContactSnapshotHandle()
        {
            mPtr = null;
        }

        /// <summary>
        /// Hands the snapshot pointer to the caller and clears it here, so disposing afterwards
        /// finds nothing held.
        /// </summary>
        public bsm.ContactSnapshot_t* Release()
        {
            bsm.ContactSnapshot_t* ptr = mPtr;
            mPtr = null;
            return ptr;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeHandle();
            }
            else
            {
                FinalizeHandle();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private static void* mcFinalizedPtr;
        private bsm.ContactSnapshot_t* mPtr;
    }
}
