using System;

namespace ab
{
    /// <summary>
    /// Holds the native short unlock code that a code list item carries.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class ShortCodePtr_t : IDisposable
    {
        public unsafe ShortCodePtr_t()
        {
            mPtr = null;
        }

        public unsafe ShortCodePtr_t( ShortCode_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~ShortCodePtr_t()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe ShortCode_t* op_PointerDereference( ShortCodePtr_t aHandle )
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

        private unsafe ShortCode_t* mPtr;
    }
}
