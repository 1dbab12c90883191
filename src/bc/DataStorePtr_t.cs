using System;

namespace bc
{
    /// <summary>
    /// Holds the native data store of an adventure.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class DataStorePtr_t : IDisposable
    {
        public unsafe DataStorePtr_t()
        {
            mPtr = null;
        }

        public unsafe DataStorePtr_t( DataStore_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~DataStorePtr_t()
        {
            Dispose( false );
        }

        public unsafe DataStore_t* Get()
        {
            return mPtr;
        }

        /// <summary>
        /// Frees the held object and leaves the handle empty.
        /// </summary>
        public unsafe void Reset()
        {
            Free();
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

        private unsafe DataStore_t* mPtr;
    }
}
