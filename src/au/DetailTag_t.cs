/*
 * Holds one DetailLevel_t value, fixed at construction and exposed read-only through DetailLevel.
 */
namespace au
{
    using gcs;

    internal class DetailTag_t
    {
        private DetailLevel_t mDetailLevel;

        public DetailTag_t(DetailLevel_t aDetailLevel)
        {
            this.mDetailLevel = aDetailLevel;
        }

        public DetailLevel_t DetailLevel
        {
            get
            {
                return this.mDetailLevel;
            }
        }
    }
}
