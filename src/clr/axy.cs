using System;

namespace clr
{
    /// <summary>
    /// Holds a native string: an unlock code or an adventure folder path.
    /// The handle owns the object: disposing or finalizing it frees the memory through
    /// Module1.@delete.
    /// </summary>
    internal class axy : IDisposable
    {
        public unsafe axy()
        {
            mPtr = null;
        }

        public unsafe axy( std.gb* aPtr )
        {
            mPtr = aPtr;
        }

        ~axy()
        {
            Dispose( false );
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public static unsafe std.gb* op_PointerDereference( axy aHandle )
        {
            return aHandle.mPtr;
        }

        private unsafe void Free()
        {
            if ( mPtr != null )
            {
                // The held std::wstring's destructor frees its buffer first.
                Module1.TidyNativeString( (NativeStd.NativeString*)mPtr );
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

        private unsafe std.gb* mPtr;
    }
}
