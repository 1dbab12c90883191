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
    }
}
