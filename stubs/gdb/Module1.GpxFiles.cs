// Stands in for the geographic database engine's GPX reader and writer (the open GPS exchange
// format, read and written with the served package NetTopologySuite.IO.GPX): a GPX file's
// waypoints, routes and tracks go into a library list through the user database stand-in's stores
// (a native waypoint record each waypoint, as CreateWaypointAt makes them, with its elevation,
// time, symbol name, description, proximity, temperature, depth, address and phone (the GPX
// waypoint extension, GpxExtensions v3) and geocache element kept beside the record, so that a
// geocache is one with its cache data and logs, its display mode (the waypoint extension) and its
// links, the file of a geotagged photo a link of the type image/jpeg; a route through
// StoreNewRoute, its points the file's waypoints or waypoints of its own outside the lists, with
// the planning values entered at each via point (layover, departure time, full tank, fuel on
// board, speed) in a route point extension of the program's own, RoutePlanning; a track through
// StoreNewTrack, its segments' points one after another with their times and elevations; a
// route's and a track's notes, links and display colour (the route and track extensions of GPX
// extensions v3) through its tag), and a list's or folder's waypoints, routes and tracks are written to a GPX file (the
// KML file of the Google Earth commands is made of the same GPX items). A GPX 1.0 file (as geocache
// files are) is read as GPX 1.1, its points' elements of other schemas as extensions.

using System;
using System.Collections.Generic;
using System.Xml;
using NetTopologySuite.IO;

unsafe internal partial class Module1
{
    /// <summary>
    /// What a stored waypoint carries beside its native record (name, position, display mode):
    /// its elevation in metres, its time, its symbol's name, its description, its depth in metres,
    /// its proximity in metres, its temperature in degrees Celsius, its address and phone, the
    /// photo file of a geotagged photo waypoint and, for a geocache, the file's geocache element.
    /// </summary>
    internal sealed class WaypointDetails_t
    {
        public double? mElevation;
        public DateTime? mTime;
        public string mSymbolName;
        public string mDescription;
        public double? mDepth;
        public double? mProximity, mTemperature;
        public string mStreet, mCity, mState, mZip, mCountry, mPhone;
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
        gdb.WaypointId_t* lId = StoreNamedWaypointRecord(aName, aPosition, aDetails);
        AddItemToList(aListId, bc.WaypointTag_t.Waypoint(lId));
        ((bc.DatabaseEventsImpl_t)GetSelection().DatabaseEvents()).OnWaypointInsert(lId, FindWaypoint(lId));
        return lId;
    }

    /// <summary>
    /// Stores a new waypoint record named aName at the position, with its details, outside the
    /// lists (a route's point); its id, whose serial number is past every stored waypoint's, so
    /// that it is never a stored waypoint's id.
    /// </summary>
    internal static gdb.WaypointId_t* StoreNamedWaypointRecord(string aName, geo.Position_t* aPosition, WaypointDetails_t aDetails)
    {
        int lSerial = 1;
        foreach (KeyValuePair<long, long> lStored in sStoredWaypoints)
        {
            lSerial = Math.Max(lSerial, *(int*)((byte*)lStored.Key + 60) + 1);
        }
        gdb.WaypointId_t* lId = (gdb.WaypointId_t*)NewZeroedBlock((uint)sizeof(gdb.WaypointId_t));
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)((byte*)lId + 4)), aName);
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)((byte*)lId + 32)), aName);
        *(int*)((byte*)lId + 60) = lSerial;
        gdb.Waypoint_t* lWaypoint = (gdb.Waypoint_t*)NewZeroedBlock((uint)sizeof(gdb.Waypoint_t));
        AssignManagedString(InitEmptyNativeString(GetWaypointNameField(lWaypoint)), aName);
        *GetWaypointPosition2(lWaypoint) = *aPosition;
        sWaypointDetails[(long)lWaypoint] = aDetails ?? new WaypointDetails_t();
        sStoredWaypoints.Add(new KeyValuePair<long, long>((long)lId, (long)lWaypoint));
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
            System.Xml.Linq.XDocument lDocument = System.Xml.Linq.XDocument.Load(aPath);
            if (lDocument.Root != null && lDocument.Root.Name.Namespace == Gpx10)
            {
                UpgradeGpx10(lDocument.Root);
            }
            using (XmlReader lReader = lDocument.CreateReader())
            {
                return GpxFile.ReadFrom(lReader, lSettings);
            }
        }
        catch (Exception lError) when (lError is XmlException || lError is System.IO.IOException || lError is UnauthorizedAccessException || lError is ArgumentException || lError is FormatException || lError is InvalidOperationException)
        {
            return null;
        }
    }

    static readonly System.Xml.Linq.XNamespace Gpx10 = "http://www.topografix.com/GPX/1/0", Gpx11 = "http://www.topografix.com/GPX/1/1";

    /// <summary>
    /// The namespace of the GPX extensions (v3) whose waypoint extension holds the proximity,
    /// temperature, depth, address and phone.
    /// </summary>
    static readonly System.Xml.Linq.XNamespace GpxExtensionsV3 = "http://www.garmin.com/xmlschemas/GpxExtensions/v3";

    /// <summary>The children a GPX 1.1 point (wpt, rtept, trkpt) may have.</summary>
    static readonly string[] Gpx11PointChildren = { "ele", "time", "magvar", "geoidheight", "name", "cmt", "desc", "src", "link", "sym", "type", "fix", "sat", "hdop", "vdop", "pdop", "ageofdgpsdata", "dgpsid", "extensions" };

    /// <summary>
    /// Makes a GPX 1.0 document (as geocache files are written) one of GPX 1.1 in place: its
    /// elements in the 1.1 namespace, and the elements of other schemas that 1.0 puts straight
    /// into a point (a geocache's data) in the point's extensions; 1.0's point elements that 1.1
    /// has not (url, course, speed) are left out.
    /// </summary>
    static void UpgradeGpx10(System.Xml.Linq.XElement aRoot)
    {
        foreach (System.Xml.Linq.XElement lElement in new List<System.Xml.Linq.XElement>(aRoot.DescendantsAndSelf()))
        {
            if (lElement.Name.Namespace == Gpx10)
            {
                lElement.Name = Gpx11 + lElement.Name.LocalName;
            }
        }
        foreach (System.Xml.Linq.XElement lPoint in new List<System.Xml.Linq.XElement>(aRoot.Descendants()))
        {
            string lName = lPoint.Name.LocalName;
            if (lPoint.Name.Namespace != Gpx11 || (lName != "wpt" && lName != "rtept" && lName != "trkpt"))
            {
                continue;
            }
            System.Xml.Linq.XElement lExtensions = new System.Xml.Linq.XElement(Gpx11 + "extensions");
            foreach (System.Xml.Linq.XElement lChild in new List<System.Xml.Linq.XElement>(lPoint.Elements()))
            {
                if (lChild.Name.Namespace != Gpx11)
                {
                    lChild.Remove();
                    lExtensions.Add(lChild);
                }
                else if (Array.IndexOf(Gpx11PointChildren, lChild.Name.LocalName) < 0)
                {
                    lChild.Remove();
                }
            }
            if (lExtensions.HasElements)
            {
                lPoint.Add(lExtensions);
            }
        }
    }

    /// <summary>
    /// Stores what a GPX file holds into the library list aListId: each waypoint with its name,
    /// position, elevation, time, symbol, description, proximity, temperature, depth, address and
    /// phone (a waypoint with geocache data in its extensions becomes a geocache), each route and
    /// each track. Run on the program's window thread.
    /// </summary>
    internal static void StoreGpxFile(GpxFile aFile, int aListId)
    {
        List<GpxWaypoint> lStored = new List<GpxWaypoint>();
        List<long> lStoredIds = new List<long>();
        foreach (GpxWaypoint lWaypoint in aFile.Waypoints)
        {
            lStored.Add(lWaypoint);
            lStoredIds.Add((long)StoreGpxWaypoint(aListId, lWaypoint, true));
        }
        foreach (GpxRoute lRoute in aFile.Routes)
        {
            StoreGpxRoute(aListId, lRoute, lStored, lStoredIds);
        }
        foreach (GpxTrack lTrack in aFile.Tracks)
        {
            StoreGpxTrack(aListId, lTrack);
        }
    }

    /// <summary>
    /// Stores a GPX track in the list through the track store (Module1.TrackStore.cs), named as
    /// in the file: the points of all its segments, each with its position, and its time and
    /// elevation where the file gives them.
    /// </summary>
    static void StoreGpxTrack(int aListId, GpxTrack aTrack)
    {
        bc.ListTag_t lList = FindListDisplayGroup(sLibraryFolderDatabase, &aListId) as bc.ListTag_t;
        List<GpxWaypoint> lPoints = new List<GpxWaypoint>();
        foreach (GpxTrackSegment lSegment in aTrack.Segments)
        {
            lPoints.AddRange(lSegment.Waypoints);
        }
        if (lList == null)
        {
            return;
        }
        int lSize = sizeof(gdb.Trackpoint_t);
        byte* lBlock = (byte*)NewZeroedBlock((uint)(lSize * (lPoints.Count == 0 ? 1 : lPoints.Count)));
        for (int i = 0; i < lPoints.Count; i++)
        {
            byte* lPoint = lBlock + i * lSize;
            *(geo.Position_t*)lPoint = PositionFromDegrees(lPoints[i].Latitude.Value, lPoints[i].Longitude.Value);
            if (lPoints[i].TimestampUtc.HasValue)
            {
                *(uint*)(lPoint + TrackpointTimeOffset) = (uint)(lPoints[i].TimestampUtc.Value - TrackpointTimeBase).TotalSeconds;
                lPoint[TrackpointTimeKnownOffset] = 1;
            }
            if (lPoints[i].ElevationInMeters.HasValue)
            {
                *(double*)(lPoint + TrackpointElevationOffset) = lPoints[i].ElevationInMeters.Value;
                lPoint[TrackpointElevationKnownOffset] = 1;
            }
        }
        bc.TrackTag_t lTag = bc.TrackTag_t.Track(StoreNewTrack(lList, aTrack.Name, (gdb.Trackpoint_t*)lBlock, (uint)lPoints.Count));
        @delete(lBlock);
        lTag.Notes = aTrack.Description ?? aTrack.Comment ?? string.Empty;
        lTag.Links = FromGpxLinks(aTrack.Links);
        lTag.Color = ReadDisplayColor(aTrack.Extensions);
    }

    /// <summary>A stored track's points as GPX track points.</summary>
    static List<GpxWaypoint> ToGpxTrackPoints(gdb.TrackId_t* aId)
    {
        List<GpxWaypoint> lPoints = new List<GpxWaypoint>();
        StoredTrack_t lStored = FindStoredTrack(aId);
        for (uint i = 0; lStored != null && i < StoredTrackCount(lStored); i++)
        {
            byte* lPoint = (byte*)lStored.mPoints + i * sizeof(gdb.Trackpoint_t);
            GpxWaypoint lGpx = new GpxWaypoint(new GpxLongitude(*((int*)lPoint + 1) / SemicirclesPerDegree), new GpxLatitude(*(int*)lPoint / SemicirclesPerDegree));
            if (lPoint[TrackpointTimeKnownOffset] != 0)
            {
                lGpx = lGpx.WithTimestampUtc(TrackpointTimeBase.AddSeconds(*(uint*)(lPoint + TrackpointTimeOffset)));
            }
            if (lPoint[TrackpointElevationKnownOffset] != 0)
            {
                lGpx = lGpx.WithElevationInMeters(*(double*)(lPoint + TrackpointElevationOffset));
            }
            lPoints.Add(lGpx);
        }
        return lPoints;
    }

    static gdb.WaypointId_t* StoreGpxWaypoint(int aListId, GpxWaypoint aWaypoint, bool aInList)
    {
        geo.Position_t lPosition = PositionFromDegrees(aWaypoint.Latitude.Value, aWaypoint.Longitude.Value);
        WaypointDetails_t lDetails = new WaypointDetails_t
        {
            mElevation = aWaypoint.ElevationInMeters,
            mTime = aWaypoint.TimestampUtc,
            mSymbolName = aWaypoint.SymbolText,
            mDescription = aWaypoint.Description ?? aWaypoint.Comment,
            mDepth = (double?)FindExtensionElement(aWaypoint.Extensions, "Depth"),
            mProximity = (double?)FindExtensionElement(aWaypoint.Extensions, "Proximity"),
            mTemperature = (double?)FindExtensionElement(aWaypoint.Extensions, "Temperature"),
            mStreet = (string)FindExtensionElement(aWaypoint.Extensions, "StreetAddress"),
            mCity = (string)FindExtensionElement(aWaypoint.Extensions, "City"),
            mState = (string)FindExtensionElement(aWaypoint.Extensions, "State"),
            mZip = (string)FindExtensionElement(aWaypoint.Extensions, "PostalCode"),
            mCountry = (string)FindExtensionElement(aWaypoint.Extensions, "Country"),
            mPhone = (string)FindExtensionElement(aWaypoint.Extensions, "PhoneNumber"),
            mGeoCache = FindExtensionElement(aWaypoint.Extensions, "cache"),
        };
        foreach (GpxWebLink lLink in aWaypoint.Links)
        {
            if (lLink.ContentType == PhotoLinkType)
            {
                lDetails.mPhotoPath = lLink.HrefString;
            }
        }
        string lName = aWaypoint.Name ?? string.Empty;
        gdb.WaypointId_t* lId = aInList ? StoreWaypointInList(aListId, lName, &lPosition, lDetails) : StoreNamedWaypointRecord(lName, &lPosition, lDetails);
        System.Xml.Linq.XElement lMode = FindExtensionElement(aWaypoint.Extensions, "DisplayMode");
        if (lId != null && (lMode != null || !aWaypoint.Links.IsEmpty))
        {
            bc.WaypointTag_t lTag = bc.WaypointTag_t.Waypoint(lId);
            lTag.Links = FromGpxLinks(aWaypoint.Links);
            lTag.DisplayMode = bc.DisplayModeTag_t.DisplayMode((gdb.DisplayMode_t)Math.Max(0, Array.IndexOf(GpxDisplayModes, lMode?.Value)));
        }
        return lId;
    }

    /// <summary>The content type of the link that names a geotagged photo waypoint's photo file.</summary>
    const string PhotoLinkType = "image/jpeg";

    /// <summary>
    /// The display modes of a waypoint by their names in the GPX waypoint extension, in the order
    /// of gdb.DisplayMode_t.
    /// </summary>
    static readonly string[] GpxDisplayModes = { "SymbolOnly", "SymbolAndName", "PositionAndSymbol", "PositionOnly", "PositionAndName", "MapSymbol" };

    /// <summary>
    /// The display colours of a route or track by their names in the GPX route and track
    /// extensions, in the order of gdb.Color_t from 1 (Color_Default, 0, has no name; Transparent
    /// is Color_Background).
    /// </summary>
    static readonly string[] GpxDisplayColors = { "Black", "DarkRed", "DarkGreen", "DarkYellow", "DarkBlue", "DarkMagenta", "DarkCyan", "LightGray", "DarkGray", "Red", "Green", "Yellow", "Blue", "Magenta", "Cyan", "White", "Transparent" };

    /// <summary>The links (web addresses or file paths) as GPX links.</summary>
    static System.Collections.Immutable.ImmutableArray<GpxWebLink> ToGpxLinks(List<string> aLinks)
    {
        return System.Collections.Immutable.ImmutableArray.CreateRange(aLinks.ConvertAll(l => new GpxWebLink(l, null, null)));
    }

    /// <summary>The addresses of GPX links, but the photo file's.</summary>
    static List<string> FromGpxLinks(System.Collections.Immutable.ImmutableArray<GpxWebLink> aLinks)
    {
        List<string> lLinks = new List<string>();
        foreach (GpxWebLink lLink in aLinks)
        {
            if (lLink.ContentType != PhotoLinkType)
            {
                lLinks.Add(lLink.HrefString);
            }
        }
        return lLinks;
    }

    /// <summary>
    /// The route or track extension aLocalName (GPX extensions v3) holding the display colour;
    /// null for the default colour.
    /// </summary>
    static List<System.Xml.Linq.XElement> DisplayColorExtension(string aLocalName, gdb.Color_t aColor)
    {
        return aColor == gdb.Color_t.Color_Default ? null : new List<System.Xml.Linq.XElement>
        {
            new System.Xml.Linq.XElement(GpxExtensionsV3 + aLocalName, new System.Xml.Linq.XElement(GpxExtensionsV3 + "DisplayColor", GpxDisplayColors[(int)aColor - 1])),
        };
    }

    /// <summary>The display colour that a route's or track's extensions name; Color_Default for none.</summary>
    static gdb.Color_t ReadDisplayColor(object aExtensions)
    {
        System.Xml.Linq.XElement lColor = FindExtensionElement(aExtensions, "DisplayColor");
        return (gdb.Color_t)(Array.IndexOf(GpxDisplayColors, lColor?.Value) + 1);
    }

    /// <summary>
    /// Stores a GPX route in the list through the route store (Module1.RouteStore.cs), named as
    /// in the file: a route point that is one of the file's waypoints (the same name and
    /// position) is that waypoint, any other is a waypoint of the route alone, outside the lists.
    /// </summary>
    static void StoreGpxRoute(int aListId, GpxRoute aRoute, List<GpxWaypoint> aStored, List<long> aStoredIds)
    {
        List<long> lPoints = new List<long>();
        foreach (GpxWaypoint lPoint in aRoute.Waypoints)
        {
            int lIndex = aStored.FindIndex(w => w.Name == lPoint.Name && w.Latitude.Value == lPoint.Latitude.Value && w.Longitude.Value == lPoint.Longitude.Value);
            lPoints.Add(lIndex >= 0 ? aStoredIds[lIndex] : (long)StoreGpxWaypoint(aListId, lPoint, false));
        }
        gdb.RouteId_t* lId = StoreNewRoute(FindListDisplayGroup(sLibraryFolderDatabase, &aListId), lPoints);
        if (lId == null)
        {
            return;
        }
        bc.RouteTag_t lTag = bc.RouteTag_t.Route(lId);
        if (!string.IsNullOrEmpty(aRoute.Name))
        {
            lTag.Name = aRoute.Name;
        }
        if (!string.IsNullOrEmpty(aRoute.Description ?? aRoute.Comment))
        {
            lTag.Notes = aRoute.Description ?? aRoute.Comment;
        }
        lTag.Links = FromGpxLinks(aRoute.Links);
        lTag.Color = ReadDisplayColor(aRoute.Extensions);
        bool lPlanned = false;
        for (int i = 0; i < aRoute.Waypoints.Count; i++)
        {
            System.Xml.Linq.XElement lPlanning = FindExtensionElement(aRoute.Waypoints[i].Extensions, "RoutePlanning");
            if (lPlanning != null)
            {
                bc.RouteWaypointTag_t lStop = lTag.ViaPoints[i];
                double? lLayover = (double?)lPlanning.Element(RoutePlanningNamespace + "Layover");
                lStop.LayoverTime = lLayover.HasValue ? TimeSpan.FromSeconds(lLayover.Value) : (TimeSpan?)null;
                lStop.DepartureTime = (DateTime?)lPlanning.Element(RoutePlanningNamespace + "DepartureTime");
                lStop.FullTank = (bool?)lPlanning.Element(RoutePlanningNamespace + "FullTank") == true;
                lStop.FuelOnBoard = (double?)lPlanning.Element(RoutePlanningNamespace + "FuelOnBoard");
                lStop.Speed = (double?)lPlanning.Element(RoutePlanningNamespace + "Speed");
                lPlanned = true;
            }
        }
        if (lPlanned)
        {
            lTag.SaveAsAutoRoute();
        }
    }

    /// <summary>
    /// The namespace of the program's route point extension, RoutePlanning: the layover in seconds,
    /// the departure time, the full tank, the fuel on board in litres and the speed in metres per
    /// second that were entered at the via point.
    /// </summary>
    static readonly System.Xml.Linq.XNamespace RoutePlanningNamespace = "urn:homeport:route-planning";

    /// <summary>
    /// The RoutePlanning extension of a stored route's native point: the planning values that are
    /// set there; null when none is.
    /// </summary>
    static System.Xml.Linq.XElement ToRoutePlanningElement(gdb.RouteWaypoint_t* aPoint)
    {
        Globals.FlagHolder* lLayover = (Globals.FlagHolder*)GetWaypointFieldAt240(aPoint);
        Globals.NativeSlotBase* lDeparture = (Globals.NativeSlotBase*)GetDepartureTime(aPoint);
        Globals.DepthSource* lFuel = (Globals.DepthSource*)GetWaypointFieldAt280(aPoint);
        Globals.DepthSource* lSpeed = (Globals.DepthSource*)GetWaypointFieldAt296(aPoint);
        System.Xml.Linq.XElement lPlanning = new System.Xml.Linq.XElement(RoutePlanningNamespace + "RoutePlanning",
            IsFlagSet(lLayover) ? new System.Xml.Linq.XElement(RoutePlanningNamespace + "Layover", GetTimeSpanSeconds((Globals.TimeSpan_t*)lLayover)) : null,
            IsQmFlagSet(lDeparture) ? new System.Xml.Linq.XElement(RoutePlanningNamespace + "DepartureTime", TimeToDateTime(GetSlotTime(lDeparture))) : null,
            IsFlagSet((Globals.Flag*)GetWaypointFieldAt312(aPoint)) ? new System.Xml.Linq.XElement(RoutePlanningNamespace + "FullTank", true) : null,
            IsFlagSet((Globals.FlagHolder*)lFuel) ? new System.Xml.Linq.XElement(RoutePlanningNamespace + "FuelOnBoard", *GetDoubleValue(lFuel)) : null,
            IsFlagSet((Globals.FlagHolder*)lSpeed) ? new System.Xml.Linq.XElement(RoutePlanningNamespace + "Speed", *GetDoubleValue(lSpeed)) : null);
        return lPlanning.HasElements ? lPlanning : null;
    }

    /// <summary>
    /// The element of the local name (of any namespace) among a GPX waypoint's extensions, as the
    /// package's default reader keeps them: "cache" the geocache element, "Depth" (and the other
    /// names of ToGpxWaypoint) an element of the GPX waypoint extension; null when there is none.
    /// </summary>
    static System.Xml.Linq.XElement FindExtensionElement(object aExtensions, string aLocalName)
    {
        if (aExtensions is IEnumerable<System.Xml.Linq.XElement> lElements)
        {
            foreach (System.Xml.Linq.XElement lElement in lElements)
            {
                foreach (System.Xml.Linq.XElement lFound in lElement.DescendantsAndSelf())
                {
                    if (lFound.Name.LocalName == aLocalName)
                    {
                        return lFound;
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
    /// The items (tags of stored waypoints, routes and tracks) as GPX waypoints, routes and tracks:
    /// each waypoint with its name, position, elevation, time, symbol, description, proximity,
    /// temperature, depth, display mode, address, phone, photo file and links, each route with its
    /// name, notes, links, colour and points (with their planning values), each track with its
    /// name, notes, links, colour and points (one segment). Items of other kinds, or with nothing
    /// stored, are left out.
    /// </summary>
    internal static void ToGpxItems(IEnumerable<bc.NamedIntf_t> aItems, List<GpxWaypoint> aWaypoints, List<GpxRoute> aRoutes, List<GpxTrack> aTracks)
    {
        foreach (bc.NamedIntf_t lItem in aItems)
        {
            if (lItem is bc.WaypointTag_t lTag)
            {
                gdb.Waypoint_t* lWaypoint = FindWaypoint(lTag.Id);
                if (lWaypoint != null)
                {
                    GpxWaypoint lGpx = ToGpxWaypoint(lWaypoint);
                    aWaypoints.Add(lGpx.WithLinks(lGpx.Links.AddRange(ToGpxLinks(lTag.Links))));
                }
            }
            else if (lItem is bc.RouteTag_t lRoute && FindRoute(lRoute.Id) != null)
            {
                List<GpxWaypoint> lPoints = new List<GpxWaypoint>();
                List<long> lRecords = GetStoredRouteRecords(lRoute.Id);
                List<long> lIds = GetStoredRoutePoints(lRoute.Id);
                for (int i = 0; i < lIds.Count; i++)
                {
                    gdb.Waypoint_t* lWaypoint = FindWaypoint((gdb.WaypointId_t*)lIds[i]);
                    if (lWaypoint != null)
                    {
                        GpxWaypoint lGpx = ToGpxWaypoint(lWaypoint);
                        System.Xml.Linq.XElement lPlanning = ToRoutePlanningElement((gdb.RouteWaypoint_t*)lRecords[i]);
                        if (lPlanning != null)
                        {
                            List<System.Xml.Linq.XElement> lExtensions = new List<System.Xml.Linq.XElement>((lGpx.Extensions as IEnumerable<System.Xml.Linq.XElement>) ?? new System.Xml.Linq.XElement[0]);
                            lExtensions.Add(lPlanning);
                            lGpx = lGpx.WithExtensions(lExtensions);
                        }
                        lPoints.Add(lGpx);
                    }
                }
                aRoutes.Add(new GpxRoute().WithName(ToManagedString(GetRouteName(FindRoute(lRoute.Id))))
                    .WithDescription(string.IsNullOrEmpty(lRoute.Notes) ? null : lRoute.Notes)
                    .WithLinks(ToGpxLinks(lRoute.Links))
                    .WithExtensions(DisplayColorExtension("RouteExtension", lRoute.Color))
                    .WithWaypoints(lPoints));
            }
            else if (lItem is bc.TrackTag_t lTrack && FindTrack(lTrack.Id) != null)
            {
                aTracks.Add(new GpxTrack().WithName(lTrack.Name)
                    .WithDescription(string.IsNullOrEmpty(lTrack.Notes) ? null : lTrack.Notes)
                    .WithLinks(ToGpxLinks(lTrack.Links))
                    .WithExtensions(DisplayColorExtension("TrackExtension", lTrack.Color))
                    .WithSegments(System.Collections.Immutable.ImmutableArray.Create(new GpxTrackSegment(new ImmutableGpxWaypointTable(ToGpxTrackPoints(lTrack.Id)), null))));
            }
        }
    }

    /// <summary>Writes the items (tags of stored waypoints, routes and tracks) as a GPX file at aPath.</summary>
    internal static void WriteGpxFile(string aPath, IEnumerable<bc.NamedIntf_t> aItems)
    {
        List<GpxWaypoint> lWaypoints = new List<GpxWaypoint>();
        List<GpxRoute> lRoutes = new List<GpxRoute>();
        List<GpxTrack> lTracks = new List<GpxTrack>();
        ToGpxItems(aItems, lWaypoints, lRoutes, lTracks);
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

    /// <summary>A stored waypoint as a GPX waypoint (a photo waypoint's file its link of the type image/jpeg).</summary>
    internal static GpxWaypoint ToGpxWaypoint(gdb.Waypoint_t* aWaypoint)
    {
        geo.Position_t* lPosition = GetWaypointPosition2(aWaypoint);
        double lLatitude = *(int*)lPosition / SemicirclesPerDegree;
        double lLongitude = *((int*)lPosition + 1) / SemicirclesPerDegree;
        WaypointDetails_t lDetails = GetWaypointDetails(aWaypoint) ?? new WaypointDetails_t();
        List<System.Xml.Linq.XElement> lExtensions = new List<System.Xml.Linq.XElement>();
        if (lDetails.mGeoCache != null)
        {
            lExtensions.Add(lDetails.mGeoCache);
        }
        System.Xml.Linq.XElement lAddress = new System.Xml.Linq.XElement(GpxExtensionsV3 + "Address", WaypointExtensionElement("StreetAddress", lDetails.mStreet),
            WaypointExtensionElement("City", lDetails.mCity), WaypointExtensionElement("State", lDetails.mState), WaypointExtensionElement("Country", lDetails.mCountry), WaypointExtensionElement("PostalCode", lDetails.mZip));
        gdb.DisplayMode_t lMode = *GetDisplayModePtr(aWaypoint);
        System.Xml.Linq.XElement lWaypointExtension = new System.Xml.Linq.XElement(GpxExtensionsV3 + "WaypointExtension", WaypointExtensionElement("Proximity", lDetails.mProximity),
            WaypointExtensionElement("Temperature", lDetails.mTemperature), WaypointExtensionElement("Depth", lDetails.mDepth),
            WaypointExtensionElement("DisplayMode", lMode == gdb.DisplayMode_t.kSymbolOnly ? null : GpxDisplayModes[(int)lMode]), lAddress.HasElements ? lAddress : null, WaypointExtensionElement("PhoneNumber", lDetails.mPhone));
        if (lWaypointExtension.HasElements)
        {
            lExtensions.Add(lWaypointExtension);
        }
        GpxWaypoint lGpx = new GpxWaypoint(new GpxLongitude(lLongitude), new GpxLatitude(lLatitude), lDetails.mElevation);
        return lGpx.WithName(ToManagedString(GetWaypointNameField(aWaypoint)))
            .WithTimestampUtc(lDetails.mTime)
            .WithSymbolText(lDetails.mSymbolName)
            .WithDescription(lDetails.mDescription)
            .WithLinks(lDetails.mPhotoPath == null ? System.Collections.Immutable.ImmutableArray<GpxWebLink>.Empty : System.Collections.Immutable.ImmutableArray.Create(new GpxWebLink(lDetails.mPhotoPath, null, PhotoLinkType)))
            .WithExtensions(lExtensions.Count == 0 ? null : lExtensions);
    }

    /// <summary>An element of the GPX waypoint extension holding aValue; null when aValue is null.</summary>
    static System.Xml.Linq.XElement WaypointExtensionElement(string aLocalName, object aValue)
    {
        return aValue == null ? null : new System.Xml.Linq.XElement(GpxExtensionsV3 + aLocalName, aValue);
    }
}
