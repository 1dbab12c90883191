// Stands in for the native device engine: the device registry, the card map indexing and GPI file
// workers, the transfer algorithms that talk to GPS units, memory cards and base stations, the
// device software updates (the web updater and the update records) and the custom POI (GPI) file
// manager. It keeps what the program hands it (registered devices, queued work, enabled files)
// and gives it back; no device protocol runs here, so no transfer moves data, no base station
// answers and no update is found. The GPI file manager's files are the .gpi files of the
// connected folder devices (stubs/devices/Module1.FolderDevice.cs), with their names, sizes,
// dates and device, each enabled until it is disabled; their contents are not read.

using System;
using System.Collections.Generic;
using System.Text;

unsafe internal partial class Module1
{
    // ---- the device registry ----

    static readonly List<bc.Device_t> sRegisteredDevices = new List<bc.Device_t>();
    static readonly List<bc.BaseStationGps_t> sRegisteredBaseStations = new List<bc.BaseStationGps_t>();

    internal static void RegisterDevice(bc.Device_t aDevice)
    {
        lock (sRegisteredDevices)
        {
            if (!sRegisteredDevices.Contains(aDevice))
            {
                sRegisteredDevices.Add(aDevice);
            }
        }
    }

    internal static void RegisterBaseStation(bc.BaseStationGps_t aBaseStation)
    {
        lock (sRegisteredBaseStations)
        {
            if (!sRegisteredBaseStations.Contains(aBaseStation))
            {
                sRegisteredBaseStations.Add(aBaseStation);
            }
        }
    }

    /// <summary>
    /// The engine watches a new device group for the device's data; nothing is watched here.
    /// </summary>
    internal static void OnDeviceGroupCreated(bc.Device_t aDevice)
    {
    }

    static readonly List<bc.MapDevice_t> sCardMapIndexingQueue = new List<bc.MapDevice_t>();
    static readonly List<bc.DataDevice_t> sGpiFileTransferQueue = new List<bc.DataDevice_t>();

    /// <summary>
    /// Queues a card for map indexing; the indexing worker of the engine does not run here, so
    /// the card stays queued.
    /// </summary>
    internal static void QueueCardMapIndexing(bc.CardInstall_t* aWorker, bc.MapDevice_t aDevice)
    {
        lock (sCardMapIndexingQueue)
        {
            sCardMapIndexingQueue.Add(aDevice);
        }
    }

    internal static void QueueGpiFileTransfer(bc.GpiFileTransfer_t* aWorker, bc.DataDevice_t aDevice)
    {
        lock (sGpiFileTransferQueue)
        {
            sGpiFileTransferQueue.Add(aDevice);
        }
    }

    /// <summary>
    /// The device a shared device pointer refers to: the pointer in its first word.
    /// </summary>
    internal static gdx.Device_t* GetDevice(Globals.DeviceBlock* aBlock) => *(gdx.Device_t**)aBlock;

    /// <summary>
    /// The item a shared GPI file pointer refers to: the pointer in its first word.
    /// </summary>
    internal static Native.GpiFileManagerItem_t* GetManagerItem(Globals.NativeGpiFile* aFile) => *(Native.GpiFileManagerItem_t**)aFile;

    // ---- transfers ----

    /// <summary>
    /// No abort handler: a progress control made with it cannot be aborted from the engine side.
    /// </summary>
    internal static Native.AbortIntf_t* GetNoAbortHandler() => null;

    internal static Native.ProgressControl_t.Listener_t GetNoProgressListener() => null;

    /// <summary>
    /// Starts a transfer between the program's data and a device. No device protocol runs here,
    /// so nothing is transferred.
    /// </summary>
    internal static void StartTransfer<TDirection>(void* aAlgorithm, void* aData, TDirection aDirection, bool aFlag)
    {
    }

    internal static void StartSyncTransfer<TDirection>(void* aAlgorithm, void* aData, TDirection aDirection, bool aFlag)
    {
    }

    internal static void StartSyncTransfer<TDirection>(void* aAlgorithm, void* aData, void* aAdvancedInfo, TDirection aDirection, bool aFlag)
    {
    }

    /// <summary>
    /// The transfer end point of a device database is the database itself.
    /// </summary>
    internal static gdb.Database_t* ToTransferEndpoint(gfi.Database_t* aDatabase) => ToGdbDatabase(aDatabase);

    /// <summary>
    /// The geographic database inside a device's file database. The engine's file databases hold
    /// none here.
    /// </summary>
    internal static gdb.Database_t* ToGdbDatabase(gfi.Database_t* aDatabase) => null;

    /// <summary>
    /// Whether the database holds geotagged photos; the engine reads no photo data here.
    /// </summary>
    internal static bool HasGeoTaggedPhotos(gdb.Database_t* aDatabase) => false;

    // ---- base stations ----

    internal static void RequestBaseStationData(bsm.BaseStationClient_t* aClient, NativeStd.NativeString* aDeviceId)
    {
    }

    internal static void CancelBaseStationRequests(bsm.BaseStationClient_t* aClient)
    {
    }

    // ---- device software updates ----

    static NativeStd.NativeString* sWebUpdaterPath;

    /// <summary>
    /// The path of the installed web updater; none is installed here, so the path is empty.
    /// </summary>
    internal static NativeStd.NativeString* GetWebUpdaterPath()
    {
        return NewManagedNativeString(ref sWebUpdaterPath, string.Empty);
    }

    // An update record holds its application information, which holds the release notes as a
    // UTF-8 string; the records come from the update service, which is not reached here, and carry
    // no notes.

    internal static void* upd_GetUpdateAppInfo(upd.UnitFirmwareUpdate_t* aUpdate) => aUpdate;

    internal static void* upd_GetAppInfo(void* aUpdateAppInfo) => aUpdateAppInfo;

    internal static sbyte* upd_GetAppInfoReleaseNotes(void* aAppInfo) => null;

    internal static bool upd_IsStringValid(sbyte* aString) => aString != null;

    internal static sbyte* upd_GetStringValue(sbyte* aString) => aString;

    // ---- the custom POI (GPI) file manager ----

    sealed class GpiFileManagerState
    {
        public readonly HashSet<string> mDisabledFiles = new HashSet<string>();
        public NativeStd.GpiFileItemList* mItems;
        public NativeStd.UniqueGpiFileItemList* mUniqueItems;
    }

    static readonly Dictionary<IntPtr, GpiFileManagerState> sGpiFileManagers = new Dictionary<IntPtr, GpiFileManagerState>();

    static GpiFileManagerState GpiFileManagerStateOf(bc.GpiFileManagerImpl_t* aManager)
    {
        lock (sGpiFileManagers)
        {
            GpiFileManagerState lState;
            if (!sGpiFileManagers.TryGetValue((IntPtr)aManager, out lState))
            {
                lState = new GpiFileManagerState();
                // Empty lists: a zeroed container holds no element.
                lState.mItems = (NativeStd.GpiFileItemList*)NewZeroedBlock((uint)Math.Max(sizeof(NativeStd.GpiFileItemList), 32));
                lState.mUniqueItems = (NativeStd.UniqueGpiFileItemList*)NewZeroedBlock((uint)Math.Max(sizeof(NativeStd.UniqueGpiFileItemList), 32));
                sGpiFileManagers.Add((IntPtr)aManager, lState);
            }
            return lState;
        }
    }

    sealed class GpiFileRecord
    {
        public GpiFileManagerState mManager;
        public NativeStd.NativeString* mId;
        public NativeStd.NativeString* mName;
        public NativeStd.NativeString* mSource;
        public long mSize;
        public DateTime mModified;
    }

    static readonly Dictionary<IntPtr, GpiFileRecord> sGpiFileRecords = new Dictionary<IntPtr, GpiFileRecord>();

    /// <summary>
    /// The manager's items: one a .gpi file of each connected folder device (stubs/devices/
    /// Module1.FolderDevice.cs), read anew at each call. The list holds its begin and end (+0, +4)
    /// over shared pointers of 8 bytes (the item at +0); an item is a reference-counted block of 8
    /// bytes, which the tag that takes it deletes.
    /// </summary>
    internal static NativeStd.GpiFileItemList* GetGpiFileItems(bc.GpiFileManagerImpl_t* aManager)
    {
        GpiFileManagerState lState = GpiFileManagerStateOf(aManager);
        List<IntPtr> lItems = new List<IntPtr>();
        foreach (bc.Device_t lDevice in GetDeviceManager().Devices)
        {
            bc.FolderDevice_t lFolderDevice = lDevice as bc.FolderDevice_t;
            if (lFolderDevice == null || !System.IO.Directory.Exists(lFolderDevice.Folder))
            {
                continue;
            }
            foreach (string lFile in System.IO.Directory.GetFiles(lFolderDevice.Folder, "*.gpi"))
            {
                System.IO.FileInfo lInfo = new System.IO.FileInfo(lFile);
                GpiFileRecord lRecord = new GpiFileRecord { mManager = lState, mSize = lInfo.Length, mModified = lInfo.LastWriteTime };
                NewManagedNativeString(ref lRecord.mId, lFile);
                NewManagedNativeString(ref lRecord.mName, lInfo.Name);
                NewManagedNativeString(ref lRecord.mSource, lFolderDevice.DeviceName);
                IntPtr lItem = (IntPtr)NewZeroedBlock(8u);
                lock (sGpiFileRecords)
                {
                    sGpiFileRecords[lItem] = lRecord;
                }
                lItems.Add(lItem);
            }
        }
        int* lList = (int*)lState.mItems;
        if (lList[0] != 0)
        {
            @delete((void*)(uint)lList[0]);
        }
        int* lEntries = (int*)NewZeroedBlock((uint)Math.Max(8 * lItems.Count, 8));
        for (int i = 0; i < lItems.Count; i++)
        {
            lEntries[2 * i] = (int)(uint)(ulong)lItems[i];
        }
        lList[0] = (int)(uint)(ulong)(IntPtr)lEntries;
        lList[1] = (int)(uint)(ulong)(IntPtr)(lEntries + 2 * lItems.Count);
        return lState.mItems;
    }

    internal static int GpiFileItemCount(NativeStd.GpiFileItemList* aList) => (((int*)aList)[1] - ((int*)aList)[0]) / 8;

    internal static Globals.NativeGpiFile* GpiFileItemAt(NativeStd.GpiFileItemList* aList, int aIndex) => (Globals.NativeGpiFile*)(uint)(((int*)aList)[0] + 8 * aIndex);

    static GpiFileRecord GpiFileRecordOf(Native.GpiFileManagerItem_t* aItem)
    {
        lock (sGpiFileRecords)
        {
            return sGpiFileRecords[(IntPtr)aItem];
        }
    }

    internal static NativeStd.NativeString* GetGpiFileId(Native.GpiFileManagerItem_t* aItem) => GpiFileRecordOf(aItem).mId;

    internal static NativeStd.NativeString* GetGpiFileName(Native.GpiFileManagerItem_t* aItem) => GpiFileRecordOf(aItem).mName;

    internal static NativeStd.NativeString* GetGpiFileSource(Native.GpiFileManagerItem_t* aItem) => GpiFileRecordOf(aItem).mSource;

    internal static long GetGpiFileSize(Native.GpiFileManagerItem_t* aItem) => GpiFileRecordOf(aItem).mSize;

    internal static DateTime GetGpiFileModified(Native.GpiFileManagerItem_t* aItem) => GpiFileRecordOf(aItem).mModified;

    /// <summary>
    /// Whether the manager keeps the file enabled: every file is, until it is disabled.
    /// </summary>
    internal static bool IsGpiFileEnabled(Native.GpiFileManagerItem_t* aItem)
    {
        GpiFileRecord lRecord = GpiFileRecordOf(aItem);
        return !lRecord.mManager.mDisabledFiles.Contains(ToManagedString(lRecord.mId));
    }

    internal static NativeStd.UniqueGpiFileItemList* GetUniqueGpiFileItems(bc.GpiFileManagerImpl_t* aManager) => GpiFileManagerStateOf(aManager).mUniqueItems;

    internal static void EnableGpiFile(bc.GpiFileManagerImpl_t* aManager, NativeStd.NativeString* aItemId)
    {
        GpiFileManagerStateOf(aManager).mDisabledFiles.Remove(ToManagedString(aItemId));
    }

    internal static void DisableGpiFile(bc.GpiFileManagerImpl_t* aManager, NativeStd.NativeString* aItemId)
    {
        GpiFileManagerStateOf(aManager).mDisabledFiles.Add(ToManagedString(aItemId));
    }

    /// <summary>
    /// Forgets the files of a device; the manager holds none here.
    /// </summary>
    internal static void RemoveGpiFiles(bc.GpiFileManagerImpl_t* aManager, bc.UniqueDeviceId_t* aDeviceId)
    {
    }

    internal static bc.GpiFileManagerEvents_t GetGpiFileManagerEvents(bc.GpiFileManagerImpl_t* aManager)
    {
        return Native.Singleton_t<bc.GpiFileManagerEvents_t>.Instance;
    }

    static tdb.Copyright_t.CopyrightInfo_t* sEmptyGpiFileInfo;

    /// <summary>
    /// The copyright information of a GPI file; the engine reads no file here, so it is empty.
    /// </summary>
    internal static tdb.Copyright_t.CopyrightInfo_t* GetGpiFileInfo(Native.GpiFileManagerItem_t* aItem)
    {
        if (sEmptyGpiFileInfo == null)
        {
            sEmptyGpiFileInfo = (tdb.Copyright_t.CopyrightInfo_t*)NewZeroedBlock((uint)Math.Max(sizeof(tdb.Copyright_t.CopyrightInfo_t), 36));
            InitEmptyNativeString(GetCopyrightText(sEmptyGpiFileInfo));
        }
        return sEmptyGpiFileInfo;
    }

    // ---- the fields of a GPI search result (a point of a custom POI file) ----

    static NativeStd.NativeString* sEmptyGpiField;

    static NativeStd.NativeString* EmptyGpiField() => NewManagedNativeString(ref sEmptyGpiField, string.Empty);

    internal static NativeStd.NativeString* GetPhone2(void* aResult) => EmptyGpiField();

    internal static NativeStd.NativeString* GetFax(void* aResult) => EmptyGpiField();

    internal static NativeStd.NativeString* GetEmail(void* aResult) => EmptyGpiField();

    internal static NativeStd.NativeString* GetHomepage(void* aResult) => EmptyGpiField();

    internal static NativeStd.NativeString* GetExtraInfo(void* aResult) => EmptyGpiField();

    /// <summary>
    /// The free space on a device, as the user reads it; the device engine reports no storage
    /// here, so the text is empty.
    /// </summary>
    internal static string CreateFreespaceString(bc.Device_t aDevice) => string.Empty;

    /// <summary>
    /// Installing the selected map products on a device is the map installer's work, which is not
    /// part of these sources: nothing is installed.
    /// </summary>
    internal static void InstallSelectedMaps()
    {
    }

    /// <summary>
    /// A native exception's crash dump, written by the engine's crash handler; none is written here.
    /// </summary>
    internal static bool HasMiniDumpFile(Globals.ExceptionBase_t* aException) => false;

    internal static NativeStd.NativeString* GetMiniDumpFileName(Globals.ExceptionBase_t* aException) => EmptyGpiField();

    /// <summary>
    /// A symbol's bitmap, drawn by the engine from its image item; none is drawn here, so the
    /// handle stays empty.
    /// </summary>
    internal static void CreateSymbolBitmap(ref Native.SafeBitmapHandle aBitmap, void* aImageItem, int aMaxHeight)
    {
    }
}
