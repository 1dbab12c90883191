/*
 * A track on a map that owns a native track handle and a character-vector id, and releases both on
 * Dispose. ToString returns mName.
 */
namespace ch
{
    using System;
    using Native;

    /// <summary>
    /// Represents a track loaded onto a map.  Contains references to the 
    /// C++ objects and functions that provide the functionality for the track.
    /// </summary>
    internal class Track_t : bc.FeatureJoinIntf_t.FeatureIntf_t, IDisposable
    {
        #region Fields

        public readonly VectorChar_t mTrackId;
        public readonly TrackHandle mTrack;
        public string mName;
        #endregion
        #region Public Methods


        public override string ToString()
        {
            string ToReturn = mName;

            return ToReturn;
        }

        public void ReleaseState()
        {
        }

        /// <summary>
        /// Order is ReleaseState, then mTrack, then mTrackId. The nested finally blocks make each
        /// later release run even if an earlier one throws. With mrt false nothing is released.
        /// </summary>
        protected virtual void Dispose(bool mrt)
        {
            if (mrt)
            {
                try
                {
                    ReleaseState();
                }
                finally
                {
                    try
                    {
                        this.mTrack.Dispose();
                    }
                    finally
                    {
                        this.mTrackId.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Explicit disposal has already released everything, so finalization is skipped.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
