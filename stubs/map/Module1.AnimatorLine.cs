// Stands in for the native engine's playable line: the selected track or route as a line that the
// animator (bc.Animator_t) plays along, with its length and, at a distance along it, the position,
// the heading (degrees), the speed there (m/s) and the time since the line's start. The line is
// made of the points of the one selected track or route that the database stand-in stores (a
// route's points are its waypoints' positions): plain arithmetic along its great-circle legs, the
// position interpolated within a leg. The speed comes from the points' times where both ends of a
// leg hold one, else from the route plan's default cruising speed; the time since the start is
// the points' time, else the distance at that speed. A native block stands for the line (the
// animator owns and deletes it); the stand-in keeps its points by the block's address.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The points of a playable line: positions (semicircles), distance from the start (m), and
    /// the seconds since the start where the point holds a time.
    /// </summary>
    sealed class AnimatorLine_t
    {
        public readonly List<long> mPositions = new List<long>();
        public readonly List<double> mDistances = new List<double>();
        public readonly List<double?> mSeconds = new List<double?>();
    }

    static readonly Dictionary<long, AnimatorLine_t> sAnimatorLines = new Dictionary<long, AnimatorLine_t>();

    static void AddAnimatorPoint(AnimatorLine_t aLine, geo.Position_t* aPosition, DateTime? aTime, DateTime? aStart)
    {
        long lPacked = (long)(uint)*(int*)aPosition | ((long)*((int*)aPosition + 1) << 32);
        double lDistance = 0.0;
        if (aLine.mPositions.Count > 0)
        {
            long lPrevious = aLine.mPositions[aLine.mPositions.Count - 1];
            int* lFrom = stackalloc int[2];
            lFrom[0] = (int)lPrevious;
            lFrom[1] = (int)(lPrevious >> 32);
            lDistance = aLine.mDistances[aLine.mDistances.Count - 1] + PositionDistanceMeters((geo.Position_t*)lFrom, aPosition);
        }
        aLine.mPositions.Add(lPacked);
        aLine.mDistances.Add(lDistance);
        aLine.mSeconds.Add(aTime.HasValue && aStart.HasValue ? (aTime.Value - aStart.Value).TotalSeconds : (double?)null);
    }

    /// <summary>
    /// The selected track or route as a line (the caller owns it); null when the selection is not
    /// one stored track or route, or it has no point.
    /// </summary>
    internal static gdb.LineIntf_t* CreateAnimatorLine()
    {
        bc.SelectionImpl_t* lSelection = StoreSelectionImpl();
        if (GetSelection().size() != 1)
        {
            return null;
        }
        AnimatorLine_t lLine = new AnimatorLine_t();
        List<long> lTracks = SelectedIds(lSelection, SelectedTracks);
        List<long> lRoutes = SelectedIds(lSelection, SelectedRoutes);
        gdb.Track_t* lTrack = lTracks.Count == 1 ? FindTrack((gdb.TrackId_t*)lTracks[0]) : null;
        if (lTrack != null)
        {
            DateTime? lStart = GetTrackPointUtcTime(GetTrackPoint(lTrack, 0));
            for (uint i = 0; i < GetTrackFlags(lTrack); i++)
            {
                gdb.Trackpoint_t* lPoint = GetTrackPoint(lTrack, i);
                AddAnimatorPoint(lLine, TrackpointPosition(lPoint), GetTrackPointUtcTime(lPoint), lStart);
            }
        }
        else if (lRoutes.Count == 1)
        {
            foreach (long lWaypointId in GetStoredRoutePoints((gdb.RouteId_t*)lRoutes[0]))
            {
                gdb.Waypoint_t* lWaypoint = FindWaypoint((gdb.WaypointId_t*)lWaypointId);
                if (lWaypoint != null)
                {
                    AddAnimatorPoint(lLine, GetWaypointPosition2(lWaypoint), null, null);
                }
            }
        }
        if (lLine.mPositions.Count == 0)
        {
            return null;
        }
        gdb.LineIntf_t* lBlock = (gdb.LineIntf_t*)NewZeroedBlock(4u);
        sAnimatorLines[(long)lBlock] = lLine;
        return lBlock;
    }

    /// <summary>
    /// The length of the line, in metres.
    /// </summary>
    internal static double GetLineLength(gdb.LineIntf_t* aLine)
    {
        AnimatorLine_t lLine;
        if (aLine == null || !sAnimatorLines.TryGetValue((long)aLine, out lLine))
        {
            return 0.0;
        }
        return lLine.mDistances[lLine.mDistances.Count - 1];
    }

    /// <summary>
    /// The point aDistance metres along the line, with the heading and the speed of its leg and
    /// the time since the start; false when the line has no points.
    /// </summary>
    internal static bool GetLinePoint(gdb.LineIntf_t* aLine, double aDistance, geo.Position_t* aPosition, double* aBearing, double* aSpeed, double* aElapsedSeconds)
    {
        *aBearing = 0.0;
        *aSpeed = 0.0;
        *aElapsedSeconds = 0.0;
        AnimatorLine_t lLine;
        if (aLine == null || !sAnimatorLines.TryGetValue((long)aLine, out lLine) || lLine.mPositions.Count == 0)
        {
            return false;
        }
        int lLast = lLine.mPositions.Count - 1;
        // the leg aDistance falls on: from point i to point i + 1
        int i = 0;
        while (i < lLast - 1 && lLine.mDistances[i + 1] <= aDistance)
        {
            i++;
        }
        int j = Math.Min(i + 1, lLast);
        double lLegLength = lLine.mDistances[j] - lLine.mDistances[i];
        double lFraction = lLegLength > 0.0 ? Math.Max(0.0, Math.Min(1.0, (aDistance - lLine.mDistances[i]) / lLegLength)) : 0.0;
        int lLat1 = (int)lLine.mPositions[i], lLon1 = (int)(lLine.mPositions[i] >> 32);
        int lLat2 = (int)lLine.mPositions[j], lLon2 = (int)(lLine.mPositions[j] >> 32);
        *(int*)aPosition = (int)Math.Round(lLat1 + (double)(lLat2 - lLat1) * lFraction);
        *((int*)aPosition + 1) = (int)Math.Round(lLon1 + (double)(lLon2 - lLon1) * lFraction);
        const double lRadiansPerSemicircle = Math.PI / 2147483648.0;
        double lPhi1 = lLat1 * lRadiansPerSemicircle, lPhi2 = lLat2 * lRadiansPerSemicircle, lDelta = (lLon2 - lLon1) * lRadiansPerSemicircle;
        if (j != i)
        {
            double lCourse = Math.Atan2(Math.Sin(lDelta) * Math.Cos(lPhi2), Math.Cos(lPhi1) * Math.Sin(lPhi2) - Math.Sin(lPhi1) * Math.Cos(lPhi2) * Math.Cos(lDelta)) * 180.0 / Math.PI;
            *aBearing = (lCourse + 360.0) % 360.0;
        }
        double? lStart = lLine.mSeconds[i], lEnd = lLine.mSeconds[j];
        if (lStart.HasValue && lEnd.HasValue && lEnd.Value > lStart.Value && lLegLength > 0.0)
        {
            *aSpeed = lLegLength / (lEnd.Value - lStart.Value);
            *aElapsedSeconds = lStart.Value + (lEnd.Value - lStart.Value) * lFraction;
        }
        else
        {
            *aSpeed = GetBoatDefaultCruisingSpeed();
            *aElapsedSeconds = aDistance / *aSpeed;
        }
        return true;
    }
}
