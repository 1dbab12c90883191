using System;
using bc;

namespace Native
{
    internal partial class ActivityProfileListenerHandle : IDisposable
    {
        /// <summary>
        /// Marker value, all bits set, that can never be a real listener address.
        /// </summary>
        private static unsafe void* mcFinalizedPtr;
        private unsafe ActivityProfileListener_t* mPtr;

        static unsafe ActivityProfileListenerHandle()
        {
            mcFinalizedPtr = new IntPtr(-1).ToPointer();
        }

        public unsafe ActivityProfileListenerHandle(ActivityProfileListener_t* aPointer)
        {
            mPtr = aPointer;
        }

        /// <summary>
        /// The managed path runs on Dispose; the unmanaged path runs only from finalization.
        /// </summary>
        protected virtual void Dispose(Boolean isDisposing)
        {
            if (isDisposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnmanaged();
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
        public unsafe void Reset(ActivityProfileListener_t* aPtr)
        {
            ActivityProfileListener_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DisposeManaged()
        {
            Reset((ActivityProfileListener_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void DisposeUnmanaged()
        {
            Reset((ActivityProfileListener_t*)mcFinalizedPtr);
        }
    }
}
