// Module1.DatabaseIds.cs: the database's item ids (an int at 0 and a name of two native strings
// at 4 and 32), the node pointers of its indices, plot info elements and drag-and-drop targets.

using System.Windows.Forms;
// The native types are named as the calling Module1 part names them.
using boost.multi_index.detail;
using NativeStd;

unsafe internal partial class Module1
{
    /// <summary>
    /// Builds a copy of an id of aSize bytes in raw storage: the int and the words after the name
    /// are copied, the name's two strings copied as strings.
    /// </summary>
    static void ConstructDatabaseId(void* aPlace, void* aValue, uint aSize)
    {
        byte* lPlace = (byte*)aPlace;
        byte* lValue = (byte*)aValue;
        *(int*)lPlace = *(int*)lValue;
        for (uint lOffset = 60u; lOffset < aSize; lOffset += 4u)
        {
            *(int*)(lPlace + lOffset) = *(int*)(lValue + lOffset);
        }
        StringConstruct(lPlace + 4, 2);
        StringConstruct(lPlace + 32, 2);
        CopyNativeStringValue((NativeStd.NativeString*)(lPlace + 4), (NativeStd.NativeString*)(lValue + 4));
        CopyNativeStringValue((NativeStd.NativeString*)(lPlace + 32), (NativeStd.NativeString*)(lValue + 32));
    }

    // Route and track ids are 64 bytes, overlay ids 60 (their index links follow at 64 and 60).
    internal static void ConstructRouteId(void* aPlace, Database.RouteId_t* aValue) => ConstructDatabaseId(aPlace, aValue, 64u);

    internal static void ConstructTrackId(void* aPlace, Database.TrackId_t* aValue) => ConstructDatabaseId(aPlace, aValue, 64u);

    internal static void ConstructKmlId(void* aPlace, Database.KmlOverlayDataId_t* aValue) => ConstructDatabaseId(aPlace, aValue, 60u);

    internal static void ConstructJnxId(void* aPlace, Database.JnxOverlayDataId_t* aValue) => ConstructDatabaseId(aPlace, aValue, 60u);

    // An index iterator (and the index's own node slot) holds the node it points at in its first
    // word.
    internal static void ClearWaypointNodePointer(NodeValueB** aSlot) => *aSlot = null;

    internal static void ClearTrackNodePointer(NodeValueC** aSlot) => *aSlot = null;

    internal static void ClearKmlNodePointer(NodeValueD** aSlot) => *aSlot = null;

    internal static void ClearJnxNodePointer(NodeValueE** aSlot) => *aSlot = null;

    internal static void SetWaypointNode(MultiIndexNodeRk* aIterator, NodeValueB* aNode) => *(NodeValueB**)aIterator = aNode;

    internal static void SetTrackNode(MultiIndexNodeRm* aIterator, NodeValueC* aNode) => *(NodeValueC**)aIterator = aNode;

    internal static void SetKmlNode(MultiIndexNodeRo* aIterator, NodeValueD* aNode) => *(NodeValueD**)aIterator = aNode;

    internal static void SetJnxNode(MultiIndexNodeRq* aIterator, NodeValueE* aNode) => *(NodeValueE**)aIterator = aNode;

    internal static void ReleaseVectorStorage(VectorStorage* aVector) => FreeContainerProxy(aVector);

    /// <summary>
    /// A plot info element (56 bytes) is two native strings; its destructor frees them.
    /// </summary>
    internal static void DestructPlotInfoElement(PlotInfoElement* aElement)
    {
        TidyNativeString((NativeStd.NativeString*)((byte*)aElement + 28));
        TidyNativeString((NativeStd.NativeString*)aElement);
    }

    internal static PlotInfoElement* AllocatePlotInfo(uint aCount, int aType) => (PlotInfoElement*)AllocateElements(aCount, 56u);

    /// <summary>
    /// Waypoints (and geocaches) dropped on a route are added to it.
    /// </summary>
    internal static DragDropEffects GetRouteDragDropEffect(bc.RouteTag_t aRoute, bc.DisplayGroupDataDragDrop_t aData)
    {
        if (aData.UserDataList == null || aData.UserDataList.Count == 0)
        {
            return DragDropEffects.None;
        }
        foreach (bc.NamedIntf_t lItem in aData.UserDataList)
        {
            if (!(lItem is bc.WaypointTag_t) && !(lItem is bc.GeoCacheTag_t))
            {
                return DragDropEffects.None;
            }
        }
        return DragDropEffects.Copy;
    }

    /// <summary>
    /// Other tracks dropped on a track are joined to it.
    /// </summary>
    internal static DragDropEffects GetTrackDragDropEffect(bc.TrackTag_t aTrack, bc.DisplayGroupDataDragDrop_t aData)
    {
        if (aData.UserDataList == null || aData.UserDataList.Count == 0)
        {
            return DragDropEffects.None;
        }
        foreach (bc.NamedIntf_t lItem in aData.UserDataList)
        {
            if (!(lItem is bc.TrackTag_t) || lItem == (bc.NamedIntf_t)aTrack)
            {
                return DragDropEffects.None;
            }
        }
        return DragDropEffects.Copy;
    }

    // The optional values: a double (depth) or a time with its set flag after it.
    internal static double* GetDoubleValue(Globals.DepthSource* aValue) => (double*)aValue;

    internal static Globals.Time_t* GetFlagTime(Globals.FlagHolder* aValue) => (Globals.Time_t*)aValue;

    internal static Globals.Time_t* GetSlotTime(Globals.NativeSlotBase* aValue) => (Globals.Time_t*)aValue;

    /// <summary>
    /// Destroys the plot info elements of [aFirst, aLast) in place (their memory stays).
    /// </summary>
    internal static void DestroyRange(PlotInfoElement* aFirst, PlotInfoElement* aLast, NativeStringRef* aAllocator)
    {
        for (; aFirst != aLast; aFirst = (PlotInfoElement*)((byte*)aFirst + 56))
        {
            DestroyValue(aFirst);
        }
    }

    /// <summary>
    /// A database item's own destructor: its name (two strings, at 8 and 36) is freed.
    /// </summary>
    internal static void ReleaseItem(gfi.Item_t* aItem)
    {
        TidyNativeString((NativeStd.NativeString*)((byte*)aItem + 36));
        TidyNativeString((NativeStd.NativeString*)((byte*)aItem + 8));
    }
}
