// Stands in for the native user database's store of tracks: the database stand-in keeps in memory
// the tracks drawn with the track tool (or stored whole by the program), each a native track
// record (gdb.Track_t: its colour at +4, its notes at +8, its number of points at +152) under an id
// of its first name (the name strings at +4 and +32, a serial number at +60), with its name and its
// points in one native block of trackpoints one after another (gdb.Trackpoint_t: the position at
// +0, the time in seconds since 1989-12-31 UTC at +8 with its known flag at +12, the elevation in
// meters at +16 with its known flag at +13). It finds a stored track by its id, writes a user's
// edits into it, takes points out of it and tells the program of each insert, update and erase
// (TrackInsert, TrackUpdate, TrackErase and the active track's update).

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// One stored track: its id, its native record and its points (count at +152 of the record).
    /// </summary>
    sealed class StoredTrack_t
    {
        public gdb.TrackId_t* mId;
        public gdb.Track_t* mTrack;
        public gdb.Trackpoint_t* mPoints;
        public string mName;
        public List<string> mLinks = new List<string>();
        public string mSonarFilePath = string.Empty;
    }

    static readonly List<StoredTrack_t> sStoredTracks = new List<StoredTrack_t>();

    static int sTrackSerial;

    const int TrackpointTimeOffset = 8, TrackpointTimeKnownOffset = 12, TrackpointElevationKnownOffset = 13, TrackpointElevationOffset = 16;

    static StoredTrack_t FindStoredTrack(gdb.TrackId_t* aId)
    {
        foreach (StoredTrack_t lStored in sStoredTracks)
        {
            if (UserDataIdEquals(lStored.mId, aId, sizeof(gdb.TrackId_t)))
            {
                return lStored;
            }
        }
        return null;
    }

    static StoredTrack_t FindStoredTrack(gdb.Track_t* aTrack)
    {
        foreach (StoredTrack_t lStored in sStoredTracks)
        {
            if (lStored.mTrack == aTrack)
            {
                return lStored;
            }
        }
        return null;
    }

    /// <summary>
    /// The stored track of the id, or null.
    /// </summary>
    internal static gdb.Track_t* FindTrack(gdb.TrackId_t* aId)
    {
        StoredTrack_t lStored = aId == null ? null : FindStoredTrack(aId);
        return lStored == null ? null : lStored.mTrack;
    }

    /// <summary>
    /// The name of a track: the stored track's (which starts as its id's name), else the id's.
    /// </summary>
    internal static string GetTrackName(gdb.TrackId_t* aId, gdb.Track_t* aTrack)
    {
        StoredTrack_t lStored = aTrack == null ? null : FindStoredTrack(aTrack);
        return lStored != null ? lStored.mName : ToManagedString((NativeStd.NativeString*)((byte*)aId + 4));
    }

    /// <summary>
    /// Writes the tag's edited name, notes, colour and links into the stored track, when there is
    /// one, and tells the program (TrackUpdate); the id keeps the name the track was made with.
    /// </summary>
    internal static void SaveTrack(gdb.TrackId_t* aId, bc.TrackTag_t aTag)
    {
        StoredTrack_t lStored = aId == null ? null : FindStoredTrack(aId);
        if (lStored == null)
        {
            return;
        }
        lStored.mName = aTag.Name;
        AssignManagedString(GetTrackNotes(lStored.mTrack), aTag.Notes);
        *GetTrackColor(lStored.mTrack) = aTag.Color;
        lStored.mLinks = new List<string>(aTag.Links);
        NotifyTrackUpdate(lStored);
    }

    /// <summary>
    /// The path of the sonar recording a stored track was made with ("" for none).
    /// </summary>
    internal static string GetTrackSonarFilePath(gdb.TrackId_t* aId)
    {
        StoredTrack_t lStored = aId == null ? null : FindStoredTrack(aId);
        return lStored == null ? string.Empty : lStored.mSonarFilePath;
    }

    static uint StoredTrackCount(StoredTrack_t aStored) => GetTrackFlags(aStored.mTrack);

    /// <summary>
    /// Replaces the points of a stored track by aCount points copied from aPoints.
    /// </summary>
    static void SetStoredTrackPoints(StoredTrack_t aStored, gdb.Trackpoint_t* aPoints, uint aCount)
    {
        gdb.Trackpoint_t* lPoints = (gdb.Trackpoint_t*)NewZeroedBlock((uint)(sizeof(gdb.Trackpoint_t) * (aCount == 0 ? 1 : aCount)));
        for (uint i = 0; i < aCount * (uint)sizeof(gdb.Trackpoint_t); i++)
        {
            ((byte*)lPoints)[i] = ((byte*)aPoints)[i];
        }
        gdb.Trackpoint_t* lOld = aStored.mPoints;
        aStored.mPoints = lPoints;
        *(int*)((byte*)aStored.mTrack + 152) = (int)aCount;
        if (lOld != null)
        {
            @delete(lOld);
        }
    }

    /// <summary>
    /// The track's tag and the listeners hear of the change; the active track's screens too, when
    /// it is the active track.
    /// </summary>
    static void NotifyTrackUpdate(StoredTrack_t aStored)
    {
        OnTrackUpdate2(StoreSelectionImpl(), aStored.mId, aStored.mTrack);
        NotifyActiveTrackUpdate(aStored);
    }

    /// <summary>
    /// The active track's screens read it again when aStored is the active track (an erased one
    /// reads as no track).
    /// </summary>
    static void NotifyActiveTrackUpdate(StoredTrack_t aStored)
    {
        gdb.TrackId_t* lActive = GetActiveDataInstance().ActiveTrackId();
        if (lActive != null && UserDataIdEquals(lActive, aStored.mId, sizeof(gdb.TrackId_t)))
        {
            ((ActiveData.ActiveDataEventsImpl_t)GetActiveDataInstance().Events()).OnActiveTrackUpdated();
        }
    }

    /// <summary>
    /// Stores a new track named "New Track" and its number with aCount points copied from aPoints, in
    /// the library list aList, and tells the program (TrackInsert); its id.
    /// </summary>
    internal static gdb.TrackId_t* StoreNewTrack(bc.ListTag_t aList, string aName, gdb.Trackpoint_t* aPoints, uint aCount)
    {
        int lSerial = ++sTrackSerial;
        string lName = aName ?? GetResManager2().GetString("New Track") + " " + lSerial;
        StoredTrack_t lStored = new StoredTrack_t();
        lStored.mId = (gdb.TrackId_t*)NewUserDataId(sizeof(gdb.TrackId_t), lName, lSerial);
        lStored.mName = lName;
        lStored.mTrack = (gdb.Track_t*)NewZeroedBlock((uint)sizeof(gdb.Track_t));
        InitEmptyNativeString(GetTrackNotes(lStored.mTrack));
        SetStoredTrackPoints(lStored, aPoints, aCount);
        sStoredTracks.Add(lStored);
        AddItemToList(aList.ListId, bc.TrackTag_t.Track(lStored.mId));
        OnTrackInsert2(StoreSelectionImpl(), lStored.mId, lStored.mTrack);
        return lStored.mId;
    }

    /// <summary>
    /// Takes a stored track out of the store and tells the program (TrackErase); false when there
    /// is no such track.
    /// </summary>
    internal static bool EraseStoredTrack(gdb.TrackId_t* aId)
    {
        StoredTrack_t lStored = FindStoredTrack(aId);
        if (lStored == null)
        {
            return false;
        }
        RemoveItemFromList(AllDataListId, bc.TrackTag_t.Track(lStored.mId));
        sStoredTracks.Remove(lStored);
        OnTrackErase2(StoreSelectionImpl(), lStored.mId);
        NotifyActiveTrackUpdate(lStored);
        return true;
    }

    /// <summary>
    /// The trackpoints of a drawn line's positions (no time or elevation known).
    /// </summary>
    static gdb.Trackpoint_t* PolylineTrackpoints(geo.Polyline_t* aPolyline, out uint aCount)
    {
        aCount = GetPolylinePointCount(aPolyline);
        geo.Position_t* lPositions = GetPolylinePositionData(aPolyline);
        gdb.Trackpoint_t* lPoints = (gdb.Trackpoint_t*)NewZeroedBlock((uint)(sizeof(gdb.Trackpoint_t) * (aCount == 0 ? 1 : aCount)));
        for (uint i = 0; i < aCount; i++)
        {
            *(geo.Position_t*)((byte*)lPoints + i * sizeof(gdb.Trackpoint_t)) = lPositions[i];
        }
        return lPoints;
    }

    /// <summary>
    /// Stores a new track through the points of aPolyline in the selected list and makes it the
    /// active track; false when the list takes no new data or the line has no point.
    /// </summary>
    internal static bool CreateTrackFromPolyline(geo.Polyline_t* aPolyline)
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        if (aPolyline == null || GetPolylinePointCount(aPolyline) == 0 || lList == null || !lList.CanCreateData)
        {
            return false;
        }
        uint lCount;
        gdb.Trackpoint_t* lPoints = PolylineTrackpoints(aPolyline, out lCount);
        gdb.TrackId_t* lId = StoreNewTrack(lList, null, lPoints, lCount);
        @delete(lPoints);
        GetSelection().Set(lId);
        return true;
    }

    /// <summary>
    /// Adds the points of aPolyline to the end of the active track; false when there is no stored
    /// active track.
    /// </summary>
    internal static bool AppendPolylineToActiveTrack(geo.Polyline_t* aPolyline)
    {
        gdb.TrackId_t* lId = GetActiveDataInstance().ActiveTrackId();
        StoredTrack_t lStored = lId == null ? null : FindStoredTrack(lId);
        if (lStored == null || aPolyline == null || GetPolylinePointCount(aPolyline) == 0)
        {
            return false;
        }
        uint lAdded;
        gdb.Trackpoint_t* lNew = PolylineTrackpoints(aPolyline, out lAdded);
        InsertStoredTrackPoints(lStored, StoredTrackCount(lStored), lNew, lAdded);
        @delete(lNew);
        return true;
    }

    /// <summary>
    /// Puts aCount points before the point at aIndex of a stored track and tells the program.
    /// </summary>
    static void InsertStoredTrackPoints(StoredTrack_t aStored, uint aIndex, gdb.Trackpoint_t* aPoints, uint aCount)
    {
        uint lOld = StoredTrackCount(aStored);
        int lSize = sizeof(gdb.Trackpoint_t);
        byte* lAll = (byte*)NewZeroedBlock((uint)(lSize * (lOld + aCount)));
        for (long i = 0; i < (long)aIndex * lSize; i++)
        {
            lAll[i] = ((byte*)aStored.mPoints)[i];
        }
        for (long i = 0; i < (long)aCount * lSize; i++)
        {
            lAll[aIndex * lSize + i] = ((byte*)aPoints)[i];
        }
        for (long i = (long)aIndex * lSize; i < (long)lOld * lSize; i++)
        {
            lAll[aCount * lSize + i] = ((byte*)aStored.mPoints)[i];
        }
        SetStoredTrackPoints(aStored, (gdb.Trackpoint_t*)lAll, lOld + aCount);
        @delete(lAll);
        NotifyTrackUpdate(aStored);
    }

    /// <summary>
    /// Takes the points from aFirst up to, not including, aEnd out of a stored track and tells the
    /// program; a track left with no point is erased.
    /// </summary>
    static void EraseStoredTrackPoints(StoredTrack_t aStored, uint aFirst, uint aEnd)
    {
        uint lOld = StoredTrackCount(aStored);
        if (aEnd > lOld)
        {
            aEnd = lOld;
        }
        if (aFirst >= aEnd)
        {
            return;
        }
        if (aEnd - aFirst == lOld)
        {
            EraseStoredTrack(aStored.mId);
            return;
        }
        int lSize = sizeof(gdb.Trackpoint_t);
        byte* lKept = (byte*)NewZeroedBlock((uint)(lSize * (lOld - (aEnd - aFirst))));
        for (long i = 0; i < (long)aFirst * lSize; i++)
        {
            lKept[i] = ((byte*)aStored.mPoints)[i];
        }
        for (long i = (long)aEnd * lSize; i < (long)lOld * lSize; i++)
        {
            lKept[i - (aEnd - aFirst) * lSize] = ((byte*)aStored.mPoints)[i];
        }
        SetStoredTrackPoints(aStored, (gdb.Trackpoint_t*)lKept, lOld - (aEnd - aFirst));
        @delete(lKept);
        GetActiveDataInstance().ClearTrackSubSelection();
        NotifyTrackUpdate(aStored);
    }

    /// <summary>
    /// The index of a point of a stored track, or the number of its points when it is none.
    /// </summary>
    static uint StoredTrackPointIndex(StoredTrack_t aStored, gdb.Trackpoint_t* aPoint)
    {
        long lOffset = (byte*)aPoint - (byte*)aStored.mPoints;
        uint lCount = StoredTrackCount(aStored);
        if (aPoint == null || lOffset < 0 || lOffset % sizeof(gdb.Trackpoint_t) != 0 || lOffset / sizeof(gdb.Trackpoint_t) > lCount)
        {
            return lCount;
        }
        return (uint)(lOffset / sizeof(gdb.Trackpoint_t));
    }
}
