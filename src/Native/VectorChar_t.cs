using System;

namespace Native
{
    /// <summary>
    /// Holds a native character vector: the id of a track listed in a join.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class VectorChar_t : IDisposable
    {
        public unsafe VectorChar_t()
        {
            mPtr = null;
        }

        public unsafe VectorChar_t( NativeStd.VectorBase* aPtr )
        {
            mPtr = aPtr;
        }

        ~VectorChar_t()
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

        private unsafe NativeStd.VectorBase* mPtr;
    }
}
