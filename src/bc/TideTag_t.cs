using System;

namespace bc
{
    internal class TideTag_t : TideCurrentTag_t
    {
        /// <summary>
        /// Gets a pointer to the TideStats_t being used by this object.
        /// </summary>
        public unsafe cel.TideStats_t* TideStats
        {
            get
            {
                // The pointer is read through the wrapper on every access, so it is never cached
                // here and stays valid only while mTideStats is undisposed.
                cel.TideStats_t* stats = Native.NativeWrapper.op_PointerDereference(this.mTideStats);
                return stats;
            }
        }

        #region IDisposable Pattern Implementation
        /// <summary>
        /// Dispose pattern method that disposes out custom resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    try
                    {
                        // Base disposal runs first, and the nested finally still disposes
                        // mTideStats if it throws.
                        base.Dispose(true);
                    }
                    finally
                    {
                        ((IDisposable)mTideStats).Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion

        /// <summary>
        /// Owned by this object and disposed only on the disposing path, never from a finalizer.
        /// </summary>
        private readonly Native.NativeWrapper mTideStats;
    }
}
