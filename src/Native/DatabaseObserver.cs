using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal partial class DatabaseObserver : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe Database.Observer_t* mPtr;

        /// <summary>
        /// The explicit Dispose path calls ReleaseDatabaseObserverOnDispose, while the finalizer path calls ReleaseDatabaseObserverOnFinalize.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseDatabaseObserverOnDispose();
            }
            else
            {
                ReleaseDatabaseObserverOnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        static unsafe DatabaseObserver()
        {
            mcFinalizedPtr = (void*)new IntPtr(-1);
        }

        public unsafe DatabaseObserver()
        {
            // Starts without a native observer pointer.
            mPtr = default(Database.Observer_t*);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(Database.Observer_t* aPtr)
        {
            Database.Observer_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseDatabaseObserverOnDispose()
        {
            Reset((Database.Observer_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void ReleaseDatabaseObserverOnFinalize()
        {
            Reset((Database.Observer_t*)mcFinalizedPtr);
        }
    }
}
