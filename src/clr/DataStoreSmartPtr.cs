using System;

namespace clr
{
    /// <summary>
    /// Holds a native data store of an adventure transfer (the user data sent or received).
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class DataStoreSmartPtr : IDisposable
    {
        public unsafe DataStoreSmartPtr()
        {
            mPtr = null;
        }

        public unsafe DataStoreSmartPtr( bc.DataStore_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~DataStoreSmartPtr()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe bc.DataStore_t* op_PointerDereference( DataStoreSmartPtr aHandle )
        {
            return aHandle.mPtr;
        }

        public unsafe bc.DataStore_t* op_MemberSelection()
        {
            return mPtr;
        }

        /// <summary>
        /// True when the handle holds nothing.
        /// </summary>
        public unsafe bool op_LogicalNot()
        {
            return mPtr == null;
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

        private unsafe bc.DataStore_t* mPtr;
    }
}
