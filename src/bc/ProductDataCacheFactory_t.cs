using System;

namespace bc
{
    internal class ProductDataCacheFactory_t
    {
        /// <summary>
        /// Static event; handlers stay referenced for the life of the process unless removed.
        /// </summary>
        public static event EventHandler NeedToConfigureAllowedFindTypes;
    }
}
