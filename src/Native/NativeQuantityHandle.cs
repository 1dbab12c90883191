using System;

namespace Native
{
    /// <summary>
    /// Holds a native optional quantity of a route stop (fuel, speed or distance), read
    /// through the optional-value slot it starts with.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class NativeQuantityHandle : IDisposable
    {
        public unsafe NativeQuantityHandle()
        {
            mPtr = null;
        }

        public unsafe NativeQuantityHandle( Globals.NativeSlotBase* aPtr )
        {
            mPtr = aPtr;
        }

        ~NativeQuantityHandle()
        {
            Dispose( false );
        }

        public unsafe Globals.NativeSlotBase* op_MemberSelection()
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

        private unsafe Globals.NativeSlotBase* mPtr;
    }
}
