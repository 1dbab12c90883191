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

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(map.NearestResultIntf_t* aPtr)
        {
            map.NearestResultIntf_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void Destroy()
        {
            Reset((map.NearestResultIntf_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((map.NearestResultIntf_t*)mcFinalizedPtr);
        }
    }
}
