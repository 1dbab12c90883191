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
        /// The layout of the cache file; a file of another version is built again.
        /// </summary>
        public const int cCurrentVersion = 1;

        /// <summary>
        /// A cache of the searchable features of a product, made from the product's data.
        /// </summary>
        public ProductDataCache_t(uint aProductId, System.Collections.Generic.List<uint> aPointFeatures, System.Collections.Generic.List<uint> aAreaFeatures)
        {
            mProductId = aProductId;
            mVersion = cCurrentVersion;
            mSupportedPointFeatures = aPointFeatures;
            mSupportedAreaFeatures = aAreaFeatures;
            mSuccessfulCreation = true;
        }

        /// <summary>
        /// Reads the cache of the product from its file; null when there is no file, it cannot be
        /// read, or it is of another version or product.
        /// </summary>
        public static ProductDataCache_t Load(uint aProductId)
        {
            string lFilename = Filename(aProductId);
            if (!System.IO.File.Exists(lFilename))
            {
                return null;
            }
            try
            {
                using (System.IO.FileStream lStream = System.IO.File.OpenRead(lFilename))
                {
                    ProductDataCache_t lCache = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(lStream) as ProductDataCache_t;
                    if (lCache == null || lCache.mProductId != aProductId || lCache.mVersion != cCurrentVersion || !lCache.InternallyValid)
                    {
                        return null;
                    }
                    return lCache;
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the cache to the product's file, when it was made completely; a cache that could
        /// not be written is made again next time.
        /// </summary>
        public void Save()
        {
            if (!mSuccessfulCreation || !InternallyValid)
            {
                return;
            }
            try
            {
                System.IO.Directory.CreateDirectory(mCachePath);
                using (System.IO.FileStream lStream = System.IO.File.Create(Filename(mProductId)))
                {
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(lStream, this);
                }
            }
            catch (System.IO.IOException)
            {
            }
            catch (System.UnauthorizedAccessException)
            {
            }
        }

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
