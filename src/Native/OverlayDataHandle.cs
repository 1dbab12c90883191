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
    }
}
