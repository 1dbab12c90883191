using std;
using System;

namespace Be
{
    /// <summary>
    /// Holds the native encoded unlock code that a code list item carries.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class EncodeAutoPtr_t : IDisposable
    {
        public unsafe EncodeAutoPtr_t()
        {
            mPtr = null;
        }

        public unsafe EncodeAutoPtr_t( Encode* aPtr )
        {
            mPtr = aPtr;
        }

        ~EncodeAutoPtr_t()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe Encode* op_PointerDereference( EncodeAutoPtr_t aHandle )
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

        private unsafe Encode* mPtr;
    }
}
