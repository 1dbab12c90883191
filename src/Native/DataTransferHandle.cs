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

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.DataTransfer_t* aPtr)
        {
            bc.DataTransfer_t* lOld = mPtr;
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
            Reset((bc.DataTransfer_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((bc.DataTransfer_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe bc.DataTransfer_t* op_MemberSelection()
        {
            return mPtr;
        }

        /// <summary>
        /// The held pointer of aHandle (operator*).
        /// </summary>
        public static unsafe bc.DataTransfer_t* op_PointerDereference(DataTransferHandle aHandle)
        {
            return aHandle.mPtr;
        }
    }
}
