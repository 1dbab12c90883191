using System;

namespace bc
{
    /// <summary>
    /// Holds the native id of an adventure.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class IdPtr_t : IDisposable
    {
        public unsafe IdPtr_t()
        {
            mPtr = null;
        }

        public unsafe IdPtr_t( Id_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~IdPtr_t()
        {
            Dispose( false );
        }

        public unsafe Id_t* Get()
        {
            return mPtr;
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

        private unsafe Id_t* mPtr;
    }
}
