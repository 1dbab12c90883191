using System;

namespace bc
{
    /// <summary>
    /// Serializable so the feature lists can be written to and read from the per-product cache
    /// file.
    /// </summary>
    [System.Serializable()]
    internal class ProductDataCache_t
    {
        private System.Collections.Generic.List<uint> mSupportedPointFeatures;
        private System.Collections.Generic.List<uint> mSupportedAreaFeatures;

        private bool mWasRecreated;
        private bool mSuccessfulCreation;

        private uint mProductId;
        private int mVersion;

        private static readonly string mCachePath = XmlUtility_t.cSettingsPath;

        /// <summary>
        /// One cache file per product id in the settings folder, e.g. id 1234 gives
        /// "mdcache1234.bin".
        /// </summary>
        public static string Filename(uint aProductId)
        {
            string result = System.IO.Path.Combine(mCachePath, string.Format("mdcache{0}.bin", aProductId));
            return result;
        }

        /// <summary>
        /// Guards against a deserialized cache with missing lists; both lists must be present for
        /// the cache to be used.
        /// </summary>
        public bool InternallyValid
        {
            get
            {
                bool returnValue = (mSupportedAreaFeatures != null) && (mSupportedPointFeatures != null);
                returnValue = returnValue && (mSupportedAreaFeatures.Count <= mSupportedAreaFeatures.Capacity);
                returnValue = returnValue && (mSupportedPointFeatures.Count <= mSupportedPointFeatures.Capacity);
                return returnValue;
            }
        }

        public System.Collections.Generic.List<uint> PointFeatures
        {
            get { return mSupportedPointFeatures; }
        }

        public System.Collections.Generic.List<uint> AreaFeatures
        {
            get { return mSupportedAreaFeatures; }
        }

        /// <summary>
        /// Set by callers to mark that the cache was rebuilt rather than loaded.
        /// </summary>
        public bool WasRecreated
        {
            get { return mWasRecreated; }
            set { mWasRecreated = value; }
        }

        public int Version
        {
            get { return mVersion; }
        }
    }
}
