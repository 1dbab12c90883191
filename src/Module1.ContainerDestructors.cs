// Module1.ContainerDestructors.cs: destructors, iterators and element operations of the containers of
// Module1.OverlayDownloads.cs: lists (head at offset 20, count at 24; each node's next and previous links at 0
// and 4), trees (Module1.TreeWalk.cs), downloads (92 bytes) and form fields (100 bytes),
// both handled as plain records, as Module1.FormFields.cs handles the fields.

using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    /// <summary>
    /// The list's destructor: every node and then the head are freed; the list is left without a
    /// head.
    /// </summary>
    static void DestroyListNodes(void* aList)
    {
        byte* lHead = (byte*)*(int*)((byte*)aList + 20);
        if (lHead == null)
        {
            return;
        }
        byte* lNode = (byte*)*(int*)lHead;
        while (lNode != lHead)
        {
            byte* lNext = (byte*)*(int*)lNode;
            @delete(lNode);
            lNode = lNext;
        }
        @delete(lHead);
        *(int*)((byte*)aList + 20) = 0;
        *(int*)((byte*)aList + 24) = 0;
    }

    internal static void DestroyListCore(NativeStd.ListCore* _This) => DestroyListNodes(_This);
    internal static void DestroyTreeContainer(NativeStd.TreeContainer* _This) => TreeDestroy(_This, null);
    internal static void DestroySecondaryTreeContainer(NativeStd.SecondaryTreeContainer* _This) => TreeDestroy(_This, null);

    // The base-class destructors of the containers free the iterator proxy.
    internal static void ClearAkgBase(NativeStd.TreeBaseA* _This) => ReleaseContainerProxy(_This);
    internal static void ClearAkhBase(NativeStd.ListBaseB* _This) => ReleaseContainerProxy(_This);
    internal static void ClearAkiBase(NativeStd.TreeBaseC* _This) => ReleaseContainerProxy(_This);
    internal static void ClearAkjBase(NativeStd.TreeBaseD* _This) => ReleaseContainerProxy(_This);

    // Begin of the hashed container's and the secondary tree's order: the head's left link.
    internal static NativeStd.HashedContainer._Node** GetHashedHeadLink(NativeStd.HashedContainer* _This) =>
        (NativeStd.HashedContainer._Node**)TreeHead(_This);
    internal static NativeStd.TreeNodesD._Node** GetSecondaryHeadLink(NativeStd.SecondaryTreeContainer* _This) =>
        (NativeStd.TreeNodesD._Node**)TreeHead(_This);
    internal static void InitHashedConstIterator(NativeStd.HashedContainer.const_iterator* _This, NativeStd.HashedContainer._Node* _Pnode, NativeStd.HashedContainer* _Plist) =>
        TreeIteratorAt(_This, _Pnode, _Plist);
    internal static void InitHashedConstIterator(NativeStd.HashedContainer.const_iterator* _This, NativeStd.BaseG._Node* _Pnode, NativeStd.HashedContainer* _Plist) =>
        TreeIteratorAt(_This, _Pnode, _Plist);
    internal static void InitSecondaryConstIterator(NativeStd.SecondaryTreeContainer.const_iterator* _This, NativeStd.TreeNodesD._Node* _Pnode, NativeStd.SecondaryTreeContainer* _Plist) =>
        TreeIteratorAt(_This, _Pnode, _Plist);

    // A default-constructed iterator: no container, no position.
    static void ResetCheckedIterator(void* aIterator)
    {
        ClearIteratorProxy((NativeStd._Iterator_base_aux*)aIterator);
        *(int*)((byte*)aIterator + 4) = 0;
    }

    internal static void ResetWmtsTileListConstIterator(NativeStd.WmtsTileList.const_iterator* _This) => ResetCheckedIterator(_This);
    internal static void ResetLatLonPointListConstIterator(NativeStd.LatLonPointList.const_iterator* _This) => ResetCheckedIterator(_This);
    internal static void ResetMapConstIterator(NativeStd.OverlayDataMap.const_iterator* _This) => ResetCheckedIterator(_This);

    // Downloads (92 bytes) and form fields (100 bytes).
    internal static void AssignDownloadObject(net.Download_t* _Dest, net.Download_t* _Src) => CopyBlock(_Dest, _Src, 92);
    internal static void ConstructDownloadObject(net.Download_t* _Ptr, net.Download_t* _Val) => CopyBlock(_Ptr, _Val, 92);
    internal static void DestructDownload(net.Download_t* _This)
    {
    }
    internal static net.Download_t* UninitMoveDownloads(net.Download_t* _First, net.Download_t* _Last, net.Download_t* _Dest, NativeStd.NativeMoveConstructor* _Al) =>
        (net.Download_t*)CopyPlainElements(_First, _Last, _Dest, 92);
    internal static net.MultipartFormPost_t.Field_t* UninitCopyFields(net.MultipartFormPost_t.Field_t* _First, net.MultipartFormPost_t.Field_t* _Last, net.MultipartFormPost_t.Field_t* _Dest, NativeStd.NativeCopyConstructor* _Al) =>
        (net.MultipartFormPost_t.Field_t*)CopyPlainElements(_First, _Last, _Dest, 100);

    // A handle slot holds a GC handle to a managed object in its first word.
    internal static bool HasHandleValueB(Globals.HandleHolder* _This) => *(int*)_This != 0;

    /// <summary>The slot's own handle is pointed at the object the given handle holds, or one is made.</summary>
    internal static void AssignHandleValueB(Globals.HandleHolder* _This, int aHandle) =>
        SetRootedTarget(_This, GCHandle.FromIntPtr(new System.IntPtr(aHandle)).Target);

    /// <summary>The slot's handle is freed and the slot emptied.</summary>
    internal static void ResetHandleB(Globals.HandleHolder* _This)
    {
        int lHandle = *(int*)_This;
        if (lHandle != 0)
        {
            GCHandle.FromIntPtr(new System.IntPtr(lHandle)).Free();
        }
        *(int*)_This = 0;
    }

    // A multipart handle owns a form post (a vector of fields) through its first word.
    internal static bool HasHandleValue(Globals.MultipartHandle* _This) => *(int*)_This != 0;

    /// <summary>
    /// Assigning the post at aPost: the held post (made if there is none) gets a copy of its
    /// fields.
    /// </summary>
    internal static void AssignHandleValue(Globals.MultipartHandle* _This, int aPost)
    {
        if (*(int*)_This == 0)
        {
            *(int*)_This = (int)NewZeroedBlock(24);
        }
        AssignMultipartFormPostCore((NativeStd.MultipartFormPostCore*)*(int*)_This, (NativeStd.MultipartFormPostCore*)aPost);
    }

    /// <summary>A shared handle keeps its object's address at offset 4.</summary>
    internal static void AssignHandleValue(Globals.SharedHandle* _This, int aValue) => *(int*)((byte*)_This + 4) = aValue;

    /// <summary>The region an owning region pointer holds.</summary>
    internal static geo.Region_t* GetRegionPointee(Globals.RegionPointer* _This) => *(geo.Region_t**)_This;

    /// <summary>
    /// A new box is empty: its first byte, the empty flag that IsBoxEmpty reads, is set and its
    /// corners (offsets 4 to 20) are zero.
    /// </summary>
    internal static void InitBox(geo.Box_t* _This)
    {
        ZeroBlock(_This, 20);
        *(byte*)_This = 1;
    }

    /// <summary>++ of an iterator of the overlay data map (a tree).</summary>
    internal static void AdvanceVectorConstIterator(NativeStd.OverlayDataMap.const_iterator* _This) => TreeIteratorIncrement(_This);

    // The overlay data map: a map from JNX overlay ids to overlay change records (value 36 bytes
    // from offset 12, color at 48, nil at 49, like the maps of Module1.TideExtremes.cs).
    internal static sbyte* GetNodeIsNilFlag(NativeStd.OverlayDataTree._Node* _Pnode) => (sbyte*)((byte*)_Pnode + OverlayDataNodeNil);
    internal static NativeStd.OverlayDataTree._Node** TreeNodeLeftLinkSlot(NativeStd.OverlayDataTree._Node* _Pnode) => (NativeStd.OverlayDataTree._Node**)_Pnode;
    internal static NativeStd.OverlayDataTree._Node** TreeNodeRightLinkSlot(NativeStd.OverlayDataTree._Node* _Pnode) => (NativeStd.OverlayDataTree._Node**)((byte*)_Pnode + 8);
    internal static void InitMapIterator(NativeStd.OverlayDataMap.iterator* _This, NativeStd.OverlayDataTree._Node* _Pnode, NativeStd.OverlayDataMap* _Plist) =>
        TreeIteratorAt(_This, _Pnode, _Plist);
}
