using System;

namespace bc
{
    /// <summary>
    /// Holds the native named-trail finder that the find-trail controller queries.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class NamedTrailFinderPtr_t : IDisposable
    {
        public unsafe NamedTrailFinderPtr_t()
        {
            mPtr = null;
        }

        public unsafe NamedTrailFinderPtr_t( NamedTrailFinderClient_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~NamedTrailFinderPtr_t()
        {
            Dispose( false );
        }

        public unsafe NamedTrailFinderClient_t* op_MemberSelection()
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

        private unsafe NamedTrailFinderClient_t* mPtr;
    }
}
