// Stands in for the native user database's geotagged photo waypoints, beside the waypoints of
// stubs/gdb/Module1.L.UserData.cs: a photo waypoint is a stored waypoint named after its photo
// file, with the file's path kept beside it, and the tag of such a waypoint is a geotagged photo.
// It also finds the position of the stored tracks at a time (between the two points whose times
// are on either side of it, in proportion to the time), and moves a stored waypoint to a position.
// Each change tells the program (WaypointInsert, WaypointUpdate).

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    // The photo file of each photo waypoint, by the address of its stored id.
    static readonly Dictionary<long, string> sStoredWaypointPhotos = new Dictionary<long, string>();

    /// <summary>
    /// The path of the photo file of a stored photo waypoint; null for a waypoint that is no photo.
    /// </summary>
    internal static string GetWaypointPhotoPath(gdb.WaypointId_t* aId)
    {
        gdb.WaypointId_t* lId = StoredWaypointId(aId);
        string lPath;
        return lId != null && sStoredWaypointPhotos.TryGetValue((long)lId, out lPath) ? lPath : null;
    }

    /// <summary>
    /// Stores a new photo waypoint of the file at the position in the list, named after the file,
    /// and tells the program (WaypointInsert); its id.
    /// </summary>
    internal static gdb.WaypointId_t* StorePhotoWaypoint(bc.ListTag_t aList, geo.Position_t* aPosition, string aPhotoPath)
    {
        gdb.WaypointId_t* lId = StoreWaypointRecord(aPosition);
        gdb.Waypoint_t* lWaypoint = FindWaypoint(lId);
        AssignManagedString(GetWaypointNameField(lWaypoint), System.IO.Path.GetFileNameWithoutExtension(aPhotoPath));
        sStoredWaypointPhotos[(long)lId] = aPhotoPath;
        AddItemToList(aList.ListId, bc.WaypointTag_t.Waypoint(lId));
        OnWaypointInsert2(StoreSelectionImpl(), lId, lWaypoint);
        return lId;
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
        if (aPhotoPath == null)
        {
            sStoredWaypointPhotos.Remove((long)lId);
        }
        else
        {
            sStoredWaypointPhotos[(long)lId] = aPhotoPath;
        }
        OnWaypointUpdate2(StoreSelectionImpl(), lId, FindWaypoint(lId));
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
