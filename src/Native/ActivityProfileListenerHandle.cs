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
    }
}
