using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal unsafe partial class StackIdHandle : IDisposable
    {
        static StackIdHandle()
        {
            // The all-ones address is reserved as the finalized marker, distinct from the null
            // used for an empty handle.
            mcFinalizedPtr = (void*)(-1);
        }

        public StackIdHandle()
        {
            mPtr = null;
        }

        /// <summary>
        /// An explicit Dispose runs Destroy, while finalization runs FinalizeHandle.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing == true)
            {
                Destroy();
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
        private uint* mPtr;
    }
}
