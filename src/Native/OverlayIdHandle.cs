using System;

namespace Native
{
    /// <summary>
    /// Holds the native id of a KML ground overlay for its managed tag.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class OverlayIdHandle : IDisposable
    {
        public unsafe OverlayIdHandle()
        {
            mPtr = null;
        }

        public unsafe OverlayIdHandle( gdb.KmlGroundOverlayId_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~OverlayIdHandle()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe gdb.KmlGroundOverlayId_t* op_PointerDereference( OverlayIdHandle aHandle )
        {
            return aHandle.mPtr;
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

        private unsafe gdb.KmlGroundOverlayId_t* mPtr;
    }
}
