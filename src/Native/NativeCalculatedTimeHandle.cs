using System;

namespace Native
{
    /// <summary>
    /// Holds a native time that the program computes (a start, arrival or departure time);
    /// an empty handle means the time is not known.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class NativeCalculatedTimeHandle : IDisposable
    {
        public unsafe NativeCalculatedTimeHandle()
        {
            mPtr = null;
        }

        public unsafe NativeCalculatedTimeHandle( Globals.Time_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~NativeCalculatedTimeHandle()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe Globals.Time_t* op_PointerDereference( NativeCalculatedTimeHandle aHandle )
        {
            return aHandle.mPtr;
        }

        public unsafe Globals.Time_t* Get()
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

        private unsafe Globals.Time_t* mPtr;
    }
}
