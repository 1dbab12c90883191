// Stands in for the native user database's edits of a stored track's points (divide, erase,
// move, insert, draw, join) as the track points list and the track tools ask for them. The
// database stand-in's tracks (stubs/gdb/Module1.TrackStore.cs) are divided at a point (the
// second part a new track in the selected list), have the points between two positions erased and
// a point moved, each at the track's points nearest to the positions given. The statistics of the
// stored points (of the active track, or of any stored track by its id) are plain arithmetic over
// them (their count, the legs' lengths, times and speeds, the elevations), kept in the statistics
// block as one optional value per reading (a double with its has-value flag, 16 bytes a reading,
// in the order of bc.TrackStatsPanel_t.Stat_t); heart rate, cadence and pressures are kept by no
// stored point and stay without a value. The lines the tools show while editing, the insert beside
// a leg and the join are the engine's and are not here: those answer that nothing was found or
// done.

unsafe internal partial class Module1
{
    static StoredTrack_t ActiveStoredTrack()
    {
        gdb.TrackId_t* lId = GetActiveDataInstance().ActiveTrackId();
        return lId == null ? null : FindStoredTrack(lId);
    }

    /// <summary>
    /// The index of the stored track's point nearest to aPosition.
    /// </summary>
    static uint NearestStoredTrackPoint(StoredTrack_t aStored, geo.Position_t* aPosition)
    {
        uint lNearest = 0;
        double lBest = double.MaxValue;
        for (uint i = 0; i < StoredTrackCount(aStored); i++)
        {
            double lMeters = PositionDistanceMeters(TrackpointPosition(GetTrackPoint(aStored.mTrack, i)), aPosition);
            if (lMeters < lBest)
            {
                lBest = lMeters;
                lNearest = i;
            }
        }
        return lNearest;
    }

    /// <summary>
    /// Divides the active track into two tracks at the point of that index: the track keeps its
    /// points up to that one, a new track in the selected list takes that point and the rest.
    /// </summary>
    internal static void DivideActiveTrack(uint aPointIndex)
    {
        StoredTrack_t lStored = ActiveStoredTrack();
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        uint lCount = lStored == null ? 0 : StoredTrackCount(lStored);
        if (lStored == null || lList == null || !lList.CanCreateData || aPointIndex == 0 || aPointIndex + 1 >= lCount)
        {
            return;
        }
        string lName = ToManagedString((NativeStd.NativeString*)((byte*)lStored.mId + 4)) + " 2";
        StoreNewTrack(lList, lName, GetTrackPoint(lStored.mTrack, aPointIndex), lCount - aPointIndex);
        EraseStoredTrackPoints(lStored, aPointIndex + 1, lCount);
    }

    /// <summary>
    /// Divides the active track at its point nearest to aPosition.
    /// </summary>
    internal static void DivideActiveTrackAt(geo.Position_t* aPosition)
    {
        StoredTrack_t lStored = ActiveStoredTrack();
        if (lStored != null)
        {
            DivideActiveTrack(NearestStoredTrackPoint(lStored, aPosition));
        }
    }

    /// <summary>
    /// The line of the active track beside its point nearest to aSearchPosition, where a divide
    /// would cut it: none here, so the result is left empty as the caller made it.
    /// </summary>
    internal static Globals.DivisionLineResult* FindActiveTrackDivisionLine(Globals.DivisionLineResult* aResult, geo.Position_t* aSearchPosition) => aResult;

    /// <summary>
    /// Erases the points of the active track between its points nearest to the two positions.
    /// </summary>
    internal static void EraseActiveTrackSegment(geo.Position_t* aStartPosition, geo.Position_t* aStopPosition)
    {
        StoredTrack_t lStored = ActiveStoredTrack();
        if (lStored == null)
        {
            return;
        }
        uint lStart = NearestStoredTrackPoint(lStored, aStartPosition), lStop = NearestStoredTrackPoint(lStored, aStopPosition);
        EraseStoredTrackPoints(lStored, System.Math.Min(lStart, lStop), System.Math.Max(lStart, lStop) + 1);
    }

    /// <summary>
    /// The part of the active track an erase between the two positions would take: none here.
    /// </summary>
    internal static Globals.EraseSegmentResult* FindActiveTrackEraseSegment(Globals.EraseSegmentResult* aResult, geo.Position_t* aStartSearchPosition, geo.Position_t* aStopSearchPosition) => aResult;

    /// <summary>
    /// Moves the active track's point at aOldPosition to aNewPosition.
    /// </summary>
    internal static void MoveActiveTrackPoint(geo.Position_t* aOldPosition, geo.Position_t* aNewPosition)
    {
        StoredTrack_t lStored = ActiveStoredTrack();
        if (lStored == null || StoredTrackCount(lStored) == 0)
        {
            return;
        }
        *TrackpointPosition(GetTrackPoint(lStored.mTrack, NearestStoredTrackPoint(lStored, aOldPosition))) = *aNewPosition;
        NotifyTrackUpdate(lStored);
    }

    /// <summary>
    /// The legs of the active track beside its point at aPosition, which a move drags along: none
    /// here.
    /// </summary>
    internal static Globals.MoveLineResult* FindActiveTrackMoveLine(Globals.MoveLineResult* aResult, geo.Position_t* aPosition) => aResult;

    /// <summary>
    /// The index after which points drawn near aSearchPosition go into the active track, or -1
    /// when no leg of it is near: how near is the map's measure, which is not here, so -1.
    /// </summary>
    internal static int FindActiveTrackInsertIndex(geo.Position_t* aSearchPosition) => -1;

    /// <summary>
    /// Inserts the points of aPolyline into the active track after the point of aIndex; false
    /// when there is no stored active track or no such point.
    /// </summary>
    internal static bool InsertPolylineIntoActiveTrack(int aIndex, geo.Polyline_t* aPolyline)
    {
        StoredTrack_t lStored = ActiveStoredTrack();
        if (lStored == null || aPolyline == null || aIndex < 0 || aIndex >= StoredTrackCount(lStored) || GetPolylinePointCount(aPolyline) == 0)
        {
            return false;
        }
        uint lCount;
        gdb.Trackpoint_t* lNew = PolylineTrackpoints(aPolyline, out lCount);
        InsertStoredTrackPoints(lStored, (uint)aIndex + 1, lNew, lCount);
        @delete(lNew);
        return true;
    }

    /// <summary>
    /// Stores one track made of the given tracks' points, in their order, and makes it the active
    /// track: the join is not done here.
    /// </summary>
    internal static bool JoinTracksInOrder(System.Collections.Generic.List<bc.FeatureJoinIntf_t.FeatureIntf_t> aTracks) => false;

    /// <summary>
    /// Shows on the map the track the given tracks make when joined in their order (the links
    /// between their end points); the map draws no stored track here.
    /// </summary>
    internal static void PreviewJoinedTracks(System.Collections.Generic.List<bc.FeatureJoinIntf_t.FeatureIntf_t> aTracks)
    {
    }

    /// <summary>
    /// Highlights one track of a join on the map (null: none); the map draws no stored track here.
    /// </summary>
    internal static void HighlightJoinTrack(gdb.Track_t* aTrack)
    {
    }

    /// <summary>
    /// The slot of one reading in a statistics block: a double with its has-value flag.
    /// </summary>
    static Globals.DepthSource* TrackStatSlot(gdb.TrackSegment_t.Stats_t* aStats, bc.TrackStatsPanel_t.Stat_t aStat)
    {
        return (Globals.DepthSource*)((byte*)aStats + 16 * (int)aStat);
    }

    static void SetTrackStat(gdb.TrackSegment_t.Stats_t* aStats, bc.TrackStatsPanel_t.Stat_t aStat, double aValue)
    {
        SetDoubleValue(TrackStatSlot(aStats, aStat), &aValue);
    }

    /// <summary>
    /// Computes the statistics of the active track's points from aBegin up to, not including,
    /// aEnd (null, null: all of them) into aStats, with the enclosed area (of the points' ring, in
    /// square meters) and the total ascent and descent; false when there is no stored point. A leg that
    /// covers no distance in its time counts as stopped, the others as moving.
    /// </summary>
    internal static bool ComputeActiveTrackStats(gdb.Trackpoint_t* aBegin, gdb.Trackpoint_t* aEnd, gdb.TrackSegment_t.Stats_t* aStats, double* aArea, Globals.CoordinateSlot* aAscent, Globals.CoordinateSlot* aDescent)
        => ComputeTrackStats(ActiveStoredTrack(), aBegin, aEnd, aStats, aArea, aAscent, aDescent);

    /// <summary>
    /// Computes the statistics of all the points of the stored track of that id, with their
    /// area (and, where asked for, their ascent and descent), as ComputeActiveTrackStats does
    /// those of the active track.
    /// </summary>
    internal static bool ComputeTrackStats(gdb.TrackId_t* aId, gdb.TrackSegment_t.Stats_t* aStats, double* aArea, Globals.CoordinateSlot* aAscent = null, Globals.CoordinateSlot* aDescent = null)
    {
        Globals.CoordinateSlot lAscent, lDescent;
        return ComputeTrackStats(aId == null ? null : FindStoredTrack(aId), null, null, aStats, aArea, aAscent != null ? aAscent : &lAscent, aDescent != null ? aDescent : &lDescent);
    }

    static bool ComputeTrackStats(StoredTrack_t aStored, gdb.Trackpoint_t* aBegin, gdb.Trackpoint_t* aEnd, gdb.TrackSegment_t.Stats_t* aStats, double* aArea, Globals.CoordinateSlot* aAscent, Globals.CoordinateSlot* aDescent)
    {
        StoredTrack_t lStored = aStored;
        if (lStored == null)
        {
            return false;
        }
        uint lFirst = aBegin == null ? 0 : StoredTrackPointIndex(lStored, aBegin);
        uint lEnd = aEnd == null ? StoredTrackCount(lStored) : StoredTrackPointIndex(lStored, aEnd);
        if (lFirst >= lEnd)
        {
            return false;
        }
        ZeroBlock(aStats, (uint)sizeof(gdb.TrackSegment_t.Stats_t));
        const double lRadiansPerSemicircle = System.Math.PI / 2147483648.0;
        double lLength = 0.0, lMovingLength = 0.0, lMovingTime = 0.0, lStoppedTime = 0.0, lRing = 0.0;
        double lAscent = 0.0, lDescent = 0.0, lMinSpeed = double.MaxValue, lMaxSpeed = double.MinValue;
        double lMinElevation = double.MaxValue, lMaxElevation = double.MinValue;
        double? lFirstElevation = null, lLastElevation = null;
        System.DateTime? lFirstTime = null, lLastTime = null;
        for (uint i = lFirst; i < lEnd; i++)
        {
            gdb.Trackpoint_t* lPoint = GetTrackPoint(lStored.mTrack, i);
            gdb.Trackpoint_t* lNext = GetTrackPoint(lStored.mTrack, i + 1 < lEnd ? i + 1 : lFirst);
            // the ring's area: the sum over its edges of the longitude step times (2 + the sines of
            // both latitudes), times half the square of the earth's radius
            lRing += (*((int*)lNext + 1) - *((int*)lPoint + 1)) * lRadiansPerSemicircle
                * (2 + System.Math.Sin(*(int*)lPoint * lRadiansPerSemicircle) + System.Math.Sin(*(int*)lNext * lRadiansPerSemicircle));
            double? lElevation = GetTrackPointElevation(lPoint);
            if (lElevation.HasValue)
            {
                lMinElevation = System.Math.Min(lMinElevation, lElevation.Value);
                lMaxElevation = System.Math.Max(lMaxElevation, lElevation.Value);
                if (lLastElevation.HasValue)
                {
                    lAscent += System.Math.Max(0.0, lElevation.Value - lLastElevation.Value);
                    lDescent += System.Math.Max(0.0, lLastElevation.Value - lElevation.Value);
                }
                lFirstElevation = lFirstElevation ?? lElevation;
                lLastElevation = lElevation;
            }
            System.DateTime? lTime = GetTrackPointUtcTime(lPoint);
            lFirstTime = lFirstTime ?? lTime;
            lLastTime = lTime ?? lLastTime;
            if (i + 1 == lEnd)
            {
                break;
            }
            double lMeters = PositionDistanceMeters(TrackpointPosition(lPoint), TrackpointPosition(lNext));
            lLength += lMeters;
            System.DateTime? lNextTime = GetTrackPointUtcTime(lNext);
            double lSeconds = lTime.HasValue && lNextTime.HasValue ? (lNextTime.Value - lTime.Value).TotalSeconds : 0.0;
            if (lSeconds > 0)
            {
                lMinSpeed = System.Math.Min(lMinSpeed, lMeters / lSeconds);
                lMaxSpeed = System.Math.Max(lMaxSpeed, lMeters / lSeconds);
                if (lMeters > 0)
                {
                    lMovingLength += lMeters;
                    lMovingTime += lSeconds;
                }
                else
                {
                    lStoppedTime += lSeconds;
                }
            }
        }
        SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.ePoints, lEnd - lFirst);
        SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eLength, lLength);
        *aArea = lEnd - lFirst > 2 ? System.Math.Abs(lRing) * EarthRadiusMeters * EarthRadiusMeters / 2 : 0.0;
        if (lFirstTime.HasValue && lLastTime.Value > lFirstTime.Value)
        {
            double lElapsed = (lLastTime.Value - lFirstTime.Value).TotalSeconds;
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eElapsedTime, lElapsed);
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eMovingTime, lMovingTime);
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eStoppedTime, lStoppedTime);
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eAvgSpeed, lLength / lElapsed);
        }
        if (lMovingTime > 0)
        {
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eAvgMovingSpeed, lMovingLength / lMovingTime);
        }
        if (lMinSpeed <= lMaxSpeed)
        {
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eMinSpeed, lMinSpeed);
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eMaxSpeed, lMaxSpeed);
        }
        if (lFirstElevation.HasValue)
        {
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eMinElevation, lMinElevation);
            SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eMaxElevation, lMaxElevation);
            SetDoubleValue((Globals.DepthSource*)aAscent, &lAscent);
            SetDoubleValue((Globals.DepthSource*)aDescent, &lDescent);
            if (lLength > 0)
            {
                // the grade: the rise from the first elevation to the last over the length, in percent
                SetTrackStat(aStats, bc.TrackStatsPanel_t.Stat_t.eGrade, (lLastElevation.Value - lFirstElevation.Value) / lLength * 100.0);
            }
        }
        return true;
    }

    /// <summary>
    /// One reading of a statistics block that ComputeActiveTrackStats filled, as text in the
    /// current units ("" when the block holds no value for it): times as hours, minutes and
    /// seconds, the grade in percent.
    /// </summary>
    internal static string GetTrackStatText(gdb.TrackSegment_t.Stats_t* aStats, bc.TrackStatsPanel_t.Stat_t aStat)
    {
        double? lReading = GetTrackStatValue(aStats, aStat);
        if (!lReading.HasValue)
        {
            return string.Empty;
        }
        double lValue = lReading.Value;
        switch (aStat)
        {
            case bc.TrackStatsPanel_t.Stat_t.ePoints:
                return lValue.ToString("0", System.Globalization.CultureInfo.CurrentCulture);
            case bc.TrackStatsPanel_t.Stat_t.eLength:
                return FormatDistance(lValue);
            case bc.TrackStatsPanel_t.Stat_t.eElapsedTime:
            case bc.TrackStatsPanel_t.Stat_t.eMovingTime:
            case bc.TrackStatsPanel_t.Stat_t.eStoppedTime:
                return System.TimeSpan.FromSeconds(System.Math.Round(lValue)).ToString();
            case bc.TrackStatsPanel_t.Stat_t.eAvgSpeed:
            case bc.TrackStatsPanel_t.Stat_t.eAvgMovingSpeed:
            case bc.TrackStatsPanel_t.Stat_t.eMinSpeed:
            case bc.TrackStatsPanel_t.Stat_t.eMaxSpeed:
                return FormatSpeed(lValue);
            case bc.TrackStatsPanel_t.Stat_t.eMinElevation:
            case bc.TrackStatsPanel_t.Stat_t.eMaxElevation:
                return FormatElevation(lValue);
            case bc.TrackStatsPanel_t.Stat_t.eGrade:
                return FormatMeasure(lValue, "0.0", "%");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// One reading of a statistics block that ComputeActiveTrackStats filled, in the base units
    /// (meters, seconds, meters per second), or null when the block holds no value for it.
    /// </summary>
    internal static double? GetTrackStatValue(gdb.TrackSegment_t.Stats_t* aStats, bc.TrackStatsPanel_t.Stat_t aStat)
    {
        Globals.DepthSource* lSlot = TrackStatSlot(aStats, aStat);
        return HasDoubleValue(lSlot) ? *GetDoubleValue(lSlot) : (double?)null;
    }
}
