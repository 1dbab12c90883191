using System;

namespace Native
{
    internal partial class NativeResource : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        /// <summary>
        /// Owned native object; null means nothing is held.
        /// </summary>
        private unsafe snr.AnnotatedSonarRubberBand_t* mPtr;

        public unsafe NativeResource()
        {
            mPtr = null;
        }

        /// <summary>
        /// Releases any held native object and leaves the pointer empty.
        /// </summary>
        public unsafe void Reset()
        {
            this.Reset(null);
        }

        /// <summary>
        /// On explicit dispose the owned object is destroyed; from the finalizer only the native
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
            // The native object is already gone, so the finalizer would have nothing left to
            // release.
            GC.SuppressFinalize(this);
        }

        static unsafe NativeResource()
        {
            // The all-ones address is a sentinel that can never equal a real allocation.
            mcFinalizedPtr = (void*)(-1);
        }

        ~NativeResource()
        {
            Dispose(false);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(snr.AnnotatedSonarRubberBand_t* aPtr)
        {
            snr.AnnotatedSonarRubberBand_t* lOld = mPtr;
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
            Reset((snr.AnnotatedSonarRubberBand_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void ReleaseNative()
        {
            Reset((snr.AnnotatedSonarRubberBand_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe snr.AnnotatedSonarRubberBand_t* op_MemberSelection()
        {
            return mPtr;
        }
    }
}
