using System;

namespace bc
{
    internal class ProductDataCacheFactory_t
    {
        /// <summary>
        /// Static event; handlers stay referenced for the life of the process unless removed.
        /// </summary>
        public static event EventHandler NeedToConfigureAllowedFindTypes;

        /// <summary>
        /// The searchable features of a map product: read from the product's cache file when one
        /// of this version exists, else gathered from the product's data (on aWorker's thread) and
        /// marked as recreated. Null when aWorker was asked to cancel meanwhile.
        /// </summary>
        public static ProductDataCache_t CreateProductDataCache(uint aProductId, System.ComponentModel.BackgroundWorker aWorker)
        {
            ProductDataCache_t lCache = ProductDataCache_t.Load(aProductId);
            if (lCache != null)
            {
                return lCache;
            }
            if (aWorker != null && aWorker.CancellationPending)
            {
                return null;
            }
            System.Collections.Generic.List<uint> lPointFeatures = new System.Collections.Generic.List<uint>();
            System.Collections.Generic.List<uint> lAreaFeatures = new System.Collections.Generic.List<uint>();
            Module1.CollectProductFindFeatures(aProductId, lPointFeatures, lAreaFeatures);
            if (aWorker != null && aWorker.CancellationPending)
            {
                return null;
            }
            lCache = new ProductDataCache_t(aProductId, lPointFeatures, lAreaFeatures);
            lCache.WasRecreated = true;
            return lCache;
        }
    }
}
