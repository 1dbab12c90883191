// Stands in for the folder database's user file (the engine's SQLite file of the library, which
// these sources don't hold): the library is kept in the program's data folder as two open files,
// Library.gpx (every item of 'all data': its waypoints, routes and tracks, written and read through
// Module1.GpxFiles.cs) and Library.xml (the folders and lists, each with its parent and name, and
// the items each list holds, by their place among the GPX file's waypoints, routes or tracks).
// They are written once the program is idle after a change of the library or of a stored item,
// and at exit; read when the folder database opens (the start) and again when a backup is
// restored, which first takes the library's lists, folders and items away. Overlays and photos
// are not kept.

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
    /// stored waypoint, route or track (the database's events) is a change of the library.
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
        lEvents.RouteInsert += (aId, aValue) => MarkLibraryChanged();
        lEvents.RouteUpdate += (aId, aValue) => MarkLibraryChanged();
        lEvents.RouteErase += aId => MarkLibraryChanged();
        lEvents.TrackInsert += (aId, aValue) => MarkLibraryChanged();
        lEvents.TrackUpdate += (aId, aValue) => MarkLibraryChanged();
        lEvents.TrackErase += aId => MarkLibraryChanged();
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
    /// The items of 'all data' that the GPX file keeps, in the order it writes them: the stored
    /// waypoints, then routes, then tracks.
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
        return lItems;
    }

    /// <summary>Where an item stands in the GPX file: "w", "r" or "t" and its place among those.</summary>
    static string SavedItemPlace(List<bc.NamedIntf_t> aSaved, bc.NamedIntf_t aItem)
    {
        string lKind = aItem is bc.WaypointTag_t ? "w" : aItem is bc.RouteTag_t ? "r" : "t";
        int lPlace = 0;
        foreach (bc.NamedIntf_t lItem in aSaved)
        {
            if (lItem == aItem)
            {
                return lKind + lPlace;
            }
            if ((lItem is bc.WaypointTag_t ? "w" : lItem is bc.RouteTag_t ? "r" : "t") == lKind)
            {
                lPlace++;
            }
        }
        return null;
    }

    /// <summary>
    /// Writes the library's items to Library.gpx and its folders and lists to Library.xml in the
    /// program's data folder.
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
        new XDocument(lRoot).Save(LibraryXmlPath);
    }

    /// <summary>
    /// Reads the library kept in the data folder into the folder database: the GPX file's items
    /// into 'all data', then the folders (each after its parent) and the lists with their items.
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
            Dictionary<string, bc.NamedIntf_t> lPlaces = new Dictionary<string, bc.NamedIntf_t>();
            List<bc.NamedIntf_t> lRead = lStore.mListItems.TryGetValue(AllDataListId, out lAll) ? lAll.GetRange(lBefore, lAll.Count - lBefore) : new List<bc.NamedIntf_t>();
            foreach (string lKind in new[] { "w", "r", "t" })
            {
                int lPlace = 0;
                foreach (bc.NamedIntf_t lItem in lRead)
                {
                    if ((lItem is bc.WaypointTag_t ? "w" : lItem is bc.RouteTag_t ? "r" : "t") == lKind)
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
    /// Takes every list and folder of the library away, and every waypoint, route and track of
    /// 'all data' out of the store, as before a restore.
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
