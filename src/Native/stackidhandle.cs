using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal unsafe partial class StackIdHandle : IDisposable
    {
        static StackIdHandle()
        {
            // The all-ones address is reserved as the finalized marker, distinct from the null
            // used for an empty handle.
            mcFinalizedPtr = (void*)(-1);
        }

        public StackIdHandle()
        {
            mPtr = null;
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
        private uint* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(uint* aPtr)
        {
            uint* lOld = mPtr;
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
            Reset((uint*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((uint*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe uint* Get()
        {
            return mPtr;
        }
    }
}
