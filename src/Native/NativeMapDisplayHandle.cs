using System;

namespace Native
{
    /// <summary>
    /// Owns the native display of a 2D map view. The display is a C++ object with its own
    /// destructor, so it is released through Module1.DestroyMapDisplay, not freed as raw memory.
    /// </summary>
    internal class NativeMapDisplayHandle : IDisposable
    {
        public unsafe NativeMapDisplayHandle()
        {
            mPtr = null;
        }

        ~NativeMapDisplayHandle()
        {
            Dispose( false );
        }

        public unsafe map.Display_t* Get()
        {
            return mPtr;
        }

        public unsafe map.Display_t* op_MemberSelection()
        {
            return mPtr;
        }

        public static unsafe map.Display_t* op_PointerDereference( NativeMapDisplayHandle aHandle )
        {
            return aHandle.mPtr;
        }

        /// <summary>
        /// Destroys the held display, if any, and leaves the handle empty.
        /// </summary>
        public unsafe void Reset()
        {
            Reset( null );
        }

        /// <summary>
        /// Destroys the held display, if any, and takes ownership of aPtr.
        /// </summary>
        public unsafe void Reset( map.Display_t* aPtr )
        {
            if ( mPtr != null && mPtr != aPtr )
            {
                Module1.DestroyMapDisplay( mPtr );
            }
            mPtr = aPtr;
        }

        protected virtual void Dispose( bool aDisposing )
        {
            Reset();
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        private unsafe map.Display_t* mPtr;
    }
}
