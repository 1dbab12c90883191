using System;

namespace clr
{
    /// <summary>
    /// Holds the native position of the search centre that the indicator marks.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class PointDescriptor_t : IDisposable
    {
        public unsafe PointDescriptor_t()
        {
            mPtr = null;
        }

        public unsafe PointDescriptor_t( geo.Position_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~PointDescriptor_t()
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

        private unsafe geo.Position_t* mPtr;
    }
}
