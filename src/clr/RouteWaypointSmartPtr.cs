using System;

namespace clr
{
    /// <summary>
    /// Holds the native route point after which a filtered route insert adds points.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class RouteWaypointSmartPtr : IDisposable
    {
        public unsafe RouteWaypointSmartPtr()
        {
            mPtr = null;
        }

        public unsafe RouteWaypointSmartPtr( gdb.RouteWaypoint_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~RouteWaypointSmartPtr()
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

        private unsafe gdb.RouteWaypoint_t* mPtr;
    }
}
