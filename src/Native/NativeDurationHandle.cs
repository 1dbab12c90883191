using System;

namespace Native
{
    /// <summary>
    /// Holds a native duration of a route stop (layover or travel time).
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class NativeDurationHandle : IDisposable
    {
        public unsafe NativeDurationHandle()
        {
            mPtr = null;
        }

        public unsafe NativeDurationHandle( Globals.TimeSpan_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~NativeDurationHandle()
        {
            Dispose( false );
        }

        public unsafe Globals.TimeSpan_t* op_MemberSelection()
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

        private unsafe Globals.TimeSpan_t* mPtr;
    }
}
