using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal unsafe partial class NearestResultHandle : IDisposable
    {
        static NearestResultHandle()
        {
            // The all-ones address is reserved as the finalized marker, distinct from the null
            // pointer of an empty handle.
            mcFinalizedPtr = (void*)(-1);
        }

        public NearestResultHandle()
        {
            mPtr = null;
        }

        /// <summary>
        /// Releases through Reset(null), leaving the handle empty.
        /// </summary>
        public void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// An explicit Dispose runs Destroy, while finalization runs FinalizeHandle.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing == true)
            {
                Destroy();
            }
            else
            {
                FinalizeHandle();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private static void* mcFinalizedPtr;
        private map.NearestResultIntf_t* mPtr;
    }
}
