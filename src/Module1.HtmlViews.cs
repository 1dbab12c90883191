// Module1.HtmlViews.cs: the helpers of the web views (managed strings held by native objects,
// owned element and timer pointers, the HTML cache) and of the current-prediction plot's
// containers (series of 512 bytes, points of 16 bytes, the map of current points, the node map).

using System;
using System.IO;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    // ---- a managed string rooted in a native object: a GCHandle in the first word ----

    internal static void StoreManagedString(ByteBuffer* aHolder, string aValue)
    {
        int* lSlot = (int*)aHolder;
        if (*lSlot == 0)
        {
            *lSlot = (int)GCHandle.ToIntPtr(GCHandle.Alloc(aValue));
        }
        else
        {
            GCHandle lHandle = GCHandle.FromIntPtr(new IntPtr(*lSlot));
            lHandle.Target = aValue;
        }
    }

    /// <summary>
    /// The rooted string, or null when nothing was stored.
    /// </summary>
    internal static string LoadManagedString(ByteBuffer* aHolder)
    {
        int lSlot = *(int*)aHolder;
        if (lSlot == 0)
        {
            return null;
        }
        return (string)GCHandle.FromIntPtr(new IntPtr(lSlot)).Target;
    }

    // ---- owned pointers (auto_ptr): the object in the first word, deleted with its owner ----

    internal static void DeleteElementPointer(NativeStd.ElementPointerStore* aStore)
    {
        void* lElement = (void*)*(uint*)aStore;
        if (lElement != null)
        {
            @delete(lElement);
        }
        *(uint*)aStore = 0;
    }

    /// <summary>
    /// reset: a different element replaces the owned one, which is deleted.
    /// </summary>
    internal static void ResetElementPointerStore(NativeStd.ElementPointerStore* aStore, gui.HtmlElementIntf_t* aElement)
    {
        if ((void*)*(uint*)aStore != aElement)
        {
            DeleteElementPointer(aStore);
        }
        *(uint*)aStore = (uint)aElement;
    }

    static void DeleteOwnedCallbackTimer(uint* aSlot)
    {
        bc.CallbackTimer_t* lTimer = (bc.CallbackTimer_t*)*aSlot;
        if (lTimer != null)
        {
            DestructCallbackTimer(lTimer);
            @delete(lTimer);
        }
        *aSlot = 0;
    }

    internal static void DeleteCallbackTimer(NativeStd.CallbackTimerStore* aStore) => DeleteOwnedCallbackTimer((uint*)aStore);

    /// <summary>
    /// The timer interface is implemented by the callback timer, at its start.
    /// </summary>
    internal static void DeleteTimerInterface(NativeStd.TimerInterfaceStore* aStore) => DeleteOwnedCallbackTimer((uint*)aStore);

    // ---- the HTML views ----

    /// <summary>
    /// The program's data folder under the user's local application data, created when missing.
    /// </summary>
    internal static NativeStd.NativeString* GetAppDataDirectory()
    {
        string lDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HomePort");
        Directory.CreateDirectory(lDirectory);
        return NewManagedNativeString(ref sAppDataDirectory, lDirectory);
    }

    static NativeStd.NativeString* sAppDataDirectory;

    /// <summary>
    /// A native string kept for the life of the program, holding aText.
    /// </summary>
    internal static NativeStd.NativeString* NewManagedNativeString(ref NativeStd.NativeString* aCache, string aText)
    {
        if (aCache == null)
        {
            NativeStd.NativeString* lString = (NativeStd.NativeString*)@new(28u);
            InitEmptyNativeString(lString);
            aCache = lString;
        }
        AssignManagedString(aCache, aText);
        return aCache;
    }

    /// <summary>
    /// The folder of a page's files is named after the page file, without its extension.
    /// </summary>
    internal static string GetHtmlFolderName(string aFileName)
    {
        return Path.GetFileNameWithoutExtension(aFileName);
    }

    /// <summary>
    /// Puts the script that the resource set aResourceName lists into the page folder of the same
    /// name in the HTML cache. A resource set that is not shipped has nothing to copy.
    /// </summary>
    internal static void PrepareHtmlScript(string aResourceName)
    {
        string lDirectory = GetHtmlOutputDirectory(aResourceName);
        string lFileName = aResourceName + ".js";
        try
        {
            System.Resources.ResourceManager lResources = new System.Resources.ResourceManager(aResourceName, typeof(Module1).Assembly);
            CopyUpdateFileFromResources(lFileName, Path.Combine(lDirectory, lFileName), lResources);
        }
        catch (System.Resources.MissingManifestResourceException)
        {
        }
    }

    internal static bool CopyNativeFile(NativeStd.NativeString* aSourcePath, NativeStd.NativeString* aDestinationPath)
    {
        try
        {
            File.Copy(ToManagedString(aSourcePath), ToManagedString(aDestinationPath), true);
            return true;
        }
        catch (IOException)
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>
    /// The number of 28-byte strings in a string vector.
    /// </summary>
    internal static uint GetEntryCount(NativeStd.EntryVector* aEntries) => PlainVectorSize(aEntries, 28u);

    // ---- the node map and the map of current points: trees whose head node sits at offset 24;
    // a node has its left, parent and right links at 0, 4 and 8, the value from 12, then a color
    // byte and a nil byte (at 69 in the node map, at 49 in the map of current points) ----

    const int NodeMapNilOffset = 69, CurrentPointNilOffset = 49;

    static bool IsTreeNil(byte* aNode, int aNil) => *(sbyte*)(aNode + aNil) != 0;

    /// <summary>
    /// Checked dereference of a tree iterator (proxy at 0, node at 4): the node's value.
    /// </summary>
    static byte* TreeNodeValue(void* aIterator, int aNil)
    {
        byte* lNode = *(byte**)((byte*)aIterator + 4);
        if (GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) == null || IsTreeNil(lNode, aNil))
        {
            _invalid_parameter_noinfo();
        }
        return lNode + 12;
    }

    /// <summary>
    /// ++ on a tree iterator: the leftmost node of the right subtree, or else the first ancestor
    /// reached from a left child. Incrementing end() is reported as an invalid parameter.
    /// </summary>
    static void TreeNodeIncrement(void* aIterator, int aNil)
    {
        byte** lSlot = (byte**)((byte*)aIterator + 4);
        byte* lNode = *lSlot;
        if (IsTreeNil(lNode, aNil))
        {
            _invalid_parameter_noinfo();
            return;
        }
        byte* lRight = *(byte**)(lNode + 8);
        if (!IsTreeNil(lRight, aNil))
        {
            lNode = lRight;
            while (!IsTreeNil(*(byte**)lNode, aNil))
            {
                lNode = *(byte**)lNode;
            }
        }
        else
        {
            byte* lParent = *(byte**)(lNode + 4);
            while (!IsTreeNil(lParent, aNil) && lNode == *(byte**)(lParent + 8))
            {
                lNode = lParent;
                lParent = *(byte**)(lNode + 4);
            }
            lNode = lParent;
        }
        *lSlot = lNode;
    }

    internal static int* GetNodeListLeftmost(NativeStd.NodeList2* aList) => *(int**)((byte*)aList + 24);

    internal static void InitNodeListIterator(NativeStd.NodeList2.const_iterator* aIterator, int aNode, NativeStd.NodeList2* aList) =>
        InitNodeIteratorAt(aIterator, (void*)aNode, aList);

    internal static NativeStd.NodeRecord* GetNodeListRecord(NativeStd.NodeList2.const_iterator* aIterator) =>
        (NativeStd.NodeRecord*)TreeNodeValue(aIterator, NodeMapNilOffset);

    internal static void InitCurrentPointIterator(NativeStd.MapContainer.const_iterator* aIterator, int aNode, NativeStd.MapContainer* aMap) =>
        InitNodeIteratorAt(aIterator, (void*)aNode, aMap);

    internal static mpl.CurrentPoint_t* GetCurrentPointValue(NativeStd.MapContainer.const_iterator* aIterator) =>
        (mpl.CurrentPoint_t*)TreeNodeValue(aIterator, CurrentPointNilOffset);

    internal static void IncrementCurrentPointIterator(NativeStd.MapContainer.const_iterator* aIterator) => TreeNodeIncrement(aIterator, CurrentPointNilOffset);

    internal static bool CurrentPointIteratorsEqual(NativeStd.MapContainer.const_iterator* aLeft, NativeStd.MapContainer.const_iterator* aRight) =>
        CheckedIteratorsEqual(aLeft, aRight);

    /// <summary>
    /// The head node's left link, which holds the leftmost node.
    /// </summary>
    internal static NativeStd.MapNode._Node** GetMapHeadLeftmost(int aHead) => (NativeStd.MapNode._Node**)aHead;

    // ---- the series (512 bytes each) and their points (16 bytes each) ----

    const uint SeriesSize = 512, ProfilePointSize = 16;

    internal static void InitSeriesIterator(NativeStd.SeriesIterator* aIterator, int aPtr, NativeStd._Container_base_aux* aContainer) =>
        InitVectorIteratorAt(aIterator, (void*)aPtr, aContainer);

    internal static void InitSeriesIterator(NativeStd.SeriesBlockIterator* aIterator, int aPtr, NativeStd._Container_base_aux* aContainer) =>
        InitVectorIteratorAt(aIterator, (void*)aPtr, aContainer);

    internal static void InitPointIterator(NativeStd.PointIterator* aIterator, int aPtr, NativeStd._Container_base_aux* aContainer) =>
        InitVectorIteratorAt(aIterator, (void*)aPtr, aContainer);

    internal static bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* GetSeriesElement(NativeStd.SeriesIterator* aIterator) =>
        (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t*)CheckedVectorElement(aIterator);

    internal static bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* GetSeriesElement(NativeStd.SeriesBlockIterator* aIterator) =>
        (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t*)CheckedVectorElement(aIterator);

    internal static bool SeriesIteratorsEqual(NativeStd.SeriesBlockIterator* aLeft, NativeStd.SeriesBlockIterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    internal static bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* GetPointElement(NativeStd.PointIterator* aIterator) =>
        (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t*)CheckedVectorElement(aIterator);

    internal static bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* GetPointElement(NativeStd.PointBlockIterator2* aIterator) =>
        (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t*)CheckedVectorElement(aIterator);

    internal static bool PointIteratorsEqual(NativeStd.PointBlockIterator2* aLeft, NativeStd.PointBlockIterator2* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    /// <summary>
    /// allocator::max_size: the most elements whose bytes fit in 32 bits.
    /// </summary>
    internal static uint GetPointMaxCount(NativeStd.AllocatorStore* aAllocator) => uint.MaxValue / ProfilePointSize;

    internal static uint GetSeriesMaxCount(NativeStd.SeriesDeque* aSeries) => uint.MaxValue / SeriesSize;

    internal static bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* AllocateSeries(NativeStd.DequeAllocator* aAllocator, uint aCount) =>
        (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t*)AllocateElements(aCount, SeriesSize);

    /// <summary>
    /// The points are plain values: destroying them releases nothing.
    /// </summary>
    internal static void DestroyPointRange(bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* aFirst, bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* aLast, NativeStd.AllocatorStore* aAllocator)
    {
    }

    internal static void FillPoints(bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* aDest, uint aCount, bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* aValue, NativeStd.AllocatorStore* aAllocator) =>
        FillPlainElements(aDest, aCount, aValue, ProfilePointSize);

    /// <summary>
    /// The series vector's destructor frees its storage.
    /// </summary>
    internal static void DestroySeriesVector(NativeStd.DequeBuffer* aSeries) => FreePlainVector(aSeries);

    /// <summary>
    /// A zero-terminated UTF-8 string as a managed string; a null pointer gives the empty string.
    /// </summary>
    internal static string Utf8ToDotNetString(sbyte* aText)
    {
        if (aText == null)
        {
            return string.Empty;
        }
        int lLength = 0;
        while (aText[lLength] != 0)
        {
            lLength++;
        }
        return new string(aText, 0, lLength, System.Text.Encoding.UTF8);
    }
}
