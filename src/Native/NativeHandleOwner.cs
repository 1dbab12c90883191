using System;

namespace Native
{
    internal partial class NativeHandleOwner : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        /// <summary>
        /// Owned native handle; null means nothing is held.
        /// </summary>
        private unsafe bc.NativeRubberBandHandle* mPtr;

        /// <summary>
        /// On explicit dispose the owned handle is destroyed; from the finalizer only the native
        /// release runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The handle is already released, so the finalizer is suppressed.
            GC.SuppressFinalize(this);
        }

        static unsafe NativeHandleOwner()
        {
            // The all-ones address is a sentinel that can never equal a real allocation.
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe NativeHandleOwner()
        {
            mPtr = null;
        }

        /// <summary>
        /// Releases any held handle and leaves the pointer empty.
        /// </summary>
        public unsafe void Reset()
        {
            this.Reset(null);
        }

        ~NativeHandleOwner()
        {
            Dispose(false);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.NativeRubberBandHandle* aPtr)
        {
            bc.NativeRubberBandHandle* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void Destroy()
        {
            Reset((bc.NativeRubberBandHandle*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void ReleaseNative()
        {
            Reset((bc.NativeRubberBandHandle*)mcFinalizedPtr);
        }
    }
}
