namespace bc
{
    /// <summary>
    /// The overview map: a small display of the same products as the main map, following the
    /// main map's scale (its reference scale).
    /// </summary>
    internal unsafe partial class MiniMap_t
    {
        public MiniMap_t()
        {
            mObserver = new Native.MiniMapObserverHandle();
            InitializeComponent();
        }

        /// <summary>
        /// Creates the overview display of the product selection, north up, with the maps of the
        /// shared map factory and cache; aReferenceScale is the main map's scale that it follows.
        /// </summary>
        public void CreateDisplay(tdb.ProductSelection_t* aProductSelection, map.GeoScaleIntf_t* aReferenceScale)
        {
            mReferenceScale = aReferenceScale;
            MapDisplayCollection_t lCollection = Module1.GetMapDisplayCollection();
            CreateDisplay(aProductSelection, lCollection.MapFactory(), lCollection.MapCache(), map.Orientation_t.NORTH_UP);
        }
    }
}
