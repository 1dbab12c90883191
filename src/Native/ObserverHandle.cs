using System;

namespace Native
{
    /// <summary>
    /// Holds the native observer through which the active-data events reach their managed
    /// relay.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class ObserverHandle : IDisposable
    {
        public unsafe ObserverHandle()
        {
            mPtr = null;
        }

        public unsafe ObserverHandle( ae.ActiveDataEventsObserver_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~ObserverHandle()
        {
            Dispose( false );
        }

        public unsafe ae.ActiveDataEventsObserver_t* op_MemberSelection()
        {
            return mPtr;
        }

        public static unsafe explicit operator ae.ActiveDataEventsObserver_t*( ObserverHandle aHandle )
        {
            return aHandle.mPtr;
        }

        /// <summary>
        /// Frees the held object and leaves the handle empty.
        /// </summary>
        public unsafe void Reset()
        {
            Free();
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

        private unsafe ae.ActiveDataEventsObserver_t* mPtr;
    }
}
