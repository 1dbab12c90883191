using System;

namespace clr
{
    /// <summary>
    /// Holds the native polyline of the points a rubber band or rubber polyline passes through.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class ViaPoints_t : IDisposable
    {
        public unsafe ViaPoints_t()
        {
            mPtr = null;
        }

        public unsafe ViaPoints_t( geo.Polyline_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~ViaPoints_t()
        {
            Dispose( false );
        }



        /// <summary>
        /// The held polyline, or null when the holder is empty.
        /// </summary>
        public unsafe geo.Polyline_t* Self
        {
            get { return mPtr; }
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

        private unsafe geo.Polyline_t* mPtr;
    }
}
