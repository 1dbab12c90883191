using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native
{
    internal partial class NativeHandle : IDisposable
    {
        public unsafe NativeHandle()
        {
            this.mPtr = null;
        }

        /// <summary>
        /// Explicit disposal destroys the handle; the finalizer path takes a separate route because
        /// other managed objects may already be gone then.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DestroyHandle();
            }
            else
            {
                this.FinalizeHandle();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Passing null leaves the handle empty.
        /// </summary>
        public unsafe void Reset()
        {
            this.Reset(null);
        }

        /// <summary>
        /// Minus one marks a handle whose pointer has been finalized, keeping it distinct from
        /// null, which means empty.
        /// </summary>
        static unsafe NativeHandle()
        {
            mcFinalizedPtr = (void*)-1;
        }

        private static unsafe void* mcFinalizedPtr;

        private unsafe gdb.LineIntf_t* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(gdb.LineIntf_t* aPtr)
        {
            gdb.LineIntf_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
            Reset((gdb.LineIntf_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((gdb.LineIntf_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe gdb.LineIntf_t* Get()
        {
            return mPtr;
        }
    }
}
