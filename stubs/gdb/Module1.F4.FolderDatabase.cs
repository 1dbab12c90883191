// Stands in for the geographic database engine's user files: the folder database of lists and
// folders (an SQLite user file), its repair and restore, the database built from the selection
// for export, the export itself, the shared data store, and the find engine's searches. The
// stand-in keeps no files: the folder database holds no list or folder of its own (the lists and
// folders the program shows are its managed tags), nothing needs repair, no selection is written
// out, no search runs, and the events objects are the program's own.

unsafe internal partial class Module1
{
    /// <summary>
    /// Opens the folder database; the stand-in has no file to open.
    /// </summary>
    internal static void InitializeFolderDatabase(bc.FolderDatabaseImpl_t* aDatabase)
    {
    }

    /// <summary>
    /// Restores the folder database from its backup; the stand-in keeps no file to restore.
    /// </summary>
    internal static void RestoreFolderDatabase(bc.FolderDatabase_t aDatabase)
    {
    }

    /// <summary>
    /// Recreates the user's SQLite file; the stand-in keeps none.
    /// </summary>
    internal static void InitializeSqliteDatabase_UserFile(sql.DBManager_t* aManager)
    {
    }

    /// <summary>
    /// The stored list with the id; the stand-in's database stores none.
    /// </summary>
    internal static gfi.List_t* FindFolderList(gfi.Database_t* aDatabase, int* aListId) => null;

    internal static gfi.Folder_t* FindFolder(gfi.Database_t* aDatabase, int* aFolderId) => null;

    /// <summary>
    /// Writes the selected data into aDatabase; the engine's database holds none of it here.
    /// </summary>
    internal static void BuildSelectionDatabase(bc.SelectionImpl_t* aSelection, gdb.Database_t* aDatabase)
    {
    }

    /// <summary>
    /// Exports the selection to a file the user chooses; the engine's file formats are not in
    /// these sources, so nothing is exported.
    /// </summary>
    internal static void ExportSelectionAs()
    {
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
    /// The library's lists and folders that hold aItem (a waypoint, route, track or overlay tag).
    /// The folder database keeps the membership of its lists; the stand-in's holds none.
    /// </summary>
    internal static System.Collections.Generic.List<bc.DisplayGroup_t> GroupsReferencing(object aItem)
    {
        return new System.Collections.Generic.List<bc.DisplayGroup_t>();
    }

    /// <summary>
    /// Whether a data store holds no data to send or receive; the engine's stores hold none here.
    /// </summary>
    internal static bool IsDataStoreEmpty(bc.DataStore_t* aStore) => true;
}
