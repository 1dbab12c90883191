using System;

namespace bc
{
    internal partial class FolderDataListCache_t
    {
        /// <summary>
        /// Which kind of user data the list shows; eAll shows every kind and eAnyPoi every kind of
        /// point (waypoints, geocaches and geotagged photos). The user setting keeps the member
        /// name, so names must not change.
        /// </summary>
        public enum FilterType_t
        {
            eAll = 0,
            eWaypoint = 1,
            eRoute = 2,
            eTrack = 3,
            eGeoCache = 4,
            eGeotaggedPhoto = 5,
            eKovl = 6,
            eJovl = 7,
            eAnyPoi = 8
        }

        /// <summary>
        /// The kind of item a key stands for.
        /// </summary>
        public enum KeyType_t
        {
            eWaypoint = 0,
            eRoute = 1,
            eTrack = 2,
            eGeoCache = 3,
            eGeotaggedPhoto = 4,
            eKovl = 5,
            eJovl = 6
        }

        /// <summary>
        /// Sort key of one list row: the item's database key, its kind and the name the list shows.
        /// Keys sort by display name, without regard to case, then by kind, then by key address,
        /// so two items of the same name keep separate rows.
        /// </summary>
        public unsafe class KeyTag_t : IComparable<KeyTag_t>
        {
            protected KeyTag_t( gdb.Key_t* aKey, KeyType_t aType )
            {
                mKey = aKey;
                mType = aType;
                mDisplayName = string.Empty;
            }

            public gdb.Key_t* Key
            {
                get { return mKey; }
            }

            public KeyType_t Type
            {
                get { return mType; }
            }

            public string DisplayName
            {
                get { return mDisplayName; }
                set { mDisplayName = value ?? string.Empty; }
            }

            /// <summary>
            /// The tag of the item the key stands for (a waypoint's for waypoints, geocaches and
            /// geotagged photos), the one tag each kind keeps per item.
            /// </summary>
            public object Tag
            {
                get
                {
                    switch ( mType )
                    {
                        case KeyType_t.eRoute:
                            return RouteTag_t.Route( (gdb.RouteId_t*)mKey );
                        case KeyType_t.eTrack:
                            return TrackTag_t.Track( (gdb.TrackId_t*)mKey );
                        case KeyType_t.eKovl:
                            return KmlOverlayTag_t.Overlay( (Database.KmlOverlayDataId_t*)mKey );
                        case KeyType_t.eJovl:
                            return JnxOverlayTag_t.Overlay( (gdb.JnxOverlayDataId_t*)mKey );
                        default:
                            return WaypointTag_t.Waypoint( (Database.WaypointId_t*)mKey );
                    }
                }
            }

            public int CompareTo( KeyTag_t aOther )
            {
                if ( aOther == null )
                {
                    return 1;
                }
                int lResult = string.Compare( mDisplayName, aOther.mDisplayName, StringComparison.CurrentCultureIgnoreCase );
                if ( lResult == 0 )
                {
                    lResult = mType.CompareTo( aOther.mType );
                }
                if ( lResult == 0 )
                {
                    lResult = ( (ulong)mKey ).CompareTo( (ulong)aOther.mKey );
                }
                return lResult;
            }

            private readonly gdb.Key_t* mKey;
            private readonly KeyType_t mType;
            private string mDisplayName;
        }
    }
}
