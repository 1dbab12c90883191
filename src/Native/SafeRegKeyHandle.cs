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
    }
}
