using System;

namespace bc
{
    internal class TideTag_t : TideCurrentTag_t
    {
        /// <summary>
        /// A tag for the tide station aStation, which it takes over; no statistics until
        /// StatsUpdate.
        /// </summary>
        public unsafe TideTag_t(mpl.TideCurrentStationIntf_t* aStation)
            : base(aStation)
        {
            mTideStats = new Native.NativeWrapper();
        }

        /// <summary>
        /// The start of the station's day that holds aTime.
        /// </summary>
        public override unsafe Globals.Time_t* this[Globals.Time_t* aTime]
        {
            get { return Module1.GetTideStartDate(Station, UserUtcOffset, aTime); }
        }

        protected override unsafe void UpdateStats(Globals.Time_t* aStartTime, int aNumDays, int aSamplesPerHour)
        {
            mTideStats.Reset(Module1.CalculateTideStats(Station, UserUtcOffset, aStartTime, aNumDays, aSamplesPerHour));
        }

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
