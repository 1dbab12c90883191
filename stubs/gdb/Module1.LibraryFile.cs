// Stands in for the folder database's user file (the engine's SQLite file of the library, which
// these sources don't hold): the library is kept in the program's data folder as three open
// files, Library.gpx (every item of 'all data': its waypoints, geotagged photos, routes and tracks
// with their notes, links, display mode and colour, written and read through Module1.GpxFiles.cs),
// Library.kml (its KML overlays: each one's name, draw order, image file and box, a ground overlay
// as the import reads them, Module1.KmlOverlays.cs) and Library.xml (the folders and lists, each
// with its parent and name, and the items each list holds, by their place among the GPX file's
// waypoints, routes or tracks or the KML file's overlays). They are written once the program is
// idle after a change of the library or of a stored item, and at exit; read when the folder
// database opens (the start) and again when a backup is restored, which first takes the
// library's lists, folders and items away.

using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

unsafe internal partial class Module1
{
    static bool sLibraryChanged;
    static bool sLibraryReading;
    static bool sLibraryWatched;

    internal static string LibraryXmlPath => Path.Combine(bc.XmlUtility_t.cSettingsPath, "Library.xml");

    internal static string LibraryGpxPath => Path.Combine(bc.XmlUtility_t.cSettingsPath, "Library.gpx");

    internal static string LibraryKmlPath => Path.Combine(bc.XmlUtility_t.cSettingsPath, "Library.kml");

    static readonly XNamespace Kml = "http://www.opengis.net/kml/2.2";

    /// <summary>The library or a stored item changed: it is written once the program is idle.</summary>
    static void MarkLibraryChanged()
    {
        if (!sLibraryReading)
        {
            sLibraryChanged = true;
        }
    }

    /// <summary>
    /// Writes the library when the program is idle after a change, and at exit; a change of a
    /// stored waypoint, route, track or KML overlay (the database's events), of a route's colour
    /// or of an overlay's name or draw order (their tags' events) is a change of the library.
    /// </summary>
    static void WatchLibraryChanges()
    {
        if (sLibraryWatched)
        {
            return;
        }
        sLibraryWatched = true;
        bc.DatabaseEvents_t lEvents = GetSelection().DatabaseEvents();
        lEvents.WaypointInsert += (aId, aValue) => MarkLibraryChanged();
        lEvents.WaypointUpdate += (aId, aValue) => MarkLibraryChanged();
        lEvents.WaypointErase += aId => MarkLibraryChanged();
        lEvents.RouteInsert += (aId, aValue) =>
        {
            MarkLibraryChanged();
            WatchItemChanges(bc.RouteTag_t.Route(aId));
        };
        lEvents.RouteUpdate += (aId, aValue) => MarkLibraryChanged();
        lEvents.RouteErase += aId => MarkLibraryChanged();
        lEvents.TrackInsert += (aId, aValue) => MarkLibraryChanged();
        lEvents.TrackUpdate += (aId, aValue) => MarkLibraryChanged();
        lEvents.TrackErase += aId => MarkLibraryChanged();
        lEvents.KmlOverlayDataInsert += (aId, aValue, aGroundOverlays) =>
        {
            MarkLibraryChanged();
            WatchItemChanges(bc.KmlOverlayTag_t.Overlay(aId));
        };
        lEvents.KmlOverlayDataUpdate += (aId, aValue) => MarkLibraryChanged();
        lEvents.KmlOverlayDataErase += aId => MarkLibraryChanged();
        List<bc.NamedIntf_t> lAll;
        if (GetFolderStore(GetDatabase(sLibraryFolderDatabase)).mListItems.TryGetValue(AllDataListId, out lAll))
        {
            lAll.ForEach(WatchItemChanges);
        }
        System.Windows.Forms.Application.Idle += (aSender, aArgs) =>
        {
            if (sLibraryChanged)
            {
                SaveLibrary();
            }
        };
        System.Windows.Forms.Application.ApplicationExit += (aSender, aArgs) =>
        {
            if (sLibraryChanged)
            {
                SaveLibrary();
            }
        };
    }

    /// <summary>
    /// A change of a route's colour or of a KML overlay's name or draw order, which only their
    /// tags hear of, is a change of the library.
    /// </summary>
    static void WatchItemChanges(bc.NamedIntf_t aItem)
    {
        if (aItem is bc.RouteTag_t lRoute)
        {
            lRoute.ColorChanged += (aSender, aArgs) => MarkLibraryChanged();
        }
        else if (aItem is bc.KmlOverlayTag_t lOverlay)
        {
            lOverlay.NameChanged += (aSender, aArgs) => MarkLibraryChanged();
            lOverlay.DrawOrderChanged += (aSender, aArgs) => MarkLibraryChanged();
        }
    }

    /// <summary>
    /// The items of 'all data' that the library files keep, in the order they write them: the
    /// stored waypoints, then routes, then tracks (the GPX file), then KML overlays (the KML file).
    /// </summary>
    static List<bc.NamedIntf_t> SavedLibraryItems(FolderStore_t aStore)
    {
        List<bc.NamedIntf_t> lItems = new List<bc.NamedIntf_t>();
        List<bc.NamedIntf_t> lAll;
        if (!aStore.mListItems.TryGetValue(AllDataListId, out lAll))
        {
            return lItems;
        }
        lItems.AddRange(lAll.FindAll(i => i is bc.WaypointTag_t lWaypoint && FindWaypoint(lWaypoint.Id) != null));
        lItems.AddRange(lAll.FindAll(i => i is bc.RouteTag_t lRoute && FindRoute(lRoute.Id) != null));
        lItems.AddRange(lAll.FindAll(i => i is bc.TrackTag_t lTrack && FindTrack(lTrack.Id) != null));
        lItems.AddRange(lAll.FindAll(i => i is bc.KmlOverlayTag_t lOverlay && FindKmlGroundOverlay(lOverlay.Id) != null));
        return lItems;
    }

    /// <summary>The kind of a kept item: "w", "r", "t" or "k" (a KML overlay).</summary>
    static string SavedItemKind(bc.NamedIntf_t aItem)
    {
        return aItem is bc.WaypointTag_t ? "w" : aItem is bc.RouteTag_t ? "r" : aItem is bc.TrackTag_t ? "t" : "k";
    }

    /// <summary>
    /// Where an item stands in the library files: "w", "r", "t" or "k" and its place among those.
    /// </summary>
    static string SavedItemPlace(List<bc.NamedIntf_t> aSaved, bc.NamedIntf_t aItem)
    {
        string lKind = SavedItemKind(aItem);
        int lPlace = 0;
        foreach (bc.NamedIntf_t lItem in aSaved)
        {
            if (lItem == aItem)
            {
                return lKind + lPlace;
            }
            if (SavedItemKind(lItem) == lKind)
            {
                lPlace++;
            }
        }
        return null;
    }

    /// <summary>
    /// Writes the library's items to Library.gpx and Library.kml and its folders and lists to
    /// Library.xml in the program's data folder.
    /// </summary>
    internal static void SaveLibrary()
    {
        sLibraryChanged = false;
        if (sLibraryFolderDatabase == null)
        {
            return;
        }
        FolderStore_t lStore = GetFolderStore(GetDatabase(sLibraryFolderDatabase));
        List<bc.NamedIntf_t> lSaved = SavedLibraryItems(lStore);
        XElement lRoot = new XElement("Library");
        foreach (FolderStoreEntry_t lFolder in lStore.mFolders.Values)
        {
            lRoot.Add(new XElement("Folder", new XAttribute("Id", lFolder.mId), new XAttribute("Parent", lFolder.mParentId),
                new XAttribute("Name", ToManagedString(GetNameString(ItemName(lFolder.mItem))))));
        }
        foreach (FolderStoreEntry_t lList in lStore.mLists.Values)
        {
            if (lList.mId == AllDataListId)
            {
                continue;
            }
            XElement lElement = new XElement("List", new XAttribute("Id", lList.mId), new XAttribute("Parent", lList.mParentId),
                new XAttribute("Name", ToManagedString(GetNameString(ItemName(lList.mItem)))));
            List<bc.NamedIntf_t> lItems;
            if (lStore.mListItems.TryGetValue(lList.mId, out lItems))
            {
                foreach (bc.NamedIntf_t lItem in lItems)
                {
                    string lPlace = SavedItemPlace(lSaved, lItem);
                    if (lPlace != null)
                    {
                        lElement.Add(new XElement("Item", lPlace));
                    }
                }
            }
            lRoot.Add(lElement);
        }
        WriteGpxFile(LibraryGpxPath, lSaved);
        WriteKmlOverlays(LibraryKmlPath, lSaved);
        new XDocument(lRoot).Save(LibraryXmlPath);
    }

    /// <summary>
    /// Writes the KML overlays among the items as the ground overlays of a KML file at aPath: each
    /// one's name, draw order, image file and box.
    /// </summary>
    static void WriteKmlOverlays(string aPath, List<bc.NamedIntf_t> aItems)
    {
        XElement lDocument = new XElement(Kml + "Document");
        foreach (bc.NamedIntf_t lItem in aItems)
        {
            bc.KmlOverlayTag_t lTag = lItem as bc.KmlOverlayTag_t;
            KmlGroundOverlay_t lOverlay = lTag == null ? null : FindKmlGroundOverlay(lTag.Id);
            if (lOverlay != null)
            {
                lDocument.Add(new XElement(Kml + "GroundOverlay", new XElement(Kml + "name", lTag.Name), new XElement(Kml + "drawOrder", lTag.DrawOrder),
                    new XElement(Kml + "Icon", new XElement(Kml + "href", lOverlay.mImagePath)),
                    new XElement(Kml + "LatLonBox", new XElement(Kml + "north", lOverlay.mNorth), new XElement(Kml + "south", lOverlay.mSouth),
                        new XElement(Kml + "east", lOverlay.mEast), new XElement(Kml + "west", lOverlay.mWest))));
            }
        }
        new XDocument(new XElement(Kml + "kml", lDocument)).Save(aPath);
    }

    /// <summary>
    /// Reads the library kept in the data folder into the folder database: the GPX file's items
    /// and the KML file's overlays (read as the import reads them, with their draw order) into
    /// 'all data', then the folders (each after its parent) and the lists with their items.
    /// Nothing is read when there is no library file.
    /// </summary>
    internal static void ReadLibrary()
    {
        if (sLibraryFolderDatabase == null || !File.Exists(LibraryXmlPath))
        {
            return;
        }
        XElement lRoot;
        try
        {
            lRoot = XDocument.Load(LibraryXmlPath).Root;
        }
        catch (System.Xml.XmlException)
        {
            return;
        }
        gfi.Database_t* lDatabase = GetDatabase(sLibraryFolderDatabase);
        FolderStore_t lStore = GetFolderStore(lDatabase);
        sLibraryReading = true;
        try
        {
            // the items the GPX file adds to 'all data', by kind in the file's order
            List<bc.NamedIntf_t> lAll;
            lStore.mListItems.TryGetValue(AllDataListId, out lAll);
            int lBefore = lAll == null ? 0 : lAll.Count;
            NetTopologySuite.IO.GpxFile lFile = File.Exists(LibraryGpxPath) ? ReadGpxFile(LibraryGpxPath) : null;
            if (lFile != null)
            {
                StoreGpxFile(lFile, AllDataListId);
            }
            List<KmlGroundOverlay_t> lOverlays = File.Exists(LibraryKmlPath) ? ReadKmlGroundOverlays(LibraryKmlPath) : null;
            if (lOverlays != null)
            {
                StoreKmlGroundOverlays(AllDataListId, lOverlays);
                int lOverlay = 0;
                foreach (XElement lGroundOverlay in XDocument.Load(LibraryKmlPath).Root.Descendants(Kml + "GroundOverlay"))
                {
                    bc.KmlOverlayTag_t.Overlay((gdb.KmlOverlayDataId_t*)lOverlays[lOverlay++].mId).DrawOrder = (int)lGroundOverlay.Element(Kml + "drawOrder");
                }
            }
            Dictionary<string, bc.NamedIntf_t> lPlaces = new Dictionary<string, bc.NamedIntf_t>();
            List<bc.NamedIntf_t> lRead = lStore.mListItems.TryGetValue(AllDataListId, out lAll) ? lAll.GetRange(lBefore, lAll.Count - lBefore) : new List<bc.NamedIntf_t>();
            foreach (string lKind in new[] { "w", "r", "t", "k" })
            {
                int lPlace = 0;
                foreach (bc.NamedIntf_t lItem in lRead)
                {
                    if (SavedItemKind(lItem) == lKind)
                    {
                        lPlaces[lKind + lPlace++] = lItem;
                    }
                }
            }

            // the folders, each once its parent is there; the new ids of the file's ids
            Dictionary<int, int> lFolderIds = new Dictionary<int, int> { { -1, -1 } };
            List<XElement> lFolders = new List<XElement>(lRoot.Elements("Folder"));
            for (bool lAdded = true; lAdded && lFolders.Count > 0;)
            {
                lAdded = false;
                foreach (XElement lFolder in new List<XElement>(lFolders))
                {
                    int lParent;
                    if (lFolderIds.TryGetValue((int)lFolder.Attribute("Parent"), out lParent))
                    {
                        lFolderIds[(int)lFolder.Attribute("Id")] = AddListFolder(sLibraryFolderDatabase, lParent, false, (string)lFolder.Attribute("Name")).ListFolderId;
                        lFolders.Remove(lFolder);
                        lAdded = true;
                    }
                }
            }
            foreach (XElement lList in lRoot.Elements("List"))
            {
                int lParent;
                if (!lFolderIds.TryGetValue((int)lList.Attribute("Parent"), out lParent))
                {
                    lParent = -1;
                }
                // the list's items are in place before the program hears of the list
                List<bc.NamedIntf_t> lItems = new List<bc.NamedIntf_t>();
                foreach (XElement lItem in lList.Elements("Item"))
                {
                    bc.NamedIntf_t lNamed;
                    if (lPlaces.TryGetValue(lItem.Value, out lNamed) && !lItems.Contains(lNamed))
                    {
                        lItems.Add(lNamed);
                    }
                }
                lStore.mListItems[lStore.mNextId] = lItems;
                AddFolderList(sLibraryFolderDatabase, lParent, false, (string)lList.Attribute("Name"));
            }
        }
        finally
        {
            sLibraryReading = false;
        }
    }

    /// <summary>
    /// Takes every list and folder of the library away, and every waypoint, route, track and KML
    /// overlay of 'all data' out of the store, as before a restore.
    /// </summary>
    static void ClearLibrary()
    {
        FolderStore_t lStore = GetFolderStore(GetDatabase(sLibraryFolderDatabase));
        List<bc.NamedIntf_t> lAll;
        if (lStore.mListItems.TryGetValue(AllDataListId, out lAll))
        {
            EraseStoredItems(new List<bc.NamedIntf_t>(lAll));
        }
        foreach (FolderStoreEntry_t lFolder in new List<FolderStoreEntry_t>(lStore.mFolders.Values))
        {
            if (lFolder.mParentId == -1)
            {
                DeleteFolderItem(sLibraryFolderDatabase, lFolder.mId, true, true);
            }
        }
        foreach (FolderStoreEntry_t lList in new List<FolderStoreEntry_t>(lStore.mLists.Values))
        {
            if (lList.mId != AllDataListId)
            {
                DeleteFolderItem(sLibraryFolderDatabase, lList.mId, false, true);
            }
        }
        if (lStore.mListItems.TryGetValue(AllDataListId, out lAll))
        {
            lAll.Clear();
        }
    }
}
