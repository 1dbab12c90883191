namespace Native
{
    using System;

    internal unsafe partial class SafeRegKeyHandle : IDisposable
    {
        static SafeRegKeyHandle()
        {
            // The all-ones pointer serves as a sentinel distinct from null and from any handle the
            // constructor stores.
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Stores the pointer as given; this object then takes charge of it through Dispose.
        /// </summary>
        public SafeRegKeyHandle(Windows2.RegKey_t* p)
        {
            mPtr = p;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeHandle();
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
        private Windows2.RegKey_t* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(Windows2.RegKey_t* aPtr)
        {
            Windows2.RegKey_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DisposeHandle()
        {
            Reset((Windows2.RegKey_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((Windows2.RegKey_t*)mcFinalizedPtr);
        }
    }
}
