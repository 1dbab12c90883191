using System;

namespace Native
{
    internal partial class NativeFilterHandle : IDisposable
    {
        /// <summary>
        /// The finalized sentinel is an all-ones address, so it never equals the null of an empty
        /// handle.
        /// </summary>
        static unsafe NativeFilterHandle()
        {
            mcFinalizedPtr = (void*)(-1L);
        }

        public unsafe NativeFilterHandle()
        {
            this.mPtr = null;
        }

        /// <summary>
        /// Explicit dispose destructs; a finalizer pass uses the native finalize path instead.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Destruct();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        private static unsafe void* mcFinalizedPtr;

        private unsafe Database.TrackFilter_t* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(Database.TrackFilter_t* aPtr)
        {
            Database.TrackFilter_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void Destruct()
        {
            Reset((Database.TrackFilter_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((Database.TrackFilter_t*)mcFinalizedPtr);
        }
    }
}
