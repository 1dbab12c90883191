using System;

namespace clr
{
    /// <summary>
    /// Holds the native date and time of a device update.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class DateTime_t : IDisposable
    {
        public unsafe DateTime_t()
        {
            mPtr = null;
        }

        public unsafe DateTime_t( Globals.Time_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~DateTime_t()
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

        private unsafe Globals.Time_t* mPtr;
    }
}
