// Module1.DeviceLists.cs: the overlay pointers of the download status, the download vector's
// iterators (92-byte downloads), the native lists of the device code (head at 20, size at 24; a
// node keeps its next link at 0 and its value at 8), the overlay map (nodes of 84 bytes, nil flag
// at 81) and the MTP transfer pointer.

unsafe internal partial class Module1
{
    internal static void AssignDownloadOverlayPointer(Globals.OverlayIntfRefPtr* aPointer, int aNull) => SetOverlayPointee(aPointer, (map.OverlayIntf_t*)aNull);

    internal static void AssignDownloadOverlayPointer(Globals.OverlayIntfRefPtr* aPointer, Globals.OverlayIntfRefPtr* aSource) => SetOverlayPointee(aPointer, GetOverlayPointee(aSource));

    internal static void ajgc(NativeStd.DownloadListIterator* aIterator, net.Download_t* aPtr, NativeStd._Container_base_aux* aList) => InitVectorIteratorAt(aIterator, aPtr, aList);

    internal static void InitDownloadIteratorAt(NativeStd.DownloadListConstIterator* aIterator, net.Download_t* aPtr, NativeStd._Container_base_aux* aList) => InitVectorIteratorAt(aIterator, aPtr, aList);

    internal static bool DownloadIteratorsEqual(NativeStd.DownloadListConstIterator* aLeft, NativeStd.DownloadListConstIterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    static uint NativeListSize(void* aList) => *(uint*)((byte*)aList + 24);

    internal static uint ajgi(NativeStd.apw* aList) => NativeListSize(aList);

    internal static uint ajgq(NativeStd.apx* aList) => NativeListSize(aList);

    internal static uint ajgx(NativeStd.apy* aList) => NativeListSize(aList);

    internal static uint ajhf(NativeStd.apz* aList) => NativeListSize(aList);

    /// <summary>
    /// The value of the node a checked list iterator stands at; the end (the head) is rejected.
    /// </summary>
    static byte* NativeListValue(void* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        int lNode = *(int*)((byte*)aIterator + 4);
        if (lNode == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        return (byte*)lNode + 8;
    }

    internal static NativeStd.asi* ajhl(NativeStd.apy.iterator* aIterator) => (NativeStd.asi*)NativeListValue(aIterator);

    internal static NativeStd.asi* ajhn(NativeStd.apy.const_iterator* aIterator) => (NativeStd.asi*)NativeListValue(aIterator);

    internal static NativeStd.asj* ajhp(NativeStd.apz.iterator* aIterator) => (NativeStd.asj*)NativeListValue(aIterator);

    internal static NativeStd.asj* ajhr(NativeStd.apz.const_iterator* aIterator) => (NativeStd.asj*)NativeListValue(aIterator);

    internal static NativeStd.asg* ajht(NativeStd.apw.const_iterator* aIterator) => (NativeStd.asg*)NativeListValue(aIterator);

    internal static NativeStd.asg* ajhu(NativeStd.apw.iterator* aIterator) => (NativeStd.asg*)NativeListValue(aIterator);

    internal static NativeStd.ash* ajhw(NativeStd.apx.const_iterator* aIterator) => (NativeStd.ash*)NativeListValue(aIterator);

    internal static NativeStd.ash* ajhx(NativeStd.apx.iterator* aIterator) => (NativeStd.ash*)NativeListValue(aIterator);

    /// <summary>
    /// Moves a checked list iterator to the next node; stepping from the end is rejected.
    /// </summary>
    internal static void xdm(NativeStd.apx.const_iterator* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        int* lNode = (int*)((byte*)aIterator + 4);
        if (*lNode == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        *lNode = *(int*)*lNode;
    }

    internal static NativeStd.JnxOverlayDataIdMapValue* GetOverlayMapNodeValue(NativeStd.JnxOverlayDataIdTreeNodes._Node* aNode) => (NativeStd.JnxOverlayDataIdMapValue*)((byte*)aNode + 12);

    /// <summary>
    /// The head's parent link, which holds the root.
    /// </summary>
    internal static NativeStd.JnxOverlayDataIdTreeNodes._Node** GetOverlayMapNodeParentLink(NativeStd.JnxOverlayDataIdTreeNodes._Node* aNode) => (NativeStd.JnxOverlayDataIdTreeNodes._Node**)((byte*)aNode + 4);

    /// <summary>
    /// The head's left link, which holds the leftmost node.
    /// </summary>
    internal static NativeStd.JnxOverlayDataIdTreeNodes._Node** GetOverlayMapLeftmostLink(NativeStd.JnxOverlayDataIdTree* aMap) => (NativeStd.JnxOverlayDataIdTreeNodes._Node**)*(int*)((byte*)aMap + 24);

    internal static void InitOverlayMapIteratorAt(NativeStd.JnxOverlayDataIdTree.iterator* aIterator, NativeStd.JnxOverlayDataIdTreeNodes._Node* aNode, NativeStd.JnxOverlayDataIdTree* aMap) => InitNodeIteratorAt(aIterator, aNode, aMap);

    internal static void DestructMtpXferPointer(NativeStd.MtpXferAutoPtr* aPointer) => @delete(*(void**)aPointer);

    internal static void aixs(NativeStd.ckc* aStorage) => FreeContainerProxy(aStorage);

    // A device block (8 bytes) holds a referenced device after its table pointer.

    /// <summary>
    /// The block's destructor: the reference on its device is released.
    /// </summary>
    internal static void DestructDeviceBlock(Globals.DeviceBlock* aBlock)
    {
        void* lDevice = *(void**)((byte*)aBlock + 4);
        if (lDevice != null)
        {
            ReleaseReference(lDevice);
        }
    }

    internal static void DestroyDeviceBlockRange(Globals.DeviceBlock* aFirst, Globals.DeviceBlock* aLast, NativeStd.NativeSlot2* aAllocator)
    {
        for (; aFirst != aLast; aFirst = (Globals.DeviceBlock*)((byte*)aFirst + 8))
        {
            DestructDeviceBlock(aFirst);
        }
    }
}
