using System.ComponentModel;

namespace bc {
    internal partial class DataTypeFilterControl_t {
        /// <summary>
        /// The resources the filter buttons take their texts and tooltips from.
        /// </summary>
        static ComponentResourceManager sResources;

        /// <summary>
        /// The name of a kind of data as the tooltip of its filter button gives it ("KML overlay"
        /// for eKovl); eAll and eAnyPoi are named as the button that shows all types.
        /// </summary>
        public static string FilterTypeName ( FolderDataListCache_t.FilterType_t aFilter ) {
            string button;
            switch ( aFilter ) {
                case FolderDataListCache_t.FilterType_t.eWaypoint: button = "mWaypoint"; break;
                case FolderDataListCache_t.FilterType_t.eRoute: button = "mAutoRoute"; break;
                case FolderDataListCache_t.FilterType_t.eTrack: button = "mTrack"; break;
                case FolderDataListCache_t.FilterType_t.eGeoCache: button = "mGeoCache"; break;
                case FolderDataListCache_t.FilterType_t.eGeotaggedPhoto: button = "mGeoTagPhoto"; break;
                case FolderDataListCache_t.FilterType_t.eKovl: button = "mKML"; break;
                case FolderDataListCache_t.FilterType_t.eJovl: button = "mBirdsEye"; break;
                default: button = "mAllType"; break;
            }
            if ( sResources == null ) {
                sResources = new ComponentResourceManager ( typeof ( DataTypeFilterControl_t ) );
            }
            return sResources.GetString ( button + ".ToolTipText" );
        }
    }
}
