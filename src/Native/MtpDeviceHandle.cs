using System;

namespace Native
{
    /// <summary>
    /// Holds a native MTP device that a device factory inspects.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class MtpDeviceHandle : IDisposable
    {
        public unsafe MtpDeviceHandle()
        {
            mPtr = null;
        }

        public unsafe MtpDeviceHandle( gdx.DorlerenMtpDevice_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~MtpDeviceHandle()
        {
            Dispose( false );
        }



        private unsafe void Free()
        {
            if ( mPtr != null )
            {
                Module1.@delete( mPtr );
                mPtr = null;
            }
        }

        /// <summary>
        /// Both paths free the native memory; the handle holds nothing managed.
        /// </summary>
        protected virtual void Dispose( bool aDisposing )
        {
            Free();
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        private unsafe gdx.DorlerenMtpDevice_t* mPtr;
    }
}
