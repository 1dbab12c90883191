namespace Native
{
    using gdb;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    internal partial class RouteIdHandle : IDisposable
    {
        static unsafe RouteIdHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// True comes from Dispose() and runs Destruct; any other caller passing false gets
        /// FinalizeNative instead.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            if (a)
            {
                this.Destruct();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // This runs only after Dispose(true) returns, so an exception from Destruct leaves
            // finalization registered.
            GC.SuppressFinalize(this);
        }

        public unsafe RouteIdHandle(RouteId_t* p)
        {
            this.mPtr = p;
        }

        public unsafe RouteIdHandle()
        {
            this.mPtr = null;
        }

        public unsafe void Reset()
        {
            this.Reset(null);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        [SpecialName]
        public unsafe bool op_LogicalNot()
        {
            // The result is true only when mPtr is null.
            bool returnValue;
            if (this.mPtr != null)
            {
                returnValue = false;
            }
            else
            {
                returnValue = true;
            }
            return returnValue;
        }

        private static unsafe void* mcFinalizedPtr;
        private unsafe RouteId_t* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(RouteId_t* aPtr)
        {
            RouteId_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void Destruct()
        {
            Reset((RouteId_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((RouteId_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe RouteId_t* Get()
        {
            return mPtr;
        }
    }
}
