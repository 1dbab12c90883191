using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal partial class DatabaseObserver : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe Database.Observer_t* mPtr;

        /// <summary>
        /// The explicit Dispose path calls ayxy, while the finalizer path calls ayxz.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ayxy();
            }
            else
            {
                ayxz();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe void Reset()
        {
            Reset(0);
        }

        static unsafe DatabaseObserver()
        {
            mcFinalizedPtr = (void*)new IntPtr(-1);
        }

        public unsafe DatabaseObserver()
        {
            // Starts without a native observer pointer.
            mPtr = default(Database.Observer_t*);
        }
    }
}
