using System.Collections.Generic;
using Native;

namespace bc
{
    /// <summary>
    /// The making of a printed line of a marine route: one via point, its waypoint's name,
    /// position and elevation, the leg to the next point and the distance run so far. The times,
    /// heading, ascent and descent of a leg come from the route calculation and stay empty
    /// until the route has been calculated with them.
    /// </summary>
    internal partial class RouteViaPointItem_t
    {
        public unsafe RouteViaPointItem_t(RouteWaypointTag_t aViaPoint, int aViaIndex, double aTotalDistance)
        {
            // The item keeps its own copy of the waypoint id, as the via point does.
            uint lIdCopy = 0;
            Module1.StoreWaypointId((NativeStd.WaypointIdRef*)&lIdCopy, aViaPoint.WaypointId);
            mWaypointId = new NativeWaypointIdHandle((gdb.WaypointId_t*)lIdCopy);

            WaypointTag_t lWaypoint = WaypointTag_t.Waypoint(aViaPoint.WaypointId);
            mName = lWaypoint.Name;
            mPosition = lWaypoint.Position;
            mPositionString = mPosition != null && mPosition.IsValid ? Module1.PositionText(mPosition) : string.Empty;
            mElevationString = Module1.FormatElevation(lWaypoint.Altitude);

            mLegLengthString = Module1.FormatDistance(aViaPoint.DistanceToNextWaypoint);
            mTotalDistance = aTotalDistance;
            mTotalDistanceString = Module1.FormatDistance(aTotalDistance);
            mLegTimeString = string.Empty;
            mTotalTimeString = string.Empty;
            mHeadingString = string.Empty;
            mAscentString = string.Empty;
            mDescentString = string.Empty;

            mTripDataStringPortionList = new List<TripDataStringPortion_t>();
            mTripDataIsSet = aViaPoint.TripDataIsSet;
            mIsShapingPoint = aViaPoint.IsShapingPoint;
            mImage = new ImageHolder();
            mViaIndex = aViaIndex;
        }
    }
}
