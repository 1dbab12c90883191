using System;

namespace clr
{
    /// <summary>
    /// Holds the native observer through which a device reports its transfers.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class GpsDataObserverSmartPtr : IDisposable
    {
        public unsafe GpsDataObserverSmartPtr()
        {
            mPtr = null;
        }

        public unsafe GpsDataObserverSmartPtr( bc.GpsDataObserver_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~GpsDataObserverSmartPtr()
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

        private unsafe bc.GpsDataObserver_t* mPtr;
    }
}
