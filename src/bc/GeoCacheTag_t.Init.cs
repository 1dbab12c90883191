using System.Collections.Generic;

namespace bc
{
    /// <summary>
    /// Making a geocache tag: WaypointTag_t.GeoCache creates it through the non-public
    /// constructor and binds it to the waypoint's id with Init.
    /// </summary>
    internal partial class GeoCacheTag_t
    {
        private unsafe GeoCacheTag_t()
        {
            mWaypointKey = new Native.NativeWaypointIdHandle((gdb.WaypointId_t*)null);
            mArchived = string.Empty;
            mAvailable = string.Empty;
            mContainer = string.Empty;
            mCountry = string.Empty;
            mEncodedHints = string.Empty;
            mId = string.Empty;
            mLocation = string.Empty;
            mName = string.Empty;
            mPlacedBy = string.Empty;
            mPlacedOn = string.Empty;
            mState = string.Empty;
            mType = string.Empty;
            mFoundStatus = string.Empty;
            mLongDescs = new List<Description_t>();
            mShortDescs = new List<Description_t>();
            mTags = new List<string>();
            mLogs = new List<Log_t>();
        }

        /// <summary>
        /// Binds the tag to the waypoint: it keeps its own copy of the id (names included, as
        /// Module1.StoreWaypointId copies it). The cache data comes with the stored waypoint: the
        /// geocache element of the GPX file it was imported from, the placed date its time and the
        /// found state its symbol (Module1.GetWaypointDetails).
        /// </summary>
        public unsafe void Init(gdb.WaypointId_t* aWaypointId)
        {
            if (aWaypointId == null)
            {
                mWaypointKey.Reset();
                return;
            }
            uint lSlot = 0;
            Module1.StoreWaypointId((NativeStd.WaypointIdRef*)&lSlot, aWaypointId);
            mWaypointKey.Reset((gdb.WaypointId_t*)lSlot);
            gdb.Waypoint_t* lWaypoint = Module1.FindWaypoint(aWaypointId);
            Module1.WaypointDetails_t lDetails = lWaypoint == null ? null : Module1.GetWaypointDetails(lWaypoint);
            if (lDetails != null && lDetails.mGeoCache != null)
            {
                ReadGpxCache(lDetails.mGeoCache, lDetails.mTime, lDetails.mSymbolName);
            }
        }
    }
}
