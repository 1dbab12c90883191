using System;

namespace Native
{
    partial class NativeResource2 : IDisposable
    {
        /// <summary>
        /// Marker of -1, kept apart from null, so a handle finalized by the collector is not taken
        /// for one that was never set.
        /// </summary>
        static unsafe void* mcFinalizedPtr = (void*)(-1);

        unsafe bc.NativeHandleState* mPtr;

        public unsafe NativeResource2()
        {
            mPtr = null;
        }

        public unsafe void Reset()
        {
            this.Reset(null);
        }

        protected virtual void Dispose(Boolean aDisposing)
        {
            if (aDisposing == true)
            {
                ReleaseManagedState();
            }
            else
            {
                // Only the finalizer path releases native state here.
                ReleaseNativeState();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.NativeHandleState* aPtr)
        {
            bc.NativeHandleState* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseManagedState()
        {
            Reset((bc.NativeHandleState*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void ReleaseNativeState()
        {
            Reset((bc.NativeHandleState*)mcFinalizedPtr);
        }
    }
}
