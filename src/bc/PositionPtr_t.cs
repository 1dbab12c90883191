using System;

namespace bc
{
    /// <summary>
    /// Holds a native position: the centre of the printed map.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class PositionPtr_t : IDisposable
    {
        public unsafe PositionPtr_t()
        {
            mPtr = null;
        }

        public unsafe PositionPtr_t( geo.Position_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~PositionPtr_t()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe geo.Position_t* op_PointerDereference( PositionPtr_t aHandle )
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

        private unsafe geo.Position_t* mPtr;
    }
}
