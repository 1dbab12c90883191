using System;

namespace Native
{
    internal partial class GpsDataObserverHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe bc.GpsDataObserver_t* mPtr;

        static unsafe GpsDataObserverHandle()
        {
            // The all-ones address marks a handle whose native object was already finalized, so it
            // can never be confused with null (empty) or a live pointer.
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe GpsDataObserverHandle()
        {
            mPtr = null;
        }

        /// <summary>
        /// The finalizer takes the separate native-only path and never calls Destruct.
        /// </summary>
        ~GpsDataObserverHandle()
        {
            Dispose(false);
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// True means Dispose was called, so the full Destruct path may run; false means finalizer
        /// thread, where only native cleanup happens.
        /// </summary>
        protected virtual void Dispose(bool aIsManagedCodeDisposing)
        {
            if (aIsManagedCodeDisposing)
            {
                Destruct();
            }
            else
            {
                FinalizeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.GpsDataObserver_t* aPtr)
        {
            bc.GpsDataObserver_t* lOld = mPtr;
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
            Reset((bc.GpsDataObserver_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((bc.GpsDataObserver_t*)mcFinalizedPtr);
        }
    }
}
