using System;

namespace Native
{
    internal partial class NativeItemHandle : IDisposable
    {
        unsafe private GpiFileManagerItem_t* mPtr;

        /// <summary>
        /// The item's reference count is raised only when a non-null item comes back, so an empty
        /// handle holds no reference.
        /// </summary>
        unsafe public NativeItemHandle(Globals.NativeGpiFile* p) { mPtr = Module1.GetManagerItem(p); Init(); }
        unsafe private void Init()
        {
            if (mPtr != null)
            {
                Module1.AddReference((Globals.ThreadSafeRefCounter_t*)mPtr);
            }
        }

        /// <summary>
        /// An explicit dispose frees the item; the finalizer path uses the finalize routine
        /// instead.
        /// </summary>
        protected virtual void Dispose(bool aBoolean)
        {
            if (aBoolean)
            {
                Free();
            }
            else
            {
                FinalizeHandle();
            }
        }

        ~NativeItemHandle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead.
        /// </summary>
        public unsafe void Reset(GpiFileManagerItem_t* aPtr)
        {
            GpiFileManagerItem_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void Free()
        {
            Reset((GpiFileManagerItem_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((GpiFileManagerItem_t*)null);
        }

        /// <summary>
        /// The held pointer of aHandle (operator*).
        /// </summary>
        public static unsafe GpiFileManagerItem_t* op_PointerDereference(NativeItemHandle aHandle)
        {
            return aHandle.mPtr;
        }
    }
}
