using System;

namespace Native
{
    /// <summary>
    /// Holds a native running time span: a total time, a time to the next point or a time
    /// shift.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class CumulativeTimeTracker : IDisposable
    {
        public unsafe CumulativeTimeTracker()
        {
            mPtr = null;
        }

        public unsafe CumulativeTimeTracker( Globals.TimeSpan_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~CumulativeTimeTracker()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe Globals.TimeSpan_t* Dereference( CumulativeTimeTracker aHandle )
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

        private unsafe Globals.TimeSpan_t* mPtr;
    }
}
