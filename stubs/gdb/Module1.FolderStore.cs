// Stands in for the geographic database engine's folder database (the user file's tables of
// lists and folders, which these sources don't hold): it keeps the library's lists and folders in
// memory, each with its id, its parent folder's id (-1: the top of the library, under the 'all
// data' list) and its name, in a native list or folder item (gfi.Item_t: its id at +4, its name
// strings at +8 and +36) that the program reads through pointers, and the items (the program's
// waypoint, route, track and overlay tags) each list holds. Adding, renaming, moving and deleting
// a list or folder tells the program through the folder database's list and folder events, as
// the engine's table changes do, and has the library files written (Module1.LibraryFile.cs). The
// 'all data' list (id -1) holds every item of the library.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// One stored list or folder: its id, its parent folder's id, its native item (a gfi.List_t
    /// or gfi.Folder_t) and the data store of its tag.
    /// </summary>
    sealed class FolderStoreEntry_t
    {
        public int mId;
        public int mParentId;
        public gfi.Item_t* mItem;
        public bc.DataStore_t* mDataStore;
    }

    /// <summary>
    /// The lists and folders of one folder database (keyed by the address of its gfi.Database_t).
    /// </summary>
    sealed class FolderStore_t
    {
        public readonly Dictionary<int, FolderStoreEntry_t> mLists = new Dictionary<int, FolderStoreEntry_t>();
        public readonly Dictionary<int, FolderStoreEntry_t> mFolders = new Dictionary<int, FolderStoreEntry_t>();
        public int mNextId = 1;
        /// <summary>The items (their tags) of each list; those of the 'all data' list are every item.</summary>
        public readonly Dictionary<int, List<bc.NamedIntf_t>> mListItems = new Dictionary<int, List<bc.NamedIntf_t>>();
    }

    static readonly Dictionary<long, FolderStore_t> sFolderStores = new Dictionary<long, FolderStore_t>();

    /// <summary>The id of the list that stands for all the library's data.</summary>
    internal const int AllDataListId = -1;

    static FolderStore_t GetFolderStore(gfi.Database_t* aDatabase)
    {
        FolderStore_t lStore;
        if (!sFolderStores.TryGetValue((long)aDatabase, out lStore))
        {
            lStore = new FolderStore_t();
            sFolderStores[(long)aDatabase] = lStore;
        }
        return lStore;
    }

    static FolderStoreEntry_t FindFolderStoreEntry(gfi.Database_t* aDatabase, int aId, bool aIsFolder)
    {
        FolderStore_t lStore = GetFolderStore(aDatabase);
        FolderStoreEntry_t lEntry;
        (aIsFolder ? lStore.mFolders : lStore.mLists).TryGetValue(aId, out lEntry);
        return lEntry;
    }

    /// <summary>
    /// Stores a new list or folder: a zeroed native item of the type's size, its id at +4 and its
    /// name (gdb.Name_t: two wide strings, the name at +8, an empty one at +36).
    /// </summary>
    static FolderStoreEntry_t AddFolderStoreEntry(gfi.Database_t* aDatabase, int aId, int aParentId, bool aIsFolder, string aName)
    {
        FolderStore_t lStore = GetFolderStore(aDatabase);
        FolderStoreEntry_t lEntry = new FolderStoreEntry_t();
        lEntry.mId = aId;
        lEntry.mParentId = aParentId;
        lEntry.mItem = (gfi.Item_t*)NewZeroedBlock((uint)(aIsFolder ? sizeof(gfi.Folder_t) : sizeof(gfi.List_t)));
        *(int*)((byte*)lEntry.mItem + 4) = aId;
        InitEmptyNativeString((NativeStd.NativeString*)((byte*)lEntry.mItem + 36));
        NativeStd.NativeString* lName = GetNameString(ItemName(lEntry.mItem));
        InitEmptyNativeString(lName);
        AssignManagedString(lName, aName);
        (aIsFolder ? lStore.mFolders : lStore.mLists)[aId] = lEntry;
        MarkLibraryChanged();
        return lEntry;
    }

    static void FreeFolderStoreEntry(FolderStoreEntry_t aEntry)
    {
        if (aEntry.mDataStore != null)
        {
            RegisterDataStoreSource(aEntry.mDataStore, null);
        }
        ReleaseItem(aEntry.mItem);
        @delete(aEntry.mItem);
        aEntry.mItem = null;
    }

    /// <summary>
    /// aName, or the default name when it is empty; with aUniqueName a number is added when a
    /// list or folder of the same parent already has the name.
    /// </summary>
    static string MakeFolderItemName(FolderStore_t aStore, int aParentId, bool aUniqueName, string aName, string aDefaultName)
    {
        string lBase = string.IsNullOrEmpty(aName) ? GetResManager2().GetString(aDefaultName) : aName;
        if (!aUniqueName)
        {
            return lBase;
        }
        string lName = lBase;
        for (int i = 2; IsFolderItemNameTaken(aStore, aParentId, lName); i++)
        {
            lName = lBase + " " + i;
        }
        return lName;
    }

    static bool IsFolderItemNameTaken(FolderStore_t aStore, int aParentId, string aName)
    {
        List<FolderStoreEntry_t> lSiblings = new List<FolderStoreEntry_t>(aStore.mLists.Values);
        lSiblings.AddRange(aStore.mFolders.Values);
        foreach (FolderStoreEntry_t lEntry in lSiblings)
        {
            if (lEntry.mParentId == aParentId && lEntry.mItem != null && string.Compare(ToManagedString(GetNameString(ItemName(lEntry.mItem))), aName, System.StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The id of the folder that holds the stored list (aIsFolder false) or folder; -1 for the
    /// top of the library.
    /// </summary>
    internal static int GetFolderItemParent(bc.FolderDatabaseImpl_t* aDatabase, int aId, bool aIsFolder)
    {
        FolderStoreEntry_t lEntry = FindFolderStoreEntry(GetDatabase(aDatabase), aId, aIsFolder);
        return lEntry == null ? -1 : lEntry.mParentId;
    }

    /// <summary>
    /// Stores a new list in the folder aParentId (-1: the top of the library), makes its tag in
    /// the library tree and tells the program (RaiseListAdded). The list is named aName, or "New
    /// List" when that is empty; aUniqueName numbers a name its siblings already have.
    /// </summary>
    internal static bc.ListTag_t AddFolderList(bc.FolderDatabaseImpl_t* aDatabase, int aParentId, bool aUniqueName, string aName)
    {
        FolderStore_t lStore = GetFolderStore(GetDatabase(aDatabase));
        int lId = lStore.mNextId++;
        AddFolderStoreEntry(GetDatabase(aDatabase), lId, aParentId, false, MakeFolderItemName(lStore, aParentId, aUniqueName, aName, "New List"));
        bc.ListTag_t lList = new bc.ListTag_t(aDatabase, lId);
        RaiseListAdded(aDatabase, &lId);
        return lList;
    }

    /// <summary>
    /// Stores a new folder in the folder aParentId (-1: the top of the library), makes its tag
    /// and tells the program (RaiseFolderAdded); named as AddFolderList names lists.
    /// </summary>
    internal static bc.ListFolderTag_t AddListFolder(bc.FolderDatabaseImpl_t* aDatabase, int aParentId, bool aUniqueName, string aName)
    {
        FolderStore_t lStore = GetFolderStore(GetDatabase(aDatabase));
        int lId = lStore.mNextId++;
        AddFolderStoreEntry(GetDatabase(aDatabase), lId, aParentId, true, MakeFolderItemName(lStore, aParentId, aUniqueName, aName, "New List Folder"));
        bc.ListFolderTag_t lFolder = new bc.ListFolderTag_t(aDatabase, lId);
        RaiseFolderAdded(aDatabase, &lId);
        return lFolder;
    }

    /// <summary>
    /// Stores the new name of a list (aIsFolder false) or folder and tells the program.
    /// </summary>
    internal static void RenameFolderItem(bc.FolderDatabaseImpl_t* aDatabase, int aId, bool aIsFolder, string aName)
    {
        FolderStoreEntry_t lEntry = FindFolderStoreEntry(GetDatabase(aDatabase), aId, aIsFolder);
        if (lEntry == null)
        {
            return;
        }
        AssignManagedString(GetNameString(ItemName(lEntry.mItem)), aName);
        MarkLibraryChanged();
        if (aIsFolder)
        {
            RaiseFolderRenamed(aDatabase, &aId);
        }
        else
        {
            RaiseListRenamed(aDatabase, &aId);
        }
    }

    /// <summary>
    /// Deletes a stored list (aIsFolder false), or a folder with every list and folder in it, and
    /// tells the program of each (ListDeleted, ListFolderDeleted). Their items stay in the
    /// library ('all data'), unless aDeleteData: then they leave every list. The 'all data' list
    /// stays.
    /// </summary>
    internal static void DeleteFolderItem(bc.FolderDatabaseImpl_t* aDatabase, int aId, bool aIsFolder, bool aDeleteData)
    {
        FolderStore_t lStore = GetFolderStore(GetDatabase(aDatabase));
        FolderStoreEntry_t lEntry = FindFolderStoreEntry(GetDatabase(aDatabase), aId, aIsFolder);
        if (lEntry == null || (!aIsFolder && aId == AllDataListId))
        {
            return;
        }
        if (aIsFolder)
        {
            foreach (FolderStoreEntry_t lChild in new List<FolderStoreEntry_t>(lStore.mLists.Values))
            {
                if (lChild.mParentId == aId)
                {
                    DeleteFolderItem(aDatabase, lChild.mId, false, aDeleteData);
                }
            }
            foreach (FolderStoreEntry_t lChild in new List<FolderStoreEntry_t>(lStore.mFolders.Values))
            {
                if (lChild.mParentId == aId)
                {
                    DeleteFolderItem(aDatabase, lChild.mId, true, aDeleteData);
                }
            }
            lStore.mFolders.Remove(aId);
            GetListFolderEventsSource((Interop.ListFolderEventsHandle*)((byte*)aDatabase + 76)).OnListFolderDeleted(aId);
        }
        else
        {
            lStore.mLists.Remove(aId);
            RemoveListData(aDatabase, aId, aDeleteData);
            GetListEventsSource((Interop.ListEventsHandle*)((byte*)aDatabase + 72)).OnListDeleted(aId);
        }
        FreeFolderStoreEntry(lEntry);
        MarkLibraryChanged();
    }

    /// <summary>
    /// Moves a stored list (aIsFolder false) or folder into the folder aParentId (-1: the top of
    /// the library) and tells the program (ListMoved, ListFolderMoved), whose tags then follow.
    /// A folder is not moved into itself or a folder inside it; the 'all data' list stays.
    /// </summary>
    internal static void MoveFolderItem(bc.FolderDatabaseImpl_t* aDatabase, int aId, bool aIsFolder, int aParentId)
    {
        gfi.Database_t* lDatabase = GetDatabase(aDatabase);
        FolderStoreEntry_t lEntry = FindFolderStoreEntry(lDatabase, aId, aIsFolder);
        if (lEntry == null || (!aIsFolder && aId == AllDataListId) || (aParentId != -1 && FindFolderStoreEntry(lDatabase, aParentId, true) == null))
        {
            return;
        }
        for (int lAncestor = aParentId; aIsFolder && lAncestor != -1; lAncestor = FindFolderStoreEntry(lDatabase, lAncestor, true).mParentId)
        {
            if (lAncestor == aId)
            {
                return;
            }
        }
        lEntry.mParentId = aParentId;
        MarkLibraryChanged();
        if (aIsFolder)
        {
            GetListFolderEventsSource((Interop.ListFolderEventsHandle*)((byte*)aDatabase + 76)).OnListFolderMoved(aId, aParentId);
        }
        else
        {
            GetListEventsSource((Interop.ListEventsHandle*)((byte*)aDatabase + 72)).OnListMoved(aId, aParentId);
        }
    }

    /// <summary>
    /// Moves a library list or folder (aSource, a ListTag_t or ListFolderTag_t) into a library
    /// folder or the 'all data' list (aTarget) through the folder database; false when either is
    /// not of the library, and nothing is moved.
    /// </summary>
    internal static bool MoveLibraryGroup(bc.DisplayGroup_t aSource, bc.DisplayGroup_t aTarget)
    {
        int lParentId;
        if (sLibraryFolderDatabase == null)
        {
            return false;
        }
        if (aTarget is bc.ListFolderTag_t lFolder)
        {
            lParentId = lFolder.ListFolderId;
        }
        else if (aTarget is bc.ListTag_t lTargetList && lTargetList.ListId == AllDataListId)
        {
            lParentId = -1;
        }
        else
        {
            return false;
        }
        if (aSource is bc.ListTag_t lList)
        {
            MoveFolderItem(sLibraryFolderDatabase, lList.ListId, false, lParentId);
            return true;
        }
        if (aSource is bc.ListFolderTag_t lSourceFolder)
        {
            MoveFolderItem(sLibraryFolderDatabase, lSourceFolder.ListFolderId, true, lParentId);
            return true;
        }
        return false;
    }

    // ---- the items of the lists ----

    /// <summary>
    /// The folder database of the library (the one the program opened), for the calls that name
    /// a list by its id alone.
    /// </summary>
    static bc.FolderDatabaseImpl_t* sLibraryFolderDatabase;

    /// <summary>
    /// A row key of the data list for an item a list holds: the item's id, its kind and its name.
    /// </summary>
    sealed class FolderItemKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        public FolderItemKey_t(gdb.Key_t* aKey, bc.FolderDataListCache_t.KeyType_t aType, string aName)
            : base(aKey, aType)
        {
            DisplayName = aName;
        }
    }

    /// <summary>
    /// A new data store for the tag of a stored list (aIsFolder false) or folder: the data list
    /// reads from it the items of the list, of every list in the folder, or (the 'all data' list)
    /// every item of the library. The tag's handle deletes it.
    /// </summary>
    internal static bc.DataStore_t* NewFolderItemDataStore(bc.FolderDatabaseImpl_t* aDatabase, int aId, bool aIsFolder)
    {
        bc.DataStore_t* lStore = (bc.DataStore_t*)NewZeroedBlock((uint)sizeof(bc.DataStore_t));
        gfi.Database_t* lDatabase = GetDatabase(aDatabase);
        FolderStoreEntry_t lEntry = FindFolderStoreEntry(lDatabase, aId, aIsFolder);
        if (lEntry != null)
        {
            lEntry.mDataStore = lStore;
        }
        long lDatabaseAddress = (long)lDatabase;
        RegisterDataStoreSource(lStore, aKeys =>
        {
            foreach (bc.NamedIntf_t lItem in FolderItemsOf((gfi.Database_t*)lDatabaseAddress, aId, aIsFolder))
            {
                bc.FolderDataListCache_t.KeyTag_t lKey = MakeFolderItemKey(lItem);
                if (lKey != null)
                {
                    aKeys.Add(lKey);
                }
            }
        });
        return lStore;
    }

    /// <summary>
    /// The items of a list, or of every list in a folder and its folders, each once.
    /// </summary>
    static List<bc.NamedIntf_t> FolderItemsOf(gfi.Database_t* aDatabase, int aId, bool aIsFolder)
    {
        FolderStore_t lStore = GetFolderStore(aDatabase);
        List<bc.NamedIntf_t> lItems = new List<bc.NamedIntf_t>();
        List<bc.NamedIntf_t> lListItems;
        if (!aIsFolder)
        {
            if (lStore.mListItems.TryGetValue(aId, out lListItems))
            {
                lItems.AddRange(lListItems);
            }
            return lItems;
        }
        foreach (FolderStoreEntry_t lList in lStore.mLists.Values)
        {
            if (lList.mParentId == aId && lStore.mListItems.TryGetValue(lList.mId, out lListItems))
            {
                foreach (bc.NamedIntf_t lItem in lListItems)
                {
                    if (!lItems.Contains(lItem))
                    {
                        lItems.Add(lItem);
                    }
                }
            }
        }
        foreach (FolderStoreEntry_t lFolder in lStore.mFolders.Values)
        {
            if (lFolder.mParentId == aId)
            {
                foreach (bc.NamedIntf_t lItem in FolderItemsOf(aDatabase, lFolder.mId, true))
                {
                    if (!lItems.Contains(lItem))
                    {
                        lItems.Add(lItem);
                    }
                }
            }
        }
        return lItems;
    }

    /// <summary>
    /// The data list's key of an item: its id as the key, its kind and its name; null for a tag
    /// that is not user data.
    /// </summary>
    static bc.FolderDataListCache_t.KeyTag_t MakeFolderItemKey(bc.NamedIntf_t aItem)
    {
        if (aItem is bc.WaypointTag_t lWaypoint)
        {
            return new FolderItemKey_t((gdb.Key_t*)lWaypoint.Id, lWaypoint.IsGeotaggedPhoto ? bc.FolderDataListCache_t.KeyType_t.eGeotaggedPhoto : lWaypoint.HasGeocacheData ? bc.FolderDataListCache_t.KeyType_t.eGeoCache : bc.FolderDataListCache_t.KeyType_t.eWaypoint, lWaypoint.Name);
        }
        if (aItem is bc.RouteTag_t lRoute)
        {
            return new FolderItemKey_t((gdb.Key_t*)lRoute.Id, bc.FolderDataListCache_t.KeyType_t.eRoute, lRoute.Name);
        }
        if (aItem is bc.TrackTag_t lTrack)
        {
            return new FolderItemKey_t((gdb.Key_t*)lTrack.Id, bc.FolderDataListCache_t.KeyType_t.eTrack, lTrack.Name);
        }
        if (aItem is bc.KmlOverlayTag_t lKml)
        {
            return new FolderItemKey_t((gdb.Key_t*)lKml.Id, bc.FolderDataListCache_t.KeyType_t.eKovl, lKml.Name);
        }
        if (aItem is bc.JnxOverlayTag_t lJnx)
        {
            return new FolderItemKey_t((gdb.Key_t*)lJnx.Id, bc.FolderDataListCache_t.KeyType_t.eJovl, lJnx.Name);
        }
        return null;
    }

    static void AddFolderListItem(FolderStore_t aStore, int aListId, bc.NamedIntf_t aItem)
    {
        List<bc.NamedIntf_t> lItems;
        if (!aStore.mListItems.TryGetValue(aListId, out lItems))
        {
            lItems = new List<bc.NamedIntf_t>();
            aStore.mListItems[aListId] = lItems;
        }
        if (!lItems.Contains(aItem))
        {
            lItems.Add(aItem);
            MarkLibraryChanged();
        }
    }

    /// <summary>
    /// Puts the item a WaypointTag_t, RouteTag_t, TrackTag_t, KmlOverlayTag_t or JnxOverlayTag_t
    /// stands for into the library list aListId, and so into the 'all data' list (-1); false
    /// when the library has no such list or aUserDataTag is no user data.
    /// </summary>
    internal static bool AddItemToList(int aListId, object aUserDataTag)
    {
        bc.NamedIntf_t lItem = aUserDataTag as bc.NamedIntf_t;
        if (sLibraryFolderDatabase == null || lItem == null || MakeFolderItemKey(lItem) == null)
        {
            return false;
        }
        gfi.Database_t* lDatabase = GetDatabase(sLibraryFolderDatabase);
        if (FindFolderStoreEntry(lDatabase, aListId, false) == null)
        {
            return false;
        }
        FolderStore_t lStore = GetFolderStore(lDatabase);
        AddFolderListItem(lStore, aListId, lItem);
        AddFolderListItem(lStore, AllDataListId, lItem);
        return true;
    }

    /// <summary>
    /// Takes the item a user data tag stands for out of the library list aListId; taken out of
    /// the 'all data' list (-1), it leaves every list of the library.
    /// </summary>
    internal static void RemoveItemFromList(int aListId, object aUserDataTag)
    {
        if (sLibraryFolderDatabase == null)
        {
            return;
        }
        FolderStore_t lStore = GetFolderStore(GetDatabase(sLibraryFolderDatabase));
        foreach (KeyValuePair<int, List<bc.NamedIntf_t>> lList in lStore.mListItems)
        {
            if ((lList.Key == aListId || aListId == AllDataListId) && lList.Value.Remove(aUserDataTag as bc.NamedIntf_t))
            {
                MarkLibraryChanged();
            }
        }
    }

    /// <summary>
    /// Forgets the items of a deleted list; they stay in the 'all data' list, unless aDeleteData:
    /// then they leave every list.
    /// </summary>
    static void RemoveListData(bc.FolderDatabaseImpl_t* aDatabase, int aListId, bool aDeleteData)
    {
        FolderStore_t lStore = GetFolderStore(GetDatabase(aDatabase));
        List<bc.NamedIntf_t> lItems;
        if (lStore.mListItems.TryGetValue(aListId, out lItems))
        {
            lStore.mListItems.Remove(aListId);
            foreach (List<bc.NamedIntf_t> lOther in lStore.mListItems.Values)
            {
                if (aDeleteData)
                {
                    lOther.RemoveAll(lItems.Contains);
                }
            }
        }
    }

    /// <summary>
    /// Stores a copy of a list beside it (its name numbered, its items the same) and makes its
    /// tag, as AddFolderList does.
    /// </summary>
    internal static bc.ListTag_t DuplicateFolderList(bc.FolderDatabaseImpl_t* aDatabase, int aListId)
    {
        FolderStoreEntry_t lEntry = FindFolderStoreEntry(GetDatabase(aDatabase), aListId, false);
        if (lEntry == null || aListId == AllDataListId)
        {
            return null;
        }
        FolderStore_t lStore = GetFolderStore(GetDatabase(aDatabase));
        List<bc.NamedIntf_t> lItems;
        lStore.mListItems.TryGetValue(aListId, out lItems);
        // The copy's items are in place before the program hears of the new list.
        int lId = lStore.mNextId;
        if (lItems != null)
        {
            lStore.mListItems[lId] = new List<bc.NamedIntf_t>(lItems);
        }
        return AddFolderList(aDatabase, lEntry.mParentId, true, ToManagedString(GetNameString(ItemName(lEntry.mItem))));
    }

    /// <summary>
    /// The tags of the library lists (not the 'all data' list) that hold the item, and of the
    /// folders those lists are in.
    /// </summary>
    static List<bc.DisplayGroup_t> FolderListsHolding(object aItem)
    {
        List<bc.DisplayGroup_t> lGroups = new List<bc.DisplayGroup_t>();
        if (sLibraryFolderDatabase == null)
        {
            return lGroups;
        }
        gfi.Database_t* lDatabase = GetDatabase(sLibraryFolderDatabase);
        FolderStore_t lStore = GetFolderStore(lDatabase);
        foreach (KeyValuePair<int, List<bc.NamedIntf_t>> lList in lStore.mListItems)
        {
            int lId = lList.Key;
            if (lId == AllDataListId || !lList.Value.Contains(aItem as bc.NamedIntf_t))
            {
                continue;
            }
            AddHoldingGroup(lGroups, FindListDisplayGroup(sLibraryFolderDatabase, &lId));
            FolderStoreEntry_t lEntry = FindFolderStoreEntry(lDatabase, lId, false);
            for (int lFolderId = lEntry == null ? -1 : lEntry.mParentId; lFolderId != -1; lFolderId = FindFolderStoreEntry(lDatabase, lFolderId, true).mParentId)
            {
                AddHoldingGroup(lGroups, FindFolderDisplayGroup(sLibraryFolderDatabase, &lFolderId));
            }
        }
        return lGroups;
    }

    static void AddHoldingGroup(List<bc.DisplayGroup_t> aGroups, bc.DisplayGroup_t aGroup)
    {
        if (aGroup != null && !aGroups.Contains(aGroup))
        {
            aGroups.Add(aGroup);
        }
    }
}
