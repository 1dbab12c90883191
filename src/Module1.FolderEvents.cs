// Module1.FolderEvents.cs: the folder database's event handles, its display groups, and
// the ordered maps and sets of folder and list ids and the item list that it keeps.

using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    // The event handles hold a GCHandle to their managed target in their first word.

    static object GetRootedTarget(void* aRoot)
    {
        int lHandle = *(int*)aRoot;
        return lHandle == 0 ? null : GCHandle.FromIntPtr(new System.IntPtr(lHandle)).Target;
    }

    /// <summary>
    /// Points the handle at a new target: the handle it holds is retargeted, or one is made.
    /// </summary>
    static void SetRootedTarget(void* aRoot, object aTarget)
    {
        int lHandle = *(int*)aRoot;
        if (lHandle == 0)
        {
            *(void**)aRoot = GCHandle.ToIntPtr(GCHandle.Alloc(aTarget)).ToPointer();
        }
        else
        {
            GCHandle lRoot = GCHandle.FromIntPtr(new System.IntPtr(lHandle));
            lRoot.Target = aTarget;
        }
    }

    internal static void StoreListEventsTarget(Interop.ListEventsHandle* aHandle, bc.ListEventsImpl_t aTarget)
    {
        SetRootedTarget(aHandle, aTarget);
    }

    internal static bc.ListEventsImpl_t GetListEventsHandleTarget(ListEventsHandleRaw* aHandle)
    {
        return (bc.ListEventsImpl_t)GetRootedTarget(aHandle);
    }

    internal static ListFolderEventsHandleRaw* AllocListFolderEventsHandle(ListFolderEventsHandleRaw* aHandle, bc.ListFolderEventsImpl_t aTarget)
    {
        *(void**)aHandle = GCHandle.ToIntPtr(GCHandle.Alloc(aTarget)).ToPointer();
        return aHandle;
    }

    internal static Interop.ListFolderEventsHandle* CopyAssignListFolderEvents(Interop.ListFolderEventsHandle* aHandle, bc.ListFolderEventsImpl_t aTarget)
    {
        SetRootedTarget(aHandle, aTarget);
        return aHandle;
    }

    internal static bc.ListFolderEventsImpl_t GetListFolderEventsHandleTarget(ListFolderEventsHandleRaw* aHandle)
    {
        return (bc.ListFolderEventsImpl_t)GetRootedTarget(aHandle);
    }

    /// <summary>
    /// The display group of a folder among the folder database's groups, or null when none shows it.
    /// </summary>
    internal static bc.DisplayGroup_t FindFolderDisplayGroup(bc.FolderDatabaseImpl_t* aDatabase, int* aFolderId)
    {
        int lId = *aFolderId;
        return FindDisplayGroup(GetFolderDisplayGroup(aDatabase), aGroup => aGroup is bc.ListFolderTag_t lFolder && lFolder.ListFolderId == lId);
    }

    /// <summary>
    /// The display group of a list among the folder database's groups, or null when none shows it.
    /// </summary>
    internal static bc.DisplayGroup_t FindListDisplayGroup(bc.FolderDatabaseImpl_t* aDatabase, int* aListId)
    {
        int lId = *aListId;
        bc.DisplayGroup_t lGroup = FindDisplayGroup(GetListDisplayGroup(aDatabase), aCandidate => aCandidate is bc.ListTag_t lList && lList.ListId == lId);
        return lGroup ?? FindDisplayGroup(GetFolderDisplayGroup(aDatabase), aCandidate => aCandidate is bc.ListTag_t lList && lList.ListId == lId);
    }

    static bc.DisplayGroup_t FindDisplayGroup(bc.DisplayGroup_t aRoot, System.Predicate<bc.DisplayGroup_t> aMatch)
    {
        if (aRoot == null)
        {
            return null;
        }
        if (aMatch(aRoot))
        {
            return aRoot;
        }
        if (aRoot.Children != null)
        {
            foreach (bc.DisplayGroup_t lChild in aRoot.Children)
            {
                bc.DisplayGroup_t lFound = FindDisplayGroup(lChild, aMatch);
                if (lFound != null)
                {
                    return lFound;
                }
            }
        }
        return null;
    }

    // The ordered map (folder id and list tag), the ordered set (folder id and folder tag) and the
    // list set keep 8-byte values: nodes carry the value at 12, the colour at 20 and the nil flag
    // at 21.
    const int IdTreeNil = 21;

    static void CheckTreeDereference(void* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)aIterator + 4) == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 24))
        {
            _invalid_parameter_noinfo();
        }
    }


    internal static NativeStd.FolderIdValueBox* GetSetConstIteratorValue(NativeStd.OrderedSet.const_iterator* aIterator)
    {
        CheckTreeDereference(aIterator);
        return (NativeStd.FolderIdValueBox*)(*(int*)((byte*)aIterator + 4) + 12);
    }

    internal static bool AreSetConstIteratorsEqual(NativeStd.OrderedSet.const_iterator* aLeft, NativeStd.OrderedSet.const_iterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    internal static NativeStd.FolderIdValue* GetMapConstIteratorItem(NativeStd.OrderedMap.const_iterator* aIterator)
    {
        CheckTreeDereference(aIterator);
        return (NativeStd.FolderIdValue*)(*(int*)((byte*)aIterator + 4) + 12);
    }

    internal static void AdvanceMapConstIterator(NativeStd.OrderedMap.const_iterator* aIterator) => StepTreeIterator(aIterator, IdTreeNil);

    internal static bool AreMapConstIteratorsEqual(NativeStd.OrderedMap.const_iterator* aLeft, NativeStd.OrderedMap.const_iterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    internal static NativeStd.ListNodeRef* GetListSetConstIteratorItem(NativeStd.ListSet.const_iterator* aIterator)
    {
        CheckTreeDereference(aIterator);
        return (NativeStd.ListNodeRef*)(*(int*)((byte*)aIterator + 4) + 12);
    }

    internal static void AdvanceListSetConstIterator(NativeStd.ListSet.const_iterator* aIterator) => StepTreeIterator(aIterator, IdTreeNil);

    internal static bool AreListSetConstIteratorsEqual(NativeStd.ListSet.const_iterator* aLeft, NativeStd.ListSet.const_iterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    /// <summary>
    /// The node holding the key in a tree of int-keyed 8-byte values, or the head when no node does.
    /// </summary>
    static int FindIdTreeNode(void* aTree, int aKey)
    {
        byte* lHead = (byte*)*(int*)((byte*)aTree + 24);
        byte* lNode = (byte*)*(int*)(lHead + 4);
        byte* lBound = lHead;
        while (lNode[IdTreeNil] == 0)
        {
            if (*(int*)(lNode + 12) < aKey)
            {
                lNode = (byte*)*(int*)(lNode + 8);
            }
            else
            {
                lBound = lNode;
                lNode = (byte*)*(int*)lNode;
            }
        }
        if (lBound != lHead && aKey < *(int*)(lBound + 12))
        {
            lBound = lHead;
        }
        return (int)lBound;
    }

    internal static int LocateMapNode(NativeStd.OrderedMap* aMap, int* aKey) => FindIdTreeNode(aMap, *aKey);

    internal static void LocateMapNodeRef(NativeStd.OrderedMap* aMap, NativeStd.MapNodeRef* aResult, int* aKey)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aResult);
        AdoptContainer((NativeStd._Iterator_base_aux*)aResult, (NativeStd._Container_base_aux*)aMap);
        *(int*)((byte*)aResult + 4) = FindIdTreeNode(aMap, *aKey);
    }

    internal static int LocateSetNode(NativeStd.OrderedSet* aSet, int* aKey) => FindIdTreeNode(aSet, *aKey);

    internal static void LocateSetNodeRef(NativeStd.OrderedSet* aSet, NativeStd.SetNodeRef* aResult, int* aKey)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aResult);
        AdoptContainer((NativeStd._Iterator_base_aux*)aResult, (NativeStd._Container_base_aux*)aSet);
        *(int*)((byte*)aResult + 4) = FindIdTreeNode(aSet, *aKey);
    }

    /// <summary>
    /// Destroys a map node's value: the list tag handle it holds is freed.
    /// </summary>
    internal static void DestroyMapNodeValue(NativeStd.RootHeadA* aAllocator, NativeStd.LinkNodeE._Node* aNode)
    {
        ReleaseFolderIdHandle((NativeStd.FolderIdValue*)((byte*)aNode + 12));
    }

    internal static NativeStd.LinkNodeE._Node** GetMapNodeParentLink(NativeStd.LinkNodeE._Node* aNode) => (NativeStd.LinkNodeE._Node**)((byte*)aNode + 4);

    internal static NativeStd.LinkNodeF._Node** GetSetNodeParentLink(NativeStd.LinkNodeF._Node* aNode) => (NativeStd.LinkNodeF._Node**)((byte*)aNode + 4);

    /// <summary>
    /// The map's destructor: every node is freed, then the head, then the container base.
    /// </summary>
    internal static void DestroyOrderedMap(NativeStd.OrderedMap* aMap)
    {
        ResetOrderedMap(aMap);
        @delete(*(void**)((byte*)aMap + 24));
        *(int*)((byte*)aMap + 24) = 0;
        ReleaseLinkNodeA((NativeStd.LinkNodeA*)aMap);
    }

    internal static void DestroyOrderedSet(NativeStd.OrderedSet* aSet)
    {
        ResetOrderedSet(aSet);
        @delete(*(void**)((byte*)aSet + 24));
        *(int*)((byte*)aSet + 24) = 0;
        ReleaseLinkNodeC((NativeStd.LinkNodeC*)aSet);
    }

    /// <summary>
    /// The container base's destructor: the container's proxy (its first word) is freed.
    /// </summary>
    internal static void FreeContainerProxy(void* aContainer)
    {
        @delete(*(void**)aContainer);
        *(int*)aContainer = 0;
    }

    internal static void ReleaseLinkNodeJ(NativeStd.LinkNodeJ* aContainer) => FreeContainerProxy(aContainer);

    internal static void ReleaseLinkNodeI(NativeStd.LinkNodeI* aContainer) => FreeContainerProxy(aContainer);

    // The item list is a doubly linked list: its head node at offset 20; a node keeps its next and
    // previous links at 0 and 4 and its item id at 8.

    internal static void InitItemIterator(NativeStd.ItemList.ItemIterator* aIterator, int aNode, NativeStd.ItemList* aList)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aIterator);
        if (aList == null)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, (NativeStd._Container_base_aux*)aList);
        *(int*)((byte*)aIterator + 4) = aNode;
    }

    internal static gfi.ItemId_t* GetItemIteratorValue(NativeStd.ItemList.ItemIterator* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)aIterator + 4) == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        return (gfi.ItemId_t*)(*(int*)((byte*)aIterator + 4) + 8);
    }

    internal static bool AreItemIteratorsEqual(NativeStd.ItemList.ItemIterator* aLeft, NativeStd.ItemList.ItemIterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    // The owning pointer of a nearest-search result: the result in its first word.

    internal static void DeletePointerStore(NativeStd.PointerStore* aStore) => @delete(*(void**)aStore);

    internal static void ResetPointerStore(NativeStd.PointerStore* aStore, map.NearestResultIntf_t* aResult)
    {
        if (*(map.NearestResultIntf_t**)aStore != aResult)
        {
            @delete(*(void**)aStore);
        }
        *(map.NearestResultIntf_t**)aStore = aResult;
    }
}
