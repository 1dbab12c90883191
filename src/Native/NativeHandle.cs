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
    }
}
