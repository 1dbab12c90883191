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

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bsm.ContactSnapshot_t* aPtr)
        {
            bsm.ContactSnapshot_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DisposeHandle()
        {
            Reset((bsm.ContactSnapshot_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((bsm.ContactSnapshot_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer of aHandle (operator*).
        /// </summary>
        public static unsafe bsm.ContactSnapshot_t* op_PointerDereference(SafeContactSnapshotHandle aHandle)
        {
            return aHandle.mPtr;
        }
    }
}
