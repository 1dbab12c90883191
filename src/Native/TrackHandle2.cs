using gdb;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native
{
    internal partial class TrackHandle2 : IDisposable
    {
        /// <summary>
        /// The sentinel is the all-ones address, which can never equal null.
        /// </summary>
        static unsafe TrackHandle2()
        {
            TrackHandle2.mcFinalizedPtr = (void*)((sbyte*)(-1));
        }

        public unsafe TrackHandle2(TrackId_t* p)
        {
            this.mPtr = p;
        }

        public unsafe TrackHandle2()
        {
            this.mPtr = null;
        }

        /// <summary>
        /// True for a handle built empty or given a null pointer.
        /// </summary>
        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool op_LogicalNot()
        {
            return this.mPtr == null;
        }

        /// <summary>
        /// Explicit disposal runs Destroy; the finalizer path runs FinalizeNative instead.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Destroy();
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

        private unsafe static void* mcFinalizedPtr;

        private unsafe TrackId_t* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(TrackId_t* aPtr)
        {
            TrackId_t* lOld = mPtr;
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
            Reset((TrackId_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((TrackId_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer of aHandle (operator*).
        /// </summary>
        public static unsafe TrackId_t* op_PointerDereference(TrackHandle2 aHandle)
        {
            return aHandle.mPtr;
        }
    }
}
