using System;

namespace Native
{
    /// <summary>
    /// Holds the native bounding box of a track, overlay or printed map.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class BoundingBoxHandle : IDisposable
    {
        public unsafe BoundingBoxHandle()
        {
            mPtr = null;
        }

        public unsafe BoundingBoxHandle( geo.Box_t* aPtr )
        {
            mPtr = aPtr;
        }

        ~BoundingBoxHandle()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe geo.Box_t* op_PointerDereference( BoundingBoxHandle aHandle )
        {
            return aHandle.mPtr;
        }

        /// <summary>
        /// Deletes the held box and leaves the handle empty.
        /// </summary>
        public void Reset()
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

        private unsafe geo.Box_t* mPtr;
    }
}
