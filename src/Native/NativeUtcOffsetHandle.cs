using System;

namespace Native
{
    internal partial class NativeUtcOffsetHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;
        private unsafe cel.CelestialUserUtcOffset_t* mPtr;

        public unsafe NativeUtcOffsetHandle()
        {
            mPtr = null;
        }

        /// <summary>
        /// Same ownership rule as SelectionObserver: an explicit dispose destroys the native
        /// object, and the finalizer path only finalizes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe NativeUtcOffsetHandle()
        {
            // All bits set marks a finalized pointer, which keeps it distinct from null.
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(cel.CelestialUserUtcOffset_t* aPtr)
        {
            cel.CelestialUserUtcOffset_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyPointer()
        {
            Reset((cel.CelestialUserUtcOffset_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizePointer()
        {
            Reset((cel.CelestialUserUtcOffset_t*)mcFinalizedPtr);
        }
    }
}
