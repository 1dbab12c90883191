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
    }
}
