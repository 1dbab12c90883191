using System;

namespace Native
{
    /// <summary>
    /// Holds the native shape overlay that draws a geographic region on the map.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class AreaOverlay : IDisposable
    {
        public unsafe AreaOverlay()
        {
            mPtr = null;
        }

        public unsafe AreaOverlay( map.RegionShapeOverlay_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~AreaOverlay()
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

        private unsafe map.RegionShapeOverlay_t* mPtr;
    }
}
