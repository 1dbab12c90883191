using System;

namespace bc
{
    /// <summary>
    /// Holds the native route point that starts the route leg closest to where a marine route
    /// insert began.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class Gps_Route_Leg_t : IDisposable
    {
        public unsafe Gps_Route_Leg_t()
        {
            mPtr = null;
        }

        public unsafe Gps_Route_Leg_t( gdb.RouteWaypoint_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~Gps_Route_Leg_t()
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
