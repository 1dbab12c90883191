namespace Native
{
    using System;

    /// <summary>
    /// Owns a pointer to a native track object.
    /// </summary>
    internal unsafe partial class TrackHandle : IDisposable
    {
        private static void* mcFinalizedPtr;
        private Database.Track_t* mPtr;

        public TrackHandle(Database.Track_t* p)
        {
            mPtr = p;
        }

        /// <summary>
        /// An explicit Dispose calls DestroyHandle, while the finalizer path calls FreeHandle.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyHandle();
            }
            else
            {
                FreeHandle();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static TrackHandle()
        {
            // The value -1 is kept as a marker pointer, distinct from null and from any pointer
            // handed to the constructor.
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(Database.Track_t* aPtr)
        {
            Database.Track_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
            Reset((Database.Track_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FreeHandle()
        {
            Reset((Database.Track_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe Database.Track_t* op_MemberSelection()
        {
            return mPtr;
        }
    }
}
