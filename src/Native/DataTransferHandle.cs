using System;

namespace Native
{
    internal partial class DataTransferHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe bc.DataTransfer_t* mPtr;

        static unsafe DataTransferHandle()
        {
            // The all-ones address is a finalized marker that stays distinct from null, which
            // means no native transfer object is held.
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe DataTransferHandle()
        {
            mPtr = null;
        }

        ~DataTransferHandle()
        {
            Dispose(false);
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// Managed disposal runs Destruct; the finalizer path runs only FinalizeNative.
        /// </summary>
        protected virtual void Dispose(bool aIsManagedCodeDisposing)
        {
            if (aIsManagedCodeDisposing)
            {
                Destruct();
            }
            else
            {
                FinalizeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
