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
    }
}
