using System;

namespace bc
{
    /// <summary>
    /// Holds the native canvas that draws the footer of a print preview page.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class FooterCanvasPtr_t : IDisposable
    {
        public unsafe FooterCanvasPtr_t()
        {
            mPtr = null;
        }

        public unsafe FooterCanvasPtr_t( PrintPreviewCanvas_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~FooterCanvasPtr_t()
        {
            Dispose( false );
        }

        public unsafe PrintPreviewCanvas_t* op_MemberSelection()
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

        private unsafe PrintPreviewCanvas_t* mPtr;
    }
}
