using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal partial class OverlayDataHandle : IDisposable
    {
        /// <summary>
        /// Shared marker value of -1, set once in the static constructor, distinct from null and
        /// any real pointer.
        /// </summary>
        private static unsafe void* mcFinalizedPtr;

        /// <summary>
        /// Native overlay data; null after construction until a pointer is supplied.
        /// </summary>
        private unsafe Database.JnxOverlayData_t* mPtr;

        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] 
            bool disposing)
        {
            // Explicit Dispose releases through the managed path; the finalizer path releases only
            // the native side.
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe OverlayDataHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe OverlayDataHandle()
        {
            mPtr = null;
        }

        /// <summary>
        /// Equivalent to Reset with a null pointer.
        /// </summary>
        public unsafe void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(Database.JnxOverlayData_t* aPtr)
        {
            Database.JnxOverlayData_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseManaged()
        {
            Reset((Database.JnxOverlayData_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void ReleaseNative()
        {
            Reset((Database.JnxOverlayData_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe Database.JnxOverlayData_t* Get()
        {
            return mPtr;
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe Database.JnxOverlayData_t* op_MemberSelection()
        {
            return mPtr;
        }
    }
}
