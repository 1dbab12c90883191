using System;

namespace clr
{
    /// <summary>
    /// Holds the native transfer algorithm of an adventure transfer.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class ddm : IDisposable
    {
        public unsafe ddm()
        {
            mPtr = null;
        }

        public unsafe ddm( bc.GpsDataTransfer_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~ddm()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe bc.GpsDataTransfer_t* op_PointerDereference( ddm aHandle )
        {
            return aHandle.mPtr;
        }

        public unsafe bc.GpsDataTransfer_t* op_MemberSelection()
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

        private unsafe bc.GpsDataTransfer_t* mPtr;
    }
}
