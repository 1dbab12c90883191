namespace Native
{
    partial class AsyncFileTransferHandle
        : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr;
        private unsafe bc.AsyncFileTransfer_t* mPtr;

        static unsafe AsyncFileTransferHandle()
        {
            // Shared by all instances and set once, before any instance exists.
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Stores the given pointer; nothing is allocated here.
        /// </summary>
        public unsafe AsyncFileTransferHandle(bc.AsyncFileTransfer_t* aPointer)
        {
            mPtr = aPointer;
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                ReleaseManagedResources();
            }
            else
            {
                ReleaseUnmanagedResources();
            }
        }

        public void Dispose()
        {
            // Finalization is suppressed only after disposal has run.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.AsyncFileTransfer_t* aPtr)
        {
            bc.AsyncFileTransfer_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseManagedResources()
        {
            Reset((bc.AsyncFileTransfer_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void ReleaseUnmanagedResources()
        {
            Reset((bc.AsyncFileTransfer_t*)mcFinalizedPtr);
        }
    }
}
