// Stands in for the geographic database engine's user files: the folder database of lists and
// folders (an SQLite user file), its repair and restore, the database built from the selection
// for export, the export itself, the shared data store, and the find engine's searches. The
// folder database keeps its lists and folders in memory (see Module1.FolderStore.cs) and in the
// library files of the program's data folder (Module1.LibraryFile.cs), read when it opens and when
// a backup is restored; nothing needs repair, no selection database is built, no search runs,
// and the events objects are the program's own. The export writes the selected list's or
// folder's items as a GPX file (Module1.GpxFiles.cs).

unsafe internal partial class Module1
{
    /// <summary>
    /// Opens the folder database: its database (at +4), its list and folder events (at +72 and
    /// +76), the library group its folders are found under (at +80) and the 'all data' list (id
    /// -1, at +84) that holds the top-level lists and folders; then the library kept in the data
    /// folder is read, and kept from here on as it changes. A database already open is left as it is.
    /// </summary>
    internal static void InitializeFolderDatabase(bc.FolderDatabaseImpl_t* aDatabase)
    {
        if (*(int*)((byte*)aDatabase + 4) != 0)
        {
            return;
        }
        gfi.Database_t* lDatabase = (gfi.Database_t*)NewZeroedBlock((uint)sizeof(gfi.Database_t));
        *(int*)((byte*)aDatabase + 4) = (int)lDatabase;
        sLibraryFolderDatabase = aDatabase;
        // Each handle is written as a pointer-wide slot, so they are written in order of offset.
        AssignListEvents((Interop.ListEventsHandle*)((byte*)aDatabase + 72), new bc.ListEventsImpl_t());
        AssignListFolderEvents((Interop.ListFolderEventsHandle*)((byte*)aDatabase + 76), new bc.ListFolderEventsImpl_t());
        bc.DisplayGroup_t lLibrary = GetFolderDatabase().Group;
        AllocDisplayGroupHandle((DisplayGroupHandle*)((byte*)aDatabase + 80), lLibrary);
        AddFolderStoreEntry(lDatabase, AllDataListId, -1, false, GetResManager2().GetString("All Data"));
        bc.ListTag_t lAllData = new bc.ListTag_t(aDatabase, AllDataListId);
        AllocDisplayGroupHandle((DisplayGroupHandle*)((byte*)aDatabase + 84), lAllData);
        lAllData.SetParent(lLibrary);
        GetDisplayGroupManager().AddDisplayGroup(lAllData, false);
        ReadLibrary();
        WatchLibraryChanges();
    }

    /// <summary>
    /// Restores the folder database from its backup, whose files are back in the data folder:
    /// the library's lists, folders and items give way to those the library files hold. Run on
    /// the program's window thread (the restore runs on a worker).
    /// </summary>
    internal static void RestoreFolderDatabase(bc.FolderDatabase_t aDatabase)
    {
        RunOnWindowThread(() =>
        {
            ClearLibrary();
            ReadLibrary();
        });
    }

    /// <summary>
    /// Recreates the user's SQLite file; the stand-in keeps none.
    /// </summary>
    internal static void InitializeSqliteDatabase_UserFile(sql.DBManager_t* aManager)
    {
    }

    /// <summary>
    /// The stored list with the id, or null when the database stores none.
    /// </summary>
    internal static gfi.List_t* FindFolderList(gfi.Database_t* aDatabase, int* aListId)
    {
        FolderStoreEntry_t lEntry = FindFolderStoreEntry(aDatabase, *aListId, false);
        return lEntry == null ? null : (gfi.List_t*)lEntry.mItem;
    }

    internal static gfi.Folder_t* FindFolder(gfi.Database_t* aDatabase, int* aFolderId)
    {
        FolderStoreEntry_t lEntry = FindFolderStoreEntry(aDatabase, *aFolderId, true);
        return lEntry == null ? null : (gfi.Folder_t*)lEntry.mItem;
    }

    /// <summary>
    /// Writes the selected data into aDatabase; the engine's database holds none of it here.
    /// </summary>
    internal static void BuildSelectionDatabase(bc.SelectionImpl_t* aSelection, gdb.Database_t* aDatabase)
    {
    }

    /// <summary>
    /// Exports the selected library list's or folder's items to a GPX file the user names
    /// (Module1.GpxFiles.cs); the engine's own file formats are not in these sources.
    /// </summary>
    internal static void ExportSelectionAs()
    {
        bc.DisplayGroup_t lGroup = GetSelection().SelectedDisplayGroup();
        if (!(lGroup is bc.ListTag_t) && !(lGroup is bc.ListFolderTag_t))
        {
            return;
        }
        using (System.Windows.Forms.SaveFileDialog lDialog = new System.Windows.Forms.SaveFileDialog())
        {
            lDialog.Title = GetResManager2().GetString("Export");
            lDialog.Filter = "GPX (*.gpx)|*.gpx";
            lDialog.DefaultExt = "gpx";
            lDialog.FileName = lGroup.Name + ".gpx";
            if (lDialog.ShowDialog(GetMainForm()) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            WriteGpxFile(lDialog.FileName, lGroup);
        }
    }

    static bc.DataStore_t* sDataStore;

    /// <summary>
    /// The shared data store of the library's groups.
    /// </summary>
    internal static bc.DataStore_t* DataStorePtr()
    {
        if (sDataStore == null)
        {
            sDataStore = (bc.DataStore_t*)NewZeroedBlock((uint)System.Math.Max(sizeof(bc.DataStore_t), 4));
        }
        return sDataStore;
    }

    // ---- the find engine ----

    internal static bool IsFindManagerSearching(fnd.Manager_t* aManager) => false;

    internal static void StopFindManagerSearches(fnd.Manager_t* aManager)
    {
    }

    internal static bc.FindExtentsEvents_t GetFindExtentsEvents(bc.FindExtentsImpl_t* aImpl)
    {
        return Native.Singleton_t<bc.FindExtentsEventsImpl_t>.Instance;
    }

    /// <summary>
    /// An adventure received from a device owns nothing the program allocated.
    /// </summary>
    internal static void DestroyDeviceAdventure(gdx.Adventure_t* aAdventure)
    {
    }

    /// <summary>
    /// The library's lists that hold aItem (a waypoint, route, track or overlay tag) and their
    /// folders, as the folder database keeps the membership of its lists (Module1.FolderStore.cs).
    /// </summary>
    internal static System.Collections.Generic.List<bc.DisplayGroup_t> GroupsReferencing(object aItem)
    {
        return FolderListsHolding(aItem);
    }

    /// <summary>
    /// Whether a data store holds no data to send or receive: only the library's lists and
    /// folders hold any here.
    /// </summary>
    internal static bool IsDataStoreEmpty(bc.DataStore_t* aStore)
    {
        System.Collections.Generic.List<bc.FolderDataListCache_t.KeyTag_t> lKeys = new System.Collections.Generic.List<bc.FolderDataListCache_t.KeyTag_t>();
        CollectDataStoreKeys(aStore, lKeys);
        return lKeys.Count == 0;
    }
}
