using System;

namespace bc
{
    /// <summary>
    /// Holds the native canvas that draws the overview map of a print preview page.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class MinimapCanvasPtr_t : IDisposable
    {
        public unsafe MinimapCanvasPtr_t()
        {
            mPtr = null;
        }

        public unsafe MinimapCanvasPtr_t( PrintCanvasMinimapImage_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~MinimapCanvasPtr_t()
        {
            Dispose( false );
        }

        public unsafe PrintCanvasMinimapImage_t* op_MemberSelection()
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

        private unsafe PrintCanvasMinimapImage_t* mPtr;
    }
}
