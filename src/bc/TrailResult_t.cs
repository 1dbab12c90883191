using System.Runtime.InteropServices;
using Native;

namespace bc
{
    /// <summary>
    /// A named trail found by a search. It holds the native trail result it was made from; a drag
    /// of find results that starts with a trail is handled as a route request rather than a copy
    /// of data.
    /// </summary>
    internal class TrailResult_t : FindResult_t
    {
        public unsafe TrailResult_t( fnd.TrailResult_t* aTrailResult )
        {
            mTrailResult = aTrailResult;
        }

        /// <summary>
        /// The native trail result; valid until the result is disposed.
        /// </summary>
        public unsafe fnd.TrailResult_t* Trail
        {
            get { return mTrailResult; }
        }

        protected override unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool dummy )
        {
            try
            {
                if ( mTrailResult != null )
                {
                    Module1.@delete( mTrailResult );
                    mTrailResult = null;
                }
            }
            finally
            {
                base.Dispose( dummy );
            }
        }

        private unsafe fnd.TrailResult_t* mTrailResult;
    }
}
