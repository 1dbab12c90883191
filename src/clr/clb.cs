using System;

namespace clr
{
    /// <summary>
    /// Holds the native profile plotter that draws the elevation profile of a printed route or
    /// track.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class clb : IDisposable
    {
        public unsafe clb()
        {
            mPtr = null;
        }

        public unsafe clb( bc.ProfilePlotBase_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~clb()
        {
            Dispose( false );
        }

        public unsafe bc.ProfilePlotBase_t* op_MemberSelection()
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

        private unsafe bc.ProfilePlotBase_t* mPtr;
    }
}
