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
    }
}
