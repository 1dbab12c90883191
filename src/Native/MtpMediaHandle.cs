using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Native
{
    partial class MtpMediaHandle : IDisposable
    {
        private unsafe gdx.MtpRemovableMedia_t* mPtr;

        /// <summary>
        /// The U1 marshalling keeps the flag a one-byte bool for native callers.
        /// </summary>
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)]
            bool aDisposing)
        {
            // An explicit Dispose and a finalizer release the native reference by separate paths.
            if (aDisposing)
                this.ReleaseOnDispose();
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe public MtpMediaHandle(gdx.MtpRemovableMedia_t* p)
        {
            this.mPtr = p;
            this.Init();
        }

        /// <summary>
        /// A null pointer takes no reference, so Init is skipped here.
        /// </summary>
        unsafe public MtpMediaHandle()
        {
            this.mPtr = (gdx.MtpRemovableMedia_t*)0;
        }

        unsafe public gdx.MtpRemovableMedia_t* Get()
        {
            gdx.MtpRemovableMedia_t* result = this.mPtr;
            return result;
        }

        /// <summary>
        /// Assigning the pointer already held does nothing, which keeps the count from being
        /// dropped and taken again on the same object.
        /// </summary>
        unsafe public void Set(gdx.MtpRemovableMedia_t* aPtr)
        {
            if (this.mPtr != aPtr)
            {
                if (this.mPtr != null)
                {
                    //
                    // Release the existing native object
                    //
                    Module1.ReleaseReference((Globals.RefCounter_t*)this.mPtr);
                }
                
                this.mPtr = aPtr;
                this.Init();
            }
        }

        /// <summary>
        /// Each non-null pointer this handle holds carries one added reference, which Set or
        /// disposal must release.
        /// </summary>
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

        public void op_Implicit(ref NativeHandleView aView)
        {
            aView = new NativeHandleView(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead.
        /// </summary>
        public unsafe void Reset(gdx.MtpRemovableMedia_t* aPtr)
        {
            gdx.MtpRemovableMedia_t* lOld = mPtr;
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
            Reset((gdx.MtpRemovableMedia_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseOnFinalize()
        {
            Reset((gdx.MtpRemovableMedia_t*)null);
        }
    }
}
