namespace bc
{
    /// <summary>
    /// A point-of-interest search for map features of one kind: the feature type and subtype of
    /// the map data (type 202 with subtype 0 stands for all points of interest).
    /// </summary>
    class MapFeatureFindFilter_t : FindFilter_t
    {
        public MapFeatureFindFilter_t( int aType, int aSubtype )
            : base( SearchType_t.ePoint )
        {
            mType = aType;
            mSubtype = aSubtype;
        }

        public int Type
        {
            get { return mType; }
        }

        public int Subtype
        {
            get { return mSubtype; }
        }

        private readonly int mType;
        private readonly int mSubtype;
    }
}
