// Stands in for the geographic database engine's GPX reader and writer (the open GPS exchange
// format, read and written with the served package NetTopologySuite.IO.GPX): a GPX file's
// waypoints go into a library list through the user database stand-in's waypoint store (a native
// waypoint record each, as CreateWaypointAt makes them, with its elevation, time, symbol name and
// description kept beside the record), and a list's or folder's items are written to a GPX file.

using System;
using System.Collections.Generic;
using System.Xml;
using NetTopologySuite.IO;

unsafe internal partial class Module1
{
    /// <summary>
    /// What a stored waypoint carries beside its native record (name, position, display mode):
    /// its elevation in metres, its time, its symbol's name, its description, the photo file of a
    /// geotagged photo waypoint and, for a geocache, the file's geocache element.
    /// </summary>
    internal sealed class WaypointDetails_t
    {
        public double? mElevation;
        public DateTime? mTime;
        public string mSymbolName;
        public string mDescription;
        public string mPhotoPath;
        public System.Xml.Linq.XElement mGeoCache;
    }

    /// <summary>The details of each stored waypoint, keyed by the address of its record.</summary>
    static readonly Dictionary<long, WaypointDetails_t> sWaypointDetails = new Dictionary<long, WaypointDetails_t>();

    /// <summary>The details kept beside a stored waypoint record, or null.</summary>
    internal static WaypointDetails_t GetWaypointDetails(gdb.Waypoint_t* aWaypoint)
    {
        WaypointDetails_t lDetails;
        sWaypointDetails.TryGetValue((long)aWaypoint, out lDetails);
        return lDetails;
    }

    /// <summary>
    /// Stores a new waypoint named aName at the position in the library list aListId (and so in
    /// 'all data'), with its details, as CreateWaypointAt stores one, and tells the program
    /// (WaypointInsert); null when the library has no such list.
    /// </summary>
    internal static gdb.WaypointId_t* StoreWaypointInList(int aListId, string aName, geo.Position_t* aPosition, WaypointDetails_t aDetails)
    {
        if (sLibraryFolderDatabase == null || FindFolderStoreEntry(GetDatabase(sLibraryFolderDatabase), aListId, false) == null)
        {
            return null;
        }
        int lSerial = sStoredWaypoints.Count + 1;
        gdb.WaypointId_t* lId = (gdb.WaypointId_t*)NewZeroedBlock((uint)sizeof(gdb.WaypointId_t));
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)((byte*)lId + 4)), aName);
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)((byte*)lId + 32)), aName);
        *(int*)((byte*)lId + 60) = lSerial;
        gdb.Waypoint_t* lWaypoint = (gdb.Waypoint_t*)NewZeroedBlock((uint)sizeof(gdb.Waypoint_t));
        AssignManagedString(InitEmptyNativeString(GetWaypointNameField(lWaypoint)), aName);
        *GetWaypointPosition2(lWaypoint) = *aPosition;
        sWaypointDetails[(long)lWaypoint] = aDetails ?? new WaypointDetails_t();
        sStoredWaypoints.Add(new KeyValuePair<long, long>((long)lId, (long)lWaypoint));
        AddItemToList(aListId, bc.WaypointTag_t.Waypoint(lId));
        ((bc.DatabaseEventsImpl_t)GetSelection().DatabaseEvents()).OnWaypointInsert(lId, lWaypoint);
        return lId;
    }

    /// <summary>A position of degrees as the native position (semicircles, latitude first).</summary>
    internal static geo.Position_t PositionFromDegrees(double aLatitude, double aLongitude)
    {
        geo.Position_t lPosition;
        *(int*)&lPosition = unchecked((int)(long)Math.Round(aLatitude * SemicirclesPerDegree));
        *((int*)&lPosition + 1) = unchecked((int)(long)Math.Round(aLongitude * SemicirclesPerDegree));
        return lPosition;
    }

    /// <summary>
    /// Reads the GPX file at aPath; null when it is no GPX file that can be read (not XML, not
    /// GPX, or not there).
    /// </summary>
    internal static GpxFile ReadGpxFile(string aPath)
    {
        GpxReaderSettings lSettings = new GpxReaderSettings { IgnoreVersionAttribute = true, IgnoreUnexpectedChildrenOfTopLevelElement = true, IgnoreBadDateTime = true };
        try
        {
            using (XmlReader lReader = XmlReader.Create(aPath))
            {
                return GpxFile.ReadFrom(lReader, lSettings);
            }
        }
        catch (Exception lError) when (lError is XmlException || lError is System.IO.IOException || lError is UnauthorizedAccessException || lError is ArgumentException || lError is FormatException || lError is InvalidOperationException)
        {
            return null;
        }
    }

    /// <summary>
    /// Stores what a GPX file holds into the library list aListId: each waypoint with its name,
    /// position, elevation, time, symbol and description (a waypoint with geocache data in its
    /// extensions becomes a geocache). Run on the program's window thread.
    /// </summary>
    internal static void StoreGpxFile(GpxFile aFile, int aListId)
    {
        foreach (GpxWaypoint lWaypoint in aFile.Waypoints)
        {
            StoreGpxWaypoint(aListId, lWaypoint);
        }
    }

    static gdb.WaypointId_t* StoreGpxWaypoint(int aListId, GpxWaypoint aWaypoint)
    {
        geo.Position_t lPosition = PositionFromDegrees(aWaypoint.Latitude.Value, aWaypoint.Longitude.Value);
        WaypointDetails_t lDetails = new WaypointDetails_t
        {
            mElevation = aWaypoint.ElevationInMeters,
            mTime = aWaypoint.TimestampUtc,
            mSymbolName = aWaypoint.SymbolText,
            mDescription = aWaypoint.Description ?? aWaypoint.Comment,
            mGeoCache = FindGeoCacheElement(aWaypoint.Extensions),
        };
        return StoreWaypointInList(aListId, aWaypoint.Name ?? string.Empty, &lPosition, lDetails);
    }

    /// <summary>
    /// The geocache element (a "cache" element of any namespace) among a GPX waypoint's
    /// extensions, as the package's default reader keeps them; null when there is none.
    /// </summary>
    static System.Xml.Linq.XElement FindGeoCacheElement(object aExtensions)
    {
        if (aExtensions is IEnumerable<System.Xml.Linq.XElement> lElements)
        {
            foreach (System.Xml.Linq.XElement lElement in lElements)
            {
                foreach (System.Xml.Linq.XElement lCache in lElement.DescendantsAndSelf())
                {
                    if (lCache.Name.LocalName == "cache")
                    {
                        return lCache;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Runs aAction on the thread of the program's main window (the import reads files on a
    /// worker, while what it stores is told to the windows).
    /// </summary>
    internal static void RunOnWindowThread(Action aAction)
    {
        System.Windows.Forms.Form lWindow = GetMainForm();
        if (lWindow != null && lWindow.IsHandleCreated && lWindow.InvokeRequired)
        {
            lWindow.Invoke(aAction);
        }
        else
        {
            aAction();
        }
    }

    /// <summary>
    /// The items of a library list, or of every list in a library folder; empty for another
    /// group.
    /// </summary>
    internal static List<bc.NamedIntf_t> GroupItems(bc.DisplayGroup_t aGroup)
    {
        if (sLibraryFolderDatabase != null && aGroup is bc.ListTag_t lList)
        {
            return FolderItemsOf(GetDatabase(sLibraryFolderDatabase), lList.ListId, false);
        }
        if (sLibraryFolderDatabase != null && aGroup is bc.ListFolderTag_t lFolder)
        {
            return FolderItemsOf(GetDatabase(sLibraryFolderDatabase), lFolder.ListFolderId, true);
        }
        return new List<bc.NamedIntf_t>();
    }

    /// <summary>
    /// Writes the items (tags of stored waypoints) as a GPX file at aPath: each waypoint with its
    /// name, position, elevation, time, symbol and description. Items of other kinds, or with
    /// nothing stored, are left out.
    /// </summary>
    internal static void WriteGpxFile(string aPath, IEnumerable<bc.NamedIntf_t> aItems)
    {
        List<GpxWaypoint> lWaypoints = new List<GpxWaypoint>();
        List<GpxRoute> lRoutes = new List<GpxRoute>();
        List<GpxTrack> lTracks = new List<GpxTrack>();
        foreach (bc.NamedIntf_t lItem in aItems)
        {
            if (lItem is bc.WaypointTag_t lTag)
            {
                gdb.Waypoint_t* lWaypoint = FindWaypoint(lTag.Id);
                if (lWaypoint != null)
                {
                    lWaypoints.Add(ToGpxWaypoint(lWaypoint));
                }
            }
        }
        XmlWriterSettings lXmlSettings = new XmlWriterSettings { Indent = true };
        using (XmlWriter lWriter = XmlWriter.Create(aPath, lXmlSettings))
        {
            GpxWriter.Write(lWriter, new GpxWriterSettings(), new GpxMetadata("HomePort"), lWaypoints, lRoutes, lTracks, null);
        }
    }

    /// <summary>Writes the items of a library list or folder as a GPX file at aPath.</summary>
    internal static void WriteGpxFile(string aPath, bc.DisplayGroup_t aGroup)
    {
        WriteGpxFile(aPath, GroupItems(aGroup));
    }

    /// <summary>A stored waypoint as a GPX waypoint.</summary>
    internal static GpxWaypoint ToGpxWaypoint(gdb.Waypoint_t* aWaypoint)
    {
        geo.Position_t* lPosition = GetWaypointPosition2(aWaypoint);
        double lLatitude = *(int*)lPosition / SemicirclesPerDegree;
        double lLongitude = *((int*)lPosition + 1) / SemicirclesPerDegree;
        WaypointDetails_t lDetails = GetWaypointDetails(aWaypoint) ?? new WaypointDetails_t();
        GpxWaypoint lGpx = new GpxWaypoint(new GpxLongitude(lLongitude), new GpxLatitude(lLatitude), lDetails.mElevation);
        return lGpx.WithName(ToManagedString(GetWaypointNameField(aWaypoint)))
            .WithTimestampUtc(lDetails.mTime)
            .WithSymbolText(lDetails.mSymbolName)
            .WithDescription(lDetails.mDescription)
            .WithExtensions(lDetails.mGeoCache == null ? null : new[] { lDetails.mGeoCache });
    }
}
