using System;

namespace clr
{
    /// <summary>
    /// Holds the native adventure list information of an adventure transfer.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class ddn : IDisposable
    {
        public unsafe ddn()
        {
            mPtr = null;
        }

        public unsafe ddn( gdx.AdventureListInfo_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~ddn()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe gdx.AdventureListInfo_t* op_PointerDereference( ddn aHandle )
        {
            return aHandle.mPtr;
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public unsafe gdx.AdventureListInfo_t* Get()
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

        private unsafe gdx.AdventureListInfo_t* mPtr;
    }
}
