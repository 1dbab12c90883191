using System;

namespace Native
{
    /// <summary>
    /// A handle on a reference-counted native device object, from which a DeviceHandle can be
    /// made (DeviceHandle's constructor reads it through Get). Like the other device handles it
    /// holds one reference on a non-null object and drops it on Dispose. Nothing in the sources
    /// creates one yet.
    /// </summary>
    internal unsafe sealed class HandleBxx : IDisposable
    {
        void* mPtr;

        public HandleBxx(void* aPtr)
        {
            mPtr = aPtr;
            if (mPtr != null)
            {
                Module1.AddReference(mPtr);
            }
        }

        /// <summary>
        /// Returns the object without adding a reference or giving up ownership.
        /// </summary>
        public void* Get()
        {
            return mPtr;
        }

        public void Dispose()
        {
            if (mPtr != null)
            {
                Module1.ReleaseReference(mPtr);
                mPtr = null;
            }
        }
    }
}
