// Stands in for the native user database's links of stored waypoints to photo files, beside the
// photo waypoints of stubs/gdb/Module1.PhotoWaypointStore.cs: the photo file of a waypoint is the
// one kept in its details (stubs/gdb/Module1.GpxFiles.cs), and a waypoint linked to a file becomes
// a photo waypoint. It also finds the position of the stored tracks at a time (between the two points whose times
// are on either side of it, in proportion to the time), and moves a stored waypoint to a position.
// Each change tells the program (WaypointUpdate).

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The path of the photo file of a stored photo waypoint (kept in its details,
    /// stubs/gdb/Module1.GpxFiles.cs); null for a waypoint that is no photo.
    /// </summary>
    internal static string GetWaypointPhotoPath(gdb.WaypointId_t* aId)
    {
        gdb.Waypoint_t* lWaypoint = FindWaypoint(aId);
        WaypointDetails_t lDetails = lWaypoint == null ? null : GetWaypointDetails(lWaypoint);
        return lDetails == null ? null : lDetails.mPhotoPath;
    }

    /// <summary>
    /// Links a stored waypoint to a photo file (it becomes a photo waypoint) and tells the program.
    /// </summary>
    internal static void SetWaypointPhotoPath(gdb.WaypointId_t* aId, string aPhotoPath)
    {
        gdb.WaypointId_t* lId = StoredWaypointId(aId);
        if (lId == null)
        {
            return;
        }
        gdb.Waypoint_t* lWaypoint = FindWaypoint(lId);
        WaypointDetails_t lDetails = GetWaypointDetails(lWaypoint);
        if (lDetails == null)
        {
            lDetails = new WaypointDetails_t();
            sWaypointDetails[(long)lWaypoint] = lDetails;
        }
        lDetails.mPhotoPath = aPhotoPath;
        OnWaypointUpdate2(StoreSelectionImpl(), lId, lWaypoint);
    }

    /// <summary>
    /// Moves a stored waypoint to the position and tells the program (WaypointUpdate).
    /// </summary>
    internal static void MoveStoredWaypoint(gdb.WaypointId_t* aId, geo.Position_t aPosition)
    {
        gdb.WaypointId_t* lId = StoredWaypointId(aId);
        if (lId == null)
        {
            return;
        }
        *GetWaypointPosition2(FindWaypoint(lId)) = aPosition;
        OnWaypointUpdate2(StoreSelectionImpl(), lId, FindWaypoint(lId));
    }

    /// <summary>
    /// The position of the first of the stored tracks that was at aTime (UTC): between its two
    /// points of known time on either side of it, in proportion; false when no track was there
    /// then.
    /// </summary>
    internal static bool StoredTrackPositionAt(List<long> aTrackIds, DateTime aTime, out geo.Position_t aPosition)
    {
        aPosition = default(geo.Position_t);
        double lSeconds = (aTime.ToUniversalTime() - TrackpointTimeBase).TotalSeconds;
        foreach (long lId in aTrackIds)
        {
            StoredTrack_t lStored = FindStoredTrack((gdb.TrackId_t*)lId);
            uint lCount = lStored == null ? 0 : StoredTrackCount(lStored);
            byte* lBefore = null;
            for (uint i = 0; i < lCount; i++)
            {
                byte* lPoint = (byte*)lStored.mPoints + i * sizeof(gdb.Trackpoint_t);
                if (lPoint[TrackpointTimeKnownOffset] == 0)
                {
                    continue;
                }
                double lTime = *(uint*)(lPoint + TrackpointTimeOffset);
                if (lTime == lSeconds || (lBefore != null && lTime > lSeconds))
                {
                    double lStart = *(uint*)(lBefore == null ? lPoint + TrackpointTimeOffset : lBefore + TrackpointTimeOffset);
                    double lPart = lTime == lStart ? 1.0 : (lSeconds - lStart) / (lTime - lStart);
                    byte* lFrom = lBefore == null ? lPoint : lBefore;
                    geo.Position_t lPosition;
                    *(int*)&lPosition = (int)Math.Round(*(int*)lFrom + lPart * ((double)*(int*)lPoint - *(int*)lFrom));
                    *((int*)&lPosition + 1) = (int)Math.Round(*((int*)lFrom + 1) + lPart * ((double)*((int*)lPoint + 1) - *((int*)lFrom + 1)));
                    aPosition = lPosition;
                    return true;
                }
                if (lTime > lSeconds)
                {
                    break;
                }
                lBefore = lPoint;
            }
        }
        return false;
    }
}
