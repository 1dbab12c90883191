using System;

namespace clr
{
    /// <summary>
    /// Holds the native id of a track listed in a join.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class TrackIdSmartPtr : IDisposable
    {
        public unsafe TrackIdSmartPtr()
        {
            mPtr = null;
        }

        public unsafe TrackIdSmartPtr( gdb.TrackId_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~TrackIdSmartPtr()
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

        private unsafe gdb.TrackId_t* mPtr;
    }
}
