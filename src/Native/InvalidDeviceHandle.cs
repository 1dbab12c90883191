using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native
{
    partial class InvalidDeviceHandle : IDisposable
    {
        private unsafe gdx.InvalidDorlerenMtpDevice_t* mPtr;

        /// <summary>
        /// The handle takes its own reference, so the caller keeps the reference it already held.
        /// </summary>
        unsafe public InvalidDeviceHandle(gdx.InvalidDorlerenMtpDevice_t* p)
        {
            this.mPtr = p;
            this.Init();
        }

        unsafe public gdx.InvalidDorlerenMtpDevice_t* Get()
        {
            gdx.InvalidDorlerenMtpDevice_t* result = this.mPtr;
            return result;
        }

        unsafe private void Init()
        {
            if (this.mPtr != null)
            {
                //
                // Increase the reference count for the Native C++ object
                //
                Module1.AddReference((Globals.RefCounter_t*)this.mPtr);
            }
        }

        /// <summary>
        /// Dispose and finalization release the native reference by different paths.
        /// </summary>
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)]
            bool aDisposing)
        {
            if (aDisposing)
                this.ReleaseOnDispose();
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        /// <summary>
        /// After an explicit dispose the finalizer is suppressed so the reference is not released
        /// twice.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead.
        /// </summary>
        public unsafe void Reset(gdx.InvalidDorlerenMtpDevice_t* aPtr)
        {
            gdx.InvalidDorlerenMtpDevice_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseOnDispose()
        {
            Reset((gdx.InvalidDorlerenMtpDevice_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseOnFinalize()
        {
            Reset((gdx.InvalidDorlerenMtpDevice_t*)null);
        }
    }
}
