/*
 * Enums classifying an edit action on a map feature and the kind of feature it targets.
 */
using gcom;
using gpd;
using System.Xml.Serialization;

namespace DataTypes.Common
{
    internal enum ActionType_t
    {
        eCreate = 0,
        eInsert = 1,
        eMovePoint = 2,
        eErase = 3,
        eDivide = 4,
        eUnknown = 5
    }

    internal enum FeatureType_t
    {
        eFilteredRoute = 2,
        eMapArea = 7,
        eMapLine = 6,
        eMapPoint = 5,
        eMarineRoute = 3,
        eRoute = 1,
        eTrack = 4,
        /// <summary>
        /// Waypoint is zero, so an unset FeatureType_t reads as a waypoint.
        /// </summary>
        eWaypoint = 0
    }
}
