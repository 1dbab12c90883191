using System;

namespace Native
{
    internal partial class SelectionObserver : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;
        private unsafe bc.SelectionState* mPtr;

        static unsafe SelectionObserver()
        {
            // All bits set marks a pointer that has already been finalized, which is distinct from
            // null, meaning never set.
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe SelectionObserver()
        {
            mPtr = null;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// An explicit dispose destroys the native object. The finalizer path only runs
        /// FinalizePointer.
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

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.SelectionState* aPtr)
        {
            bc.SelectionState* lOld = mPtr;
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
            Reset((bc.SelectionState*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizePointer()
        {
            Reset((bc.SelectionState*)mcFinalizedPtr);
        }
    }
}
