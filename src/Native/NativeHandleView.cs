using System;

namespace Native
{
    /// <summary>
    /// A second handle on the native object of a device handle (a cloud conflicts proxy or an MTP
    /// medium), handed to code that takes any device. Like the other handles it holds one
    /// reference on the object while it lives and drops it on Dispose.
    /// </summary>
    internal unsafe sealed class NativeHandleView : IDisposable
    {
        void* mPtr;

        public NativeHandleView(NativeCloudProxyHandle aHandle)
        {
            mPtr = aHandle.Get();
            Init();
        }

        public NativeHandleView(MtpMediaHandle aHandle)
        {
            mPtr = aHandle.Get();
            Init();
        }

        /// <summary>
        /// Returns the object without adding a reference or giving up ownership.
        /// </summary>
        public void* Get()
        {
            return mPtr;
        }

        void Init()
        {
            // A null object is held as empty, and no reference is added.
            if (mPtr != null)
            {
                Module1.AddReference(mPtr);
            }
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
