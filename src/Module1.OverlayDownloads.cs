/*
 * Low-level helpers over raw native memory, reading and writing fields at fixed byte offsets. They
 * cover contiguous arrays of downloads (92-byte stride) and multipart form fields (100-byte
 * stride), a vector of 32-byte overlay change records, several tree and list containers, and the
 * overlay data map keyed by overlay id. Many methods are single-step forwarders, or return the
 * pointer they were given so calls can be chained. Containers share one layout convention: a
 * sentinel head pointer at offset 24 and a count at offset 28. Iterators store the element pointer
 * at offset 4 and are checked against their owning container before use.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Byte stride between consecutive download objects; every download range walk advances by
    /// exactly this amount.
    /// </summary>
    private const int DownloadSize = 92;
    /// <summary>
    /// Byte stride between form field objects. It matches AssignFieldObject's layout, whose last
    /// member starts at offset 96 and is 4 bytes wide.
    /// </summary>
    private const int FieldSize = 100;

    /// <summary>
    /// Returns the tag unchanged; the iterator argument is not read.
    /// </summary>
    internal static NativeStd.bidirectional_iterator_tag* KeepBidirectionalTagFromWmtsTileList(NativeStd.bidirectional_iterator_tag* tag, NativeStd.WmtsTileList.iterator* iterator)
    {
        return tag;
    }

    internal static NativeStd.bidirectional_iterator_tag* KeepBidirectionalTagFromLatLonPointList(NativeStd.bidirectional_iterator_tag* tag, NativeStd.LatLonPointList.iterator* iterator)
    {
        return tag;
    }

    /// <summary>
    /// Calls DestroyDownloadAt on each object from _First up to but not including _Last. _Last must
    /// be a whole multiple of 92 bytes past _First, or the pointers never compare equal. An empty
    /// range (_First == _Last) does nothing.
    /// </summary>
    internal static void DestroyDownloadRange(net.Download_t* _First, net.Download_t* _Last, NativeStd.NativeMoveConstructor* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (net.Download_t*)((byte*)_First + DownloadSize))
        {
            DestroyDownloadAt(_Al, _First);
        }
    }

    /// <summary>
    /// Assigns *_Val into every slot of the half-open range with AssignDownloadObject, which works
    /// on already constructed objects. This fills existing elements rather than constructing new
    /// ones.
    /// </summary>
    internal static void FillDownloadRange(net.Download_t* _First, net.Download_t* _Last, net.Download_t* _Val)
    {
        for (; _First != _Last; _First = (net.Download_t*)((byte*)_First + DownloadSize))
        {
            AssignDownloadObject(_First, _Val);
        }
    }

    /// <summary>
    /// Produces a default move tag; the iterator argument only carries type information and is not
    /// dereferenced.
    /// </summary>
    internal static NativeStd._Undefined_move_tag MakeUndefinedMoveTag(net.Download_t** iterator)
    {
        return default(NativeStd._Undefined_move_tag);
    }

    /// <summary>
    /// Copy-constructs the field range [_First, _Last) into raw storage at _Ptr. The
    /// copy-constructor object sits 8 bytes into core.
    /// </summary>
    internal static net.MultipartFormPost_t.Field_t* ConstructFieldAt(NativeStd.MultipartFormPostCore* core, net.MultipartFormPost_t.Field_t* _First, net.MultipartFormPost_t.Field_t* _Last, net.MultipartFormPost_t.Field_t* _Ptr)
    {
        return UninitCopyFields(_First, _Last, _Ptr, (NativeStd.NativeCopyConstructor*)((byte*)core + 8));
    }

    /// <summary>
    /// Copy assignment for a multipart handle that returns the target, so assignments can be
    /// chained.
    /// </summary>
    internal static Globals.MultipartHandle* CopyAssignHandle(Globals.MultipartHandle* target, Globals.MultipartHandle* rhs)
    {
        AssignHandleIfDifferent(target, rhs);
        return target;
    }

    /// <summary>
    /// The allocator argument is unused; construction goes straight to ConstructDownloadObject with
    /// the source value.
    /// </summary>
    internal static void ConstructDownloadAt(NativeStd.NativeMoveConstructor* allocator, net.Download_t* _Ptr, net.Download_t* _Val)
    {
        ConstructDownloadObject(_Ptr, _Val);
    }

    /// <summary>
    /// Destroys the object in place without freeing its memory, because DestroyDownloadObject
    /// passes flags 0 to ReleaseDownloadObject.
    /// </summary>
    internal static void DestroyDownloadAt(NativeStd.NativeMoveConstructor* allocator, net.Download_t* _Ptr)
    {
        DestroyDownloadObject(_Ptr);
    }

    /// <summary>
    /// Resets the iterator through its const-iterator view, which has the same memory layout, and
    /// returns it for chaining.
    /// </summary>
    internal static NativeStd.WmtsTileList.iterator* ResetIteratorA(NativeStd.WmtsTileList.iterator* iterator)
    {
        ResetWmtsTileListConstIterator((NativeStd.WmtsTileList.const_iterator*)iterator);
        return iterator;
    }

    internal static NativeStd.LatLonPointList.iterator* ResetIteratorB(NativeStd.LatLonPointList.iterator* iterator)
    {
        ResetLatLonPointListConstIterator((NativeStd.LatLonPointList.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns v unchanged; the int argument is never read.
    /// </summary>
    internal static NativeStd.SecondaryTreeWrapper* WrapNodePointer(NativeStd.SecondaryTreeWrapper* v, int unused)
    {
        return v;
    }

    /// <summary>
    /// Writes the container pointer into the first word of the store. LoadNodePointer reads it back
    /// from the same place.
    /// </summary>
    internal static boost.detail.NodePointerStore* StoreNodePointer(boost.detail.NodePointerStore* store, NativeStd.SecondaryTreeWrapper* v)
    {
        *(NativeStd.SecondaryTreeWrapper**)store = v;
        return store;
    }

    internal static NativeStd.SecondaryTreeWrapper* LoadNodePointer(boost.detail.NodePointerStore* store)
    {
        return *(NativeStd.SecondaryTreeWrapper**)store;
    }

    internal static mat.MatrixContainer* WrapAlbPointer(mat.MatrixContainer* v, int unused)
    {
        return v;
    }

    /// <summary>
    /// Same store and load pattern as StoreNodePointer, here for matrix containers.
    /// </summary>
    internal static boost.detail.MatrixPointerStore* StoreAlbPointer(boost.detail.MatrixPointerStore* store, mat.MatrixContainer* v)
    {
        *(mat.MatrixContainer**)store = v;
        return store;
    }

    internal static mat.MatrixContainer* LoadAlbPointer(boost.detail.MatrixPointerStore* store)
    {
        return *(mat.MatrixContainer**)store;
    }

    /// <summary>
    /// Self-assignment does nothing. Otherwise, if rhs holds a value, its first int is copied into
    /// target; if rhs is empty, target is reset, so an empty source clears the destination.
    /// </summary>
    internal static void AssignHandleIfDifferent(Globals.MultipartHandle* target, Globals.MultipartHandle* rhs)
    {
        if (target != rhs)
        {
            if (HasHandleValue(rhs))
            {
                AssignHandleValue(target, *(int*)rhs);
            }
            else
            {
                ResetMultipart((Globals.MultipartPostPtr*)target);
            }
        }
    }

    /// <summary>
    /// Builds a const iterator at the container's first element by going through
    /// InitListConstIteratorHead.
    /// </summary>
    internal static NativeStd.SecondaryTreeContainer.const_iterator* InitConstIteratorFromA(NativeStd.SecondaryTreeContainer.const_iterator* iterator, NativeStd.SecondaryTreeWrapper* container)
    {
        InitListConstIteratorHead((NativeStd.SecondaryTreeContainer*)container, iterator);
        return iterator;
    }

    /// <summary>
    /// Builds the past-the-end const iterator, which points at the sentinel head node.
    /// </summary>
    internal static NativeStd.SecondaryTreeContainer.const_iterator* InitConstIteratorFromB(NativeStd.SecondaryTreeContainer.const_iterator* iterator, NativeStd.SecondaryTreeWrapper* container)
    {
        InitListConstIteratorEnd((NativeStd.SecondaryTreeContainer*)container, iterator);
        return iterator;
    }

    internal static NativeStd.HashedContainer.const_iterator* InitConstIteratorFromC(NativeStd.HashedContainer.const_iterator* iterator, mat.MatrixContainer* container)
    {
        InitTreeConstIteratorHead(container, iterator);
        return iterator;
    }

    internal static NativeStd.HashedContainer.const_iterator* InitConstIteratorFromD(NativeStd.HashedContainer.const_iterator* iterator, mat.MatrixContainer* container)
    {
        InitTreeConstIteratorEnd(container, iterator);
        return iterator;
    }

    /// <summary>
    /// Unwraps the pointer-based iterator by reading the raw download pointer it holds.
    /// </summary>
    internal static net.Download_t* UncheckedBaseDownloadPointer(net.Download_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// The move and checked tags only choose this overload. The work is an uninitialized move of
    /// [_First, _Last) to _Dest, and the result is the position after the last moved element.
    /// </summary>
    internal static net.Download_t* CopyDownloadRange(net.Download_t* _First, net.Download_t* _Last, net.Download_t* _Dest, NativeStd.NativeMoveConstructor* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag checkedTag)
    {
        return UninitMoveDownloads(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Unwraps a field iterator to its raw pointer by supplying a default tag to the tagged
    /// overload.
    /// </summary>
    internal static net.MultipartFormPost_t.Field_t* UnwrapFieldIterator(net.MultipartFormPost_t.Field_t** _It)
    {
        NativeStd._Unchanged_checked_iterator_base_type_tag tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
        return UnwrapFieldIteratorTagged(_It, tag);
    }

    internal static NativeStd.random_access_iterator_tag* KeepRandomAccessTag(NativeStd.random_access_iterator_tag* tag, net.MultipartFormPost_t.Field_t** first, net.MultipartFormPost_t.Field_t** last)
    {
        return tag;
    }

    /// <summary>
    /// Runs the destructor only; flag bit 0 is clear, so the memory stays allocated.
    /// </summary>
    internal static void DestroyDownloadObject(net.Download_t* _Ptr)
    {
        ReleaseDownloadObject(_Ptr, 0u);
    }

    /// <summary>
    /// Member-wise copy of one 100-byte field. The native strings sit at offsets 0, 32 and 60, the
    /// pointer slots at 28, 88 and 96, and a handle holder at 92. The members are copied in
    /// ascending offset order, and the target is returned for chaining.
    /// </summary>
    internal static net.MultipartFormPost_t.Field_t* AssignFieldObject(net.MultipartFormPost_t.Field_t* target, net.MultipartFormPost_t.Field_t* source)
    {
        CopyNativeStringValue((NativeStd.NativeString*)target, (NativeStd.NativeString*)source);
        AssignIeReturn((Globals.PointerSlot*)((byte*)target + 28), (Globals.PointerSlot*)((byte*)source + 28));
        CopyNativeStringValue((NativeStd.NativeString*)((byte*)target + 32), (NativeStd.NativeString*)((byte*)source + 32));
        CopyNativeStringValue((NativeStd.NativeString*)((byte*)target + 60), (NativeStd.NativeString*)((byte*)source + 60));
        AssignIeReturn((Globals.PointerSlot*)((byte*)target + 88), (Globals.PointerSlot*)((byte*)source + 88));
        AssignHandleB((Globals.HandleHolder*)((byte*)target + 92), (Globals.HandleHolder*)((byte*)source + 92));
        AssignIeReturn((Globals.PointerSlot*)((byte*)target + 96), (Globals.PointerSlot*)((byte*)source + 96));
        return target;
    }

    /// <summary>
    /// Always runs the destructor. The storage is freed only when flag bit 0 is set. For example,
    /// flags 1 destructs and deletes, while flags 0 only destructs. The original address is
    /// returned either way.
    /// </summary>
    internal static void* ReleaseDownloadObject(net.Download_t* download, uint flags)
    {
        DestructDownload(download);
        if ((flags & 1u) != 0u)
        {
            delete(download);
        }
        return download;
    }

    /// <summary>
    /// Second handle type with the same assign-and-return-target pattern as CopyAssignHandle.
    /// </summary>
    internal static Globals.HandleHolder* AssignHandleB(Globals.HandleHolder* target, Globals.HandleHolder* rhs)
    {
        AssignHandleIfDifferentB(target, rhs);
        return target;
    }

    /// <summary>
    /// The first element is the node stored in the head's link, as returned by
    /// GetSecondaryHeadLink.
    /// </summary>
    internal static NativeStd.SecondaryTreeContainer.const_iterator* InitListConstIteratorHead(NativeStd.SecondaryTreeContainer* container, NativeStd.SecondaryTreeContainer.const_iterator* iterator)
    {
        InitSecondaryConstIterator(iterator, *GetSecondaryHeadLink(container), container);
        return iterator;
    }

    /// <summary>
    /// The end position is the sentinel head itself, read from offset 24 of the container.
    /// </summary>
    internal static NativeStd.SecondaryTreeContainer.const_iterator* InitListConstIteratorEnd(NativeStd.SecondaryTreeContainer* container, NativeStd.SecondaryTreeContainer.const_iterator* iterator)
    {
        InitSecondaryConstIterator(iterator, *(NativeStd.TreeNodesD._Node**)((byte*)container + 24), container);
        return iterator;
    }

    /// <summary>
    /// Forwards to the hashed-container head initializer, treating the matrix container's memory as
    /// that container type.
    /// </summary>
    internal static NativeStd.HashedContainer.const_iterator* InitTreeConstIteratorHead(mat.MatrixContainer* container, NativeStd.HashedContainer.const_iterator* iterator)
    {
        InitTreeNodeHead((NativeStd.HashedContainer*)container, iterator);
        return iterator;
    }

    internal static NativeStd.HashedContainer.const_iterator* InitTreeConstIteratorEnd(mat.MatrixContainer* container, NativeStd.HashedContainer.const_iterator* iterator)
    {
        InitTreeNodeEnd((NativeStd.HashedContainer*)container, iterator);
        return iterator;
    }

    /// <summary>
    /// Same rules as AssignHandleIfDifferent: a self-assign is skipped, a source with a value
    /// copies its first int, and an empty source resets the target.
    /// </summary>
    internal static void AssignHandleIfDifferentB(Globals.HandleHolder* target, Globals.HandleHolder* rhs)
    {
        if (target != rhs)
        {
            if (HasHandleValueB(rhs))
            {
                AssignHandleValueB(target, *(int*)rhs);
            }
            else
            {
                ResetHandleB(target);
            }
        }
    }

    /// <summary>
    /// Starts at the node reached through the container's head link.
    /// </summary>
    internal static NativeStd.HashedContainer.const_iterator* InitTreeNodeHead(NativeStd.HashedContainer* container, NativeStd.HashedContainer.const_iterator* iterator)
    {
        InitHashedConstIterator(iterator, *GetHashedHeadLink(container), container);
        return iterator;
    }

    /// <summary>
    /// Uses the sentinel at offset 24 as the past-the-end node.
    /// </summary>
    internal static NativeStd.HashedContainer.const_iterator* InitTreeNodeEnd(NativeStd.HashedContainer* container, NativeStd.HashedContainer.const_iterator* iterator)
    {
        InitHashedConstIterator(iterator, *(NativeStd.HashedContainer._Node**)((byte*)container + 24), container);
        return iterator;
    }

    /// <summary>
    /// Copies backward: each step first moves _Last and _Dest back by 92 bytes and then assigns.
    /// This lets the destination overlap the source on its right side without overwriting elements
    /// not yet copied. With 2 elements and _Dest at the end of the target area, the loop runs twice
    /// and returns _Dest moved back 184 bytes, which is the start of the copied block.
    /// </summary>
    internal static net.Download_t* MoveBackwardDownloads(net.Download_t* _First, net.Download_t* _Last, net.Download_t* _Dest, NativeStd.forward_iterator_tag forwardTag, NativeStd._Nonscalar_ptr_iterator_tag pointerTag, NativeStd._Range_checked_iterator_tag checkedTag)
    {
        while (_First != _Last)
        {
            _Last = (net.Download_t*)((byte*)_Last - DownloadSize);
            _Dest = (net.Download_t*)((byte*)_Dest - DownloadSize);
            AssignDownloadObject(_Dest, _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// Returns the raw field pointer the iterator holds; the tag is not read.
    /// </summary>
    internal static net.MultipartFormPost_t.Field_t* UnwrapFieldIteratorTagged(net.MultipartFormPost_t.Field_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Forward copy by assignment in 100-byte steps, for a destination at or left of the source.
    /// The return value is the end of the written range; for example, 3 fields starting at _Dest
    /// return _Dest plus 300 bytes.
    /// </summary>
    internal static net.MultipartFormPost_t.Field_t* MoveForwardFields(net.MultipartFormPost_t.Field_t* _First, net.MultipartFormPost_t.Field_t* _Last, net.MultipartFormPost_t.Field_t* _Dest, NativeStd.forward_iterator_tag forwardTag, NativeStd._Nonscalar_ptr_iterator_tag pointerTag, NativeStd._Range_checked_iterator_tag checkedTag)
    {
        while (_First != _Last)
        {
            AssignFieldObject(_Dest, _First);
            _Dest = (net.MultipartFormPost_t.Field_t*)((byte*)_Dest + FieldSize);
            _First = (net.MultipartFormPost_t.Field_t*)((byte*)_First + FieldSize);
        }
        return _Dest;
    }

    /// <summary>
    /// A nonzero first int means the optional value is present.
    /// </summary>
    internal static bool HasBgbValue(Globals.OptionalValue* value)
    {
        return *(int*)value != 0;
    }

    /// <summary>
    /// Stores the flag as a one-byte bool at offset 280 of the overlay data.
    /// </summary>
    internal static void SetOverlayRefundable(gdb.JnxOverlayData_t* overlay, bool aIsRefundable)
    {
        *(bool*)((byte*)overlay + 280) = aIsRefundable;
    }

    internal static void SetKmlOverlayComplete(gdb.KmlOverlayData_t* overlay, bool aComplete)
    {
        *(bool*)((byte*)overlay + 84) = aComplete;
    }

    /// <summary>
    /// Clears one 32-byte change record. It resets the box at the start, zeroes the ints at offsets
    /// 20 and 24, and zeroes the byte at 28, then returns the record.
    /// </summary>
    internal static map.OverlayChangeInfo_t* ResetOverlayChangeInfo(map.OverlayChangeInfo_t* info)
    {
        InitBox((geo.Box_t*)info);
        *(int*)((byte*)info + 20) = 0;
        *(int*)((byte*)info + 24) = 0;
        *(sbyte*)((byte*)info + 28) = 0;
        return info;
    }

    /// <summary>
    /// The download state enum is stored as an int at offset 276.
    /// </summary>
    internal static void SetOverlayDownloadState(gdb.JnxOverlayData_t* overlay, gdb.JnxOverlayData_t.DownloadState_t aDownloadState)
    {
        *(int*)((byte*)overlay + 276) = (int)aDownloadState;
    }

    /// <summary>
    /// Sets the completed count, which GetOverlayPendingTileCount reads from offset 304.
    /// </summary>
    internal static void SetOverlayCompletedTileCount(gdb.JnxOverlayData_t* overlay, int aCompletedTileCount)
    {
        *(int*)((byte*)overlay + 304) = aCompletedTileCount;
    }

    /// <summary>
    /// Sets the failed count, which GetOverlayPendingTileCount reads from offset 308.
    /// </summary>
    internal static void SetOverlayFailedTileCount(gdb.JnxOverlayData_t* overlay, int aFailedTileCount)
    {
        *(int*)((byte*)overlay + 308) = aFailedTileCount;
    }

    /// <summary>
    /// Pending tiles are the total at offset 300 minus the completed and failed counts. For
    /// example, 100 total, 60 completed and 5 failed gives 35. Nothing clamps the result, so counts
    /// that add up to more than the total produce a negative value.
    /// </summary>
    internal static int GetOverlayPendingTileCount(gdb.JnxOverlayData_t* overlay)
    {
        int totalTiles = *(int*)((byte*)overlay + 300);
        int completedTiles = *(int*)((byte*)overlay + 304);
        int failedTiles = *(int*)((byte*)overlay + 308);
        return totalTiles - completedTiles - failedTiles;
    }

    /// <summary>
    /// Updates ScaledProduct from both factors. RecomputeLkaRatio reads ScaledProduct, so this must
    /// run first for the ratio to reflect new factors.
    /// </summary>
    internal static void RecomputeLjxProduct()
    {
        ScaledProduct = 2d * ProductFactorA * ProductFactorB;
    }

    /// <summary>
    /// Divides the current ScaledProduct by RatioDivisor.
    /// </summary>
    internal static void RecomputeLkaRatio()
    {
        ProductRatio = ScaledProduct / RatioDivisor;
    }

    /// <summary>
    /// Both sub-objects are located 1144 bytes into the stream. The file-stream part is destroyed
    /// before the ios base it builds on.
    /// </summary>
    internal static void CloseFileStream(bin.fstream* stream)
    {
        DestroyFstreamBase((bin.fstream*)((byte*)stream + 1144));
        DestroyIosBase((bin.ios*)((byte*)stream + 1144));
    }

    /// <summary>
    /// Tears down the tree by treating its wrapper as the underlying container.
    /// </summary>
    internal static void ClearAjmContainer(NativeStd.TreeWrapper* container)
    {
        DestroyTreeContainer((NativeStd.TreeContainer*)container);
    }

    internal static void DestroyJnxFileDrawStack(NativeStd.SecondaryTreeWrapper* container)
    {
        DestroySecondaryTreeContainer((NativeStd.SecondaryTreeContainer*)container);
    }

    /// <summary>
    /// Deletes the writer held in the holder, if there is one.
    /// </summary>
    internal static void ClearAjoContainer(Globals.FileWriterHolder* holder)
    {
        CloseFileWriter((NativeStd.FileWriterPointer*)holder);
    }

    internal static void ClearRgContainer(NativeStd.ListWrapper* container)
    {
        DestroyListCore((NativeStd.ListCore*)container);
    }

    /// <summary>
    /// The region pointer wrapper is stored at offset 24 of the overlay, and its pointee is
    /// returned.
    /// </summary>
    internal static geo.Region_t* GetRegionShape(map.RegionShapeOverlay_t* overlay)
    {
        return GetRegionPointee((Globals.RegionPointer*)((byte*)overlay + 24));
    }

    /// <summary>
    /// Inserts through the overlay manager singleton, so every insert goes to the same manager
    /// instance.
    /// </summary>
    internal static void InsertKmlOverlayIntoDatabase(gdb.Database_t* aDatabase, gdb.KmlOverlayData_t* aOverlayData)
    {
        InsertOverlay(GetOverlayManagerSingleton(), aDatabase, aOverlayData);
    }

    internal static bc.OverlayManager_t GetOverlayManagerSingleton()
    {
        return Native.Singleton_t<bc.OverlayManager_t>.Instance;
    }

    /// <summary>
    /// Empty means the element count derived from the first and last pointers is zero; the capacity
    /// does not matter.
    /// </summary>
    internal static bool IsEmptyVector(NativeStd.ChangeAllocator* vector)
    {
        return ComputeVectorLength(vector) == 0u;
    }

    /// <summary>
    /// A null writer pointer is skipped. Otherwise the writer is destructed and freed with flags 1.
    /// </summary>
    internal static void CloseFileWriter(NativeStd.FileWriterPointer* pointer)
    {
        jnx.FileWriter_t* writer = *(jnx.FileWriter_t**)pointer;
        if (writer != null)
        {
            DeleteFileWriter(writer, 1u);
        }
    }

    /// <summary>
    /// Compares the stored element count at offset 28 with zero.
    /// </summary>
    internal static bool IsEmptyMap(NativeStd.OverlayDataMap* map)
    {
        return GetMapCount(map) == 0u;
    }

    /// <summary>
    /// Wraps the first node whose key is not less than _Keyval in an iterator; when no such key
    /// exists, that is the end sentinel.
    /// </summary>
    internal static NativeStd.OverlayDataMap.iterator* MapLowerBoundIterator(NativeStd.OverlayDataMap* map, NativeStd.OverlayDataMap.iterator* iterator, gdb.JnxOverlayDataId_t* _Keyval)
    {
        InitMapIterator(iterator, FindLowerBoundNode(map, _Keyval), map);
        return iterator;
    }

    /// <summary>
    /// Wraps the first node whose key is strictly greater than _Keyval in an iterator, or the end
    /// sentinel if no key is greater.
    /// </summary>
    internal static NativeStd.OverlayDataMap.iterator* MapUpperBoundIterator(NativeStd.OverlayDataMap* map, NativeStd.OverlayDataMap.iterator* iterator, gdb.JnxOverlayDataId_t* _Keyval)
    {
        InitMapIterator(iterator, FindUpperBoundNode(map, _Keyval), map);
        return iterator;
    }

    /// <summary>
    /// The shape pointer wrapper keeps its raw pointee 4 bytes in.
    /// </summary>
    internal static map.RegionShapeOverlay_t* GetRegionShapePointee(Globals.RegionShapePointer* pointer)
    {
        return *(map.RegionShapeOverlay_t**)((byte*)pointer + 4);
    }

    /// <summary>
    /// Assigning the pointee already held does nothing. Otherwise ReleaseReference is called on the
    /// old non-null pointee, the new pointer is stored, and ReleaseRegionShape calls AddReference
    /// on it when it is non-null. The equality check comes first so the same object is never
    /// released and then re-referenced.
    /// </summary>
    internal static void SetRegionShapePointee(Globals.RegionShapePointer* pointer, map.RegionShapeOverlay_t* aPointee)
    {
        map.RegionShapeOverlay_t** pointee = (map.RegionShapeOverlay_t**)((byte*)pointer + 4);
        if (*pointee != aPointee)
        {
            if (*pointee != null)
            {
                ReleaseReference(*pointee);
            }
            *pointee = aPointee;
            ReleaseRegionShape(pointer);
        }
    }

    /// <summary>
    /// Returns the map entry the iterator refers to; the checks happen in DereferenceMapIterator.
    /// </summary>
    internal static NativeStd.OverlayDataEntry* GetMapIteratorValue(NativeStd.OverlayDataMap.iterator* iterator)
    {
        return GetMapIteratorKey(iterator);
    }

    /// <summary>
    /// Resets the map iterator through its const view, which has the same layout.
    /// </summary>
    internal static NativeStd.OverlayDataMap.iterator* NormalizeMapIterator(NativeStd.OverlayDataMap.iterator* iterator)
    {
        ResetMapConstIterator((NativeStd.OverlayDataMap.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Each container clear descends a chain of layered base views, ending at a base-level clear
    /// routine.
    /// </summary>
    internal static void ClearAjsContainer(NativeStd.TreeA* container)
    {
        ClearAjwBase((NativeStd.TreeValuesA*)container);
    }

    internal static void ClearAjtContainer(NativeStd.ListB* container)
    {
        ClearAjxBase((NativeStd.ListValuesB*)container);
    }

    internal static void ClearAjuContainer(NativeStd.TreeC* container)
    {
        ClearAjyBase((NativeStd.TreeValuesC*)container);
    }

    internal static void ClearAjvContainer(NativeStd.TreeD* container)
    {
        ClearAjzBase((NativeStd.TreeValuesD*)container);
    }

    /// <summary>
    /// Same pattern as ReleaseDownloadObject: the destructor always runs, and bit 0 of flags
    /// decides whether the memory is freed.
    /// </summary>
    internal static void* DeleteFileWriter(jnx.FileWriter_t* writer, uint flags)
    {
        DestructFileWriter(writer);
        if ((flags & 1u) != 0u)
        {
            delete(writer);
        }
        return writer;
    }

    /// <summary>
    /// One link in the clear chain; it reinterprets the container as its next lower layer.
    /// </summary>
    internal static void ClearAjwBase(NativeStd.TreeValuesA* container)
    {
        ClearSoBase((NativeStd.TreeNodesA*)container);
    }

    internal static void ClearAjxBase(NativeStd.ListValuesB* container)
    {
        ClearAkaBase((NativeStd.ListNodesB*)container);
    }

    internal static void ClearAjyBase(NativeStd.TreeValuesC* container)
    {
        ClearAkbBase((NativeStd.TreeNodesC*)container);
    }

    internal static void ClearAjzBase(NativeStd.TreeValuesD* container)
    {
        ClearAkcBase((NativeStd.TreeNodesD*)container);
    }

    internal static void ClearSoBase(NativeStd.TreeNodesA* container)
    {
        ClearAkdBase((NativeStd.TreePointersA*)container);
    }

    internal static void ClearAkaBase(NativeStd.ListNodesB* container)
    {
        ClearAkhBase((NativeStd.ListBaseB*)container);
    }

    internal static void ClearAkbBase(NativeStd.TreeNodesC* container)
    {
        ClearAkeBase((NativeStd.TreePointersC*)container);
    }

    internal static void ClearAkcBase(NativeStd.TreeNodesD* container)
    {
        ClearAkfBase((NativeStd.TreePointersD*)container);
    }

    /// <summary>
    /// Last step of this chain before the base-level clear.
    /// </summary>
    internal static void ClearAkdBase(NativeStd.TreePointersA* container)
    {
        ClearAkgBase((NativeStd.TreeBaseA*)container);
    }

    internal static void ClearAkeBase(NativeStd.TreePointersC* container)
    {
        ClearAkiBase((NativeStd.TreeBaseC*)container);
    }

    internal static void ClearAkfBase(NativeStd.TreePointersD* container)
    {
        ClearAkjBase((NativeStd.TreeBaseD*)container);
    }

    /// <summary>
    /// Storage begins at the pointer at offset 12; the other pointer is read only when storage
    /// exists.
    /// </summary>
    internal static uint GetVectorCapacity(NativeStd.ChangeAllocator* vector)
    {
        byte* first = *(byte**)((byte*)vector + 12);
        if (first == null)
        {
            return 0u;
        }
        byte* end = *(byte**)((byte*)vector + 20);
        // The capacity is measured to the end of storage at offset 20, not the last slot at 16, in
        // 32-byte elements; a null first pointer means no storage and gives 0. E.g. first and end
        // 256 bytes apart gives 8.
        return (uint)((int)(end - first) >> 5);
    }

    /// <summary>
    /// Begin iterator over the vector's first element, the pointer at offset 12, checked against
    /// the vector's range.
    /// </summary>
    internal static NativeStd.ElementPointer2* GetVectorBegin(NativeStd.ChangeAllocator* vector, NativeStd.ElementPointer2* iterator)
    {
        MakeOverlayChangeIterator(iterator, *(map.OverlayChangeInfo_t**)((byte*)vector + 12), (NativeStd._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// End iterator at the last pointer, offset 16. The iterator check accepts a pointer equal to
    /// last, so this passes.
    /// </summary>
    internal static NativeStd.ElementPointer2* GetVectorEnd(NativeStd.ChangeAllocator* vector, NativeStd.ElementPointer2* iterator)
    {
        MakeOverlayChangeIterator(iterator, *(map.OverlayChangeInfo_t**)((byte*)vector + 16), (NativeStd._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Number of 32-byte records between first and last. For example, 96 bytes apart gives 3. Empty
    /// storage has both pointers null, which gives 0.
    /// </summary>
    internal static uint ComputeVectorLength(NativeStd.ChangeAllocator* vector)
    {
        byte* first = *(byte**)((byte*)vector + 12);
        byte* last = *(byte**)((byte*)vector + 16);
        return (uint)((int)(last - first) >> 5);
    }

    /// <summary>
    /// Clears first, last and end before anything else, so a zero request leaves an empty vector
    /// and returns false. A request above GetVectorMaxSize goes to ThrowLengthError instead of
    /// allocating. Otherwise storage for _Capacity records is allocated, last starts equal to
    /// first, and end is placed _Capacity times 32 bytes later. For example, 4 gives end 128 bytes
    /// past first.
    /// </summary>
    internal static bool ReserveVectorCapacity(NativeStd.ChangeAllocator* vector, uint _Capacity)
    {
        map.OverlayChangeInfo_t** first = (map.OverlayChangeInfo_t**)((byte*)vector + 12);
        map.OverlayChangeInfo_t** last = (map.OverlayChangeInfo_t**)((byte*)vector + 16);
        map.OverlayChangeInfo_t** end = (map.OverlayChangeInfo_t**)((byte*)vector + 20);
        *first = null;
        *last = null;
        *end = null;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (GetVectorMaxSize(vector) < _Capacity)
        {
            ThrowLengthError();
        }
        else
        {
            *first = AllocateOverlayChanges((NativeStd.AllocatorRef*)((byte*)vector + 8), _Capacity);
            *last = *first;
            *end = (map.OverlayChangeInfo_t*)((byte*)*first + (int)_Capacity * 32);
        }
        return true;
    }

    /// <summary>
    /// Fills _Count records starting at _Ptr with copies of _Val, using the allocator at offset 8.
    /// It returns the address just past them; for example, a count of 3 returns _Ptr plus 96 bytes.
    /// </summary>
    internal static map.OverlayChangeInfo_t* UninitFillOverlayChanges(NativeStd.ChangeAllocator* vector, map.OverlayChangeInfo_t* _Ptr, uint _Count, map.OverlayChangeInfo_t* _Val)
    {
        UninitFillOverlayChangeRange(_Ptr, _Count, _Val, (NativeStd.AllocatorRef*)((byte*)vector + 8));
        return (map.OverlayChangeInfo_t*)((byte*)_Ptr + (int)(_Count * 32u));
    }

    /// <summary>
    /// Returns its argument; no allocator state is read.
    /// </summary>
    internal static NativeStd.AllocatorRef* IdentityAllocator(NativeStd.AllocatorRef* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the left allocator; other is not read.
    /// </summary>
    internal static NativeStd.AllocatorRef* AssignAllocator(NativeStd.AllocatorRef* allocator, NativeStd.AllocatorRef* other)
    {
        return allocator;
    }

    /// <summary>
    /// Destroys every element, then releases the head's two link slots and frees the head node, and
    /// finally stores null in the head field. Afterwards the list has no sentinel, so it must not
    /// be traversed until a new head is installed.
    /// </summary>
    internal static void ClearAjpTree(NativeStd.NodeList* list)
    {
        ClearAjpNodes(list);
        NativeStd.ListNodesB._Node** head = (NativeStd.ListNodesB._Node**)((byte*)list + 20);
        ReleaseAknNode((NativeStd.ListNodePointerAllocator*)((byte*)list + 12), CastAkaNodeLink(*head));
        ReleaseAknNode((NativeStd.ListNodePointerAllocator*)((byte*)list + 12), CastAkaNodeRightLink(*head));
        DeallocateAkaNode((NativeStd.ListNodeAllocator*)((byte*)list + 8), *head, 1u);
        *head = null;
    }

    /// <summary>
    /// Reads the source's handle as an int and allocates a new, separate GCHandle to the same
    /// managed object. That handle's pointer is written into the target. The two handles must be
    /// freed independently; freeing one leaves the other valid.
    /// </summary>
    internal static DisplayGroupHandle* DuplicateGcHandle(DisplayGroupHandle* target, DisplayGroupHandle* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
        IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
        *(void**)target = copy.ToPointer();
        return target;
    }

    /// <summary>
    /// Calls AddReference on the pointee stored 4 bytes into the reference, and skips a null
    /// pointee.
    /// </summary>
    internal static void ReleaseAqdBuffer(Globals.CountedReferenceA* reference)
    {
        void* pointee = *(void**)((byte*)reference + 4);
        if (pointee != null)
        {
            AddReference(pointee);
        }
    }

    /// <summary>
    /// Same AddReference-on-non-null pattern as ReleaseAqdBuffer, for the second reference type.
    /// </summary>
    internal static void ReleaseAqeBuffer(Globals.CountedReferenceB* reference)
    {
        void* pointee = *(void**)((byte*)reference + 4);
        if (pointee != null)
        {
            AddReference(pointee);
        }
    }

    /// <summary>
    /// The element count is stored as an int at offset 28.
    /// </summary>
    internal static uint GetMapCount(NativeStd.OverlayDataMap* map)
    {
        return (uint)(*(int*)((byte*)map + 28));
    }

    /// <summary>
    /// Lower-bound search starting at the root, with the sentinel at offset 24 as the fallback
    /// result. If the node's key is less than _Keyval, the search goes right; otherwise it records
    /// the node and goes left. It stops at the nil-flagged node. With keys 1, 3 and 5: searching 3
    /// returns the node for 3, and searching 6 returns the sentinel.
    /// </summary>
    internal static NativeStd.OverlayDataTree._Node* FindLowerBoundNode(NativeStd.OverlayDataMap* map, gdb.JnxOverlayDataId_t* _Keyval)
    {
        NativeStd.OverlayDataTree._Node* node = *GetMapRootSlot(map);
        NativeStd.OverlayDataTree._Node* result = *(NativeStd.OverlayDataTree._Node**)((byte*)map + 24);
        while (*GetNodeIsNilFlag(node) == 0)
        {
            if (CompareKeys((NativeStd.KeyedMapCompare*)((byte*)map + 8), GetMapNodeKey(node), _Keyval))
            {
                node = *TreeNodeRightLinkSlot(node);
            }
            else
            {
                result = node;
                node = *TreeNodeLeftLinkSlot(node);
            }
        }
        return result;
    }

    /// <summary>
    /// Upper-bound search with the arguments to CompareKeys swapped. Only nodes whose key is
    /// greater than _Keyval are recorded. With keys 1, 3 and 5: searching 3 returns the node for 5,
    /// and searching 5 returns the sentinel. An empty map returns the sentinel right away, because
    /// its root is the nil head.
    /// </summary>
    internal static NativeStd.OverlayDataTree._Node* FindUpperBoundNode(NativeStd.OverlayDataMap* map, gdb.JnxOverlayDataId_t* _Keyval)
    {
        NativeStd.OverlayDataTree._Node* node = *GetMapRootSlot(map);
        NativeStd.OverlayDataTree._Node* result = *(NativeStd.OverlayDataTree._Node**)((byte*)map + 24);
        while (*GetNodeIsNilFlag(node) == 0)
        {
            if (CompareKeys((NativeStd.KeyedMapCompare*)((byte*)map + 8), _Keyval, GetMapNodeKey(node)))
            {
                result = node;
                node = *TreeNodeLeftLinkSlot(node);
            }
            else
            {
                node = *TreeNodeRightLinkSlot(node);
            }
        }
        return result;
    }

    internal static NativeStd.NativeValue2* IdentityCnv(NativeStd.NativeValue2* value)
    {
        return value;
    }

    /// <summary>
    /// Calls AddReference on a non-null pointee at offset 4. SetRegionShapePointee relies on this
    /// after storing a new pointee.
    /// </summary>
    internal static void ReleaseRegionShape(Globals.RegionShapePointer* pointer)
    {
        void* pointee = *(void**)((byte*)pointer + 4);
        if (pointee != null)
        {
            AddReference(pointee);
        }
    }

    internal static NativeStd.OverlayDataEntry* GetMapIteratorKey(NativeStd.OverlayDataMap.iterator* iterator)
    {
        return DereferenceMapIterator((NativeStd.OverlayDataMap.const_iterator*)iterator);
    }

    /// <summary>
    /// Forwards the slot to the slot-node overload by reinterpreting its type; the allocator is not
    /// used.
    /// </summary>
    internal static void ReleaseSoNodeSlot(NativeStd.TreeNodesAAllocator* allocator, NativeStd.TreeNodesA._Node** _Ptr)
    {
        ReleaseSoNodeSlot((NativeStd.SlotNodes._Node**)_Ptr);
    }

    /// <summary>
    /// The maximum is read from the allocator at offset 8, the same allocator ReserveVectorCapacity
    /// allocates from.
    /// </summary>
    internal static uint GetVectorMaxSize(NativeStd.ChangeAllocator* vector)
    {
        return GetMaxAllocationCount((NativeStd.AllocatorRef*)((byte*)vector + 8));
    }

    /// <summary>
    /// The allocator argument is not read; the typed null only selects the element type for
    /// AllocateArray.
    /// </summary>
    internal static map.OverlayChangeInfo_t* AllocateOverlayChanges(NativeStd.AllocatorRef* allocator, uint _Count)
    {
        return AllocateArray(_Count, (map.OverlayChangeInfo_t*)null);
    }

    /// <summary>
    /// A node's first link is stored at offset 0 of the node.
    /// </summary>
    internal static NativeStd.ListNodesB._Node** CastAkaNodeLink(NativeStd.ListNodesB._Node* _Pnode)
    {
        return (NativeStd.ListNodesB._Node**)_Pnode;
    }

    /// <summary>
    /// A node's second link is stored 4 bytes in.
    /// </summary>
    internal static NativeStd.ListNodesB._Node** CastAkaNodeRightLink(NativeStd.ListNodesB._Node* _Pnode)
    {
        return (NativeStd.ListNodesB._Node**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// Unlinks all nodes before freeing them. It saves the first real node, points both head links
    /// back at the head, and zeroes the count at offset 24. It then walks the saved chain until it
    /// returns to the head. Each next pointer is read before the node is destroyed and deleted,
    /// because the node's memory is gone afterwards.
    /// </summary>
    internal static void ClearAjpNodes(NativeStd.NodeList* list)
    {
        NativeStd.ListNodesB._Node* head = *(NativeStd.ListNodesB._Node**)((byte*)list + 20);
        NativeStd.ListNodesB._Node* node = *CastAkaNodeLink(head);
        *CastAkaNodeLink(head) = head;
        *CastAkaNodeRightLink(head) = head;
        *(int*)((byte*)list + 24) = 0;
        while (node != head)
        {
            NativeStd.ListNodesB._Node* next = *CastAkaNodeLink(node);
            DestroyAkaNode((NativeStd.ListNodeAllocator*)((byte*)list + 8), node);
            DeallocateAkaNode((NativeStd.ListNodeAllocator*)((byte*)list + 8), node, 1u);
            node = next;
        }
    }

    /// <summary>
    /// Frees the node's memory; count and allocator are not read.
    /// </summary>
    internal static void DeallocateAkaNode(NativeStd.ListNodeAllocator* allocator, NativeStd.ListNodesB._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static void ReleaseAknNode(NativeStd.ListNodePointerAllocator* allocator, NativeStd.ListNodesB._Node** _Ptr)
    {
        ReleaseValueNodeSlot((NativeStd.ValueNodes._Node**)_Ptr);
    }

    /// <summary>
    /// Link offsets for this node type are 0, 4 and 8.
    /// </summary>
    internal static NativeStd.TreeNodesC._Node** CastAkbNodeLink(NativeStd.TreeNodesC._Node* _Pnode)
    {
        return (NativeStd.TreeNodesC._Node**)_Pnode;
    }

    internal static NativeStd.TreeNodesC._Node** CastAkbNodeRightLink(NativeStd.TreeNodesC._Node* _Pnode)
    {
        return (NativeStd.TreeNodesC._Node**)((byte*)_Pnode + 4);
    }

    internal static NativeStd.TreeNodesC._Node** CastAkbNodeThirdLink(NativeStd.TreeNodesC._Node* _Pnode)
    {
        return (NativeStd.TreeNodesC._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// The first element is the node held in the head's first link.
    /// </summary>
    internal static NativeStd.TreeContainer.iterator* InitAjjIteratorHead(NativeStd.TreeContainer* container, NativeStd.TreeContainer.iterator* iterator)
    {
        InitTreeIterator(iterator, (NativeStd.TreeNodes._Node*)(*GetAjjHeadLink(container)), container);
        return iterator;
    }

    /// <summary>
    /// The sentinel head at offset 24 serves as the end position.
    /// </summary>
    internal static NativeStd.TreeContainer.iterator* InitAjjIteratorEnd(NativeStd.TreeContainer* container, NativeStd.TreeContainer.iterator* iterator)
    {
        InitTreeIterator(iterator, (NativeStd.TreeNodes._Node*)(*(NativeStd.TreeNodesC._Node**)((byte*)container + 24)), container);
        return iterator;
    }

    /// <summary>
    /// Frees the node's memory; the allocator and count are not read.
    /// </summary>
    internal static void DeallocateAkbNode(NativeStd.TreeNodeAllocator* allocator, NativeStd.TreeNodesC._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static void ReleaseAkbNodeLink(NativeStd.TreeNodePointerAllocator* allocator, NativeStd.TreeNodesC._Node** _Ptr)
    {
        ReleaseTreeNodeSlot((NativeStd.TreeNodes._Node**)_Ptr);
    }

    internal static NativeStd.SecondaryTreeContainer.iterator* InitListIteratorHead(NativeStd.SecondaryTreeContainer* container, NativeStd.SecondaryTreeContainer.iterator* iterator)
    {
        InitSecondaryTreeIterator(iterator, (NativeStd.SecondaryTreeNodes._Node*)(*GetSecondaryHeadLink(container)), container);
        return iterator;
    }

    internal static NativeStd.SecondaryTreeContainer.iterator* InitListIteratorEnd(NativeStd.SecondaryTreeContainer* container, NativeStd.SecondaryTreeContainer.iterator* iterator)
    {
        InitSecondaryTreeIterator(iterator, (NativeStd.SecondaryTreeNodes._Node*)(*(NativeStd.TreeNodesD._Node**)((byte*)container + 24)), container);
        return iterator;
    }

    internal static void DeallocateAkcNode(NativeStd.SecondaryNodeAllocator* allocator, NativeStd.TreeNodesD._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static void ReleaseAkcNodeLink(NativeStd.SecondaryNodePointerAllocator* allocator, NativeStd.TreeNodesD._Node** _Ptr)
    {
        ReleaseSecondaryNodeSlot((NativeStd.SecondaryTreeNodes._Node**)_Ptr);
    }

    /// <summary>
    /// The key is at the very start of the stored value, so the key address equals the value
    /// address 12 bytes into the node.
    /// </summary>
    internal static gdb.JnxOverlayDataId_t* GetMapNodeKey(NativeStd.OverlayDataTree._Node* _Pnode)
    {
        return CastMapValueToKey(GetMapNodeValueAddress(_Pnode));
    }

    /// <summary>
    /// Builds an empty map. A new head node is marked nil, and the root, leftmost and rightmost
    /// slots all point at it. The count is zero. Because the head is nil, the bound searches on an
    /// empty map stop immediately and return the head.
    /// </summary>
    internal static void InitMapHeader(NativeStd.OverlayDataMap* map)
    {
        NativeStd.OverlayDataTree._Node** head = (NativeStd.OverlayDataTree._Node**)((byte*)map + 24);
        *head = BuyMapHeadNode(map);
        *GetNodeIsNilFlag(*head) = 1;
        *GetMapRootSlot(map) = *head;
        *GetMapLeftmostSlot(map) = *head;
        *GetMapRightmostSlot(map) = *head;
        *(int*)((byte*)map + 28) = 0;
    }

    /// <summary>
    /// Reinterprets the entry as its key, which occupies the entry's first bytes.
    /// </summary>
    internal static gdb.JnxOverlayDataId_t* CastMapValueToKey(NativeStd.OverlayDataEntry* _Val)
    {
        return (gdb.JnxOverlayDataId_t*)_Val;
    }

    /// <summary>
    /// Returns the left value; other is not read.
    /// </summary>
    internal static NativeStd.NativeValue2* AssignCnv(NativeStd.NativeValue2* value, NativeStd.NativeValue2* other)
    {
        return value;
    }

    /// <summary>
    /// Runs AdvanceVectorConstIterator on the iterator's const view and returns the same iterator.
    /// </summary>
    internal static NativeStd.OverlayDataMap.iterator* PrepareMapIterator(NativeStd.OverlayDataMap.iterator* iterator)
    {
        AdvanceVectorConstIterator((NativeStd.OverlayDataMap.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// An iterator with no owning container, or one sitting on the sentinel head, is reported
    /// through _invalid_parameter_noinfo before any value is read. Otherwise it returns the value
    /// stored 12 bytes into the node held at offset 4.
    /// </summary>
    internal static NativeStd.OverlayDataEntry* DereferenceMapIterator(NativeStd.OverlayDataMap.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.OverlayDataTree._Node* node = *(NativeStd.OverlayDataTree._Node**)((byte*)iterator + 4);
        NativeStd.OverlayDataTree._Node* head = *(NativeStd.OverlayDataTree._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24);
        if (node == head)
        {
            _invalid_parameter_noinfo();
        }
        return GetMapNodeValueAddress(*(NativeStd.OverlayDataTree._Node**)((byte*)iterator + 4));
    }

    /// <summary>
    /// Clears any previous container link, then checks the pointer against the vector's range. It
    /// must lie between first (offset 12) and last (offset 16), with last allowed for end
    /// iterators. A null vector also reports an invalid parameter. The container is adopted before
    /// the raw pointer is stored at offset 4.
    /// </summary>
    internal static NativeStd.ElementIterator* InitOverlayChangeIterator(NativeStd.ElementIterator* iterator, map.OverlayChangeInfo_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        ResetCodIterator((NativeStd.IteratorBaseWrapper*)iterator);
        if (_Pvector == null
            || *(map.OverlayChangeInfo_t**)((byte*)_Pvector + 12) > _Ptr
            || !(_Ptr <= *(map.OverlayChangeInfo_t**)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
        *(map.OverlayChangeInfo_t**)((byte*)iterator + 4) = _Ptr;
        return iterator;
    }

    /// <summary>
    /// Both iterators must belong to the same container. The distance is the byte difference
    /// divided by 32 with a signed shift, so 64 bytes gives 2 and -64 gives -2.
    /// </summary>
    internal static int DiffOverlayChangeIterators(NativeStd.ElementIterator* iterator, NativeStd.ElementIterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        byte* left = *(byte**)((byte*)iterator + 4);
        byte* right = *(byte**)((byte*)_Right + 4);
        return (int)(left - right) >> 5;
    }

    internal static bool OverlayChangeIteratorNotEqual(NativeStd.ElementIterator* iterator, NativeStd.ElementIterator* _Right)
    {
        return !AreElementIteratorsEqual(iterator, _Right);
    }

    /// <summary>
    /// Same checks as InitOverlayChangeIterator, with a return type that can be used for vector
    /// begin and end.
    /// </summary>
    internal static NativeStd.ElementPointer2* MakeOverlayChangeIterator(NativeStd.ElementPointer2* iterator, map.OverlayChangeInfo_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        InitOverlayChangeIterator((NativeStd.ElementIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Clears the iterator's proxy link by going through two layered base views.
    /// </summary>
    internal static NativeStd.IteratorBaseWrapper* ResetCodIterator(NativeStd.IteratorBaseWrapper* iterator)
    {
        ResetCoeIterator((NativeStd.IteratorBaseCore*)iterator);
        return iterator;
    }

    internal static NativeStd.IteratorBaseCore* ResetCoeIterator(NativeStd.IteratorBaseCore* iterator)
    {
        ClearIteratorProxy((NativeStd._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Fixed element limit. Multiplied by the 32-byte record size it gives 4294967264 bytes, which
    /// still fits in a uint. The conditional always selects this constant.
    /// </summary>
    internal static uint GetMaxAllocationCount(NativeStd.AllocatorRef* allocator)
    {
        uint count = 134217727u;
        return 0u < count ? count : 1u;
    }

    /// <summary>
    /// Destroys the node's value and frees it through the value-node routine.
    /// </summary>
    internal static void DestroyAkaNode(NativeStd.ListNodeAllocator* allocator, NativeStd.ListNodesB._Node* _Ptr)
    {
        DestroyAndFreeValueNode((NativeStd.ValueNodes._Node*)_Ptr);
    }

    /// <summary>
    /// Erases the subtree reached through the rightmost slot. That slot, the head link and the
    /// leftmost slot are then pointed back at the sentinel head, and the count at offset 28 is
    /// zeroed. The container stays usable and empty, unlike ClearAjpTree, which frees its head.
    /// </summary>
    internal static void ResetAjjContainer(NativeStd.TreeContainer* container)
    {
        NativeStd.TreeNodesC._Node** head = (NativeStd.TreeNodesC._Node**)((byte*)container + 24);
        EraseTreeSubtree(container, *GetTreeRightmostSlot(container));
        *GetTreeRightmostSlot(container) = (NativeStd.TreeNodes._Node*)*head;
        *(int*)((byte*)container + 28) = 0;
        *GetAjjHeadLink(container) = *head;
        *GetTreeLeftmostSlot(container) = (NativeStd.TreeNodes._Node*)*head;
    }

    /// <summary>
    /// Address of the head node's first link; InitAjjIteratorHead reads the first element through
    /// it.
    /// </summary>
    internal static NativeStd.TreeNodesC._Node** GetAjjHeadLink(NativeStd.TreeContainer* container)
    {
        return CastAkbNodeLink(*(NativeStd.TreeNodesC._Node**)((byte*)container + 24));
    }

    /// <summary>
    /// Same reset sequence as ResetAjjContainer, for the secondary tree layout.
    /// </summary>
    internal static void ResetAjkContainer(NativeStd.SecondaryTreeContainer* container)
    {
        NativeStd.TreeNodesD._Node** head = (NativeStd.TreeNodesD._Node**)((byte*)container + 24);
        EraseSecondaryTreeSubtree(container, *GetSecondaryRightmostSlot(container));
        *GetSecondaryRightmostSlot(container) = (NativeStd.SecondaryTreeNodes._Node*)*head;
        *(int*)((byte*)container + 28) = 0;
        *GetSecondaryHeadLink(container) = *head;
        *GetSecondaryLeftmostSlot(container) = (NativeStd.SecondaryTreeNodes._Node*)*head;
    }

    /// <summary>
    /// The stored entry starts 12 bytes into each map node, after the node's link fields.
    /// </summary>
    internal static NativeStd.OverlayDataEntry* GetMapNodeValueAddress(NativeStd.OverlayDataTree._Node* _Pnode)
    {
        return (NativeStd.OverlayDataEntry*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Returns GetMaxAllocatableCount for the value at offset 20. This is a capacity limit, not the
    /// element count stored at offset 28.
    /// </summary>
    internal static uint GetMapNodeCount(NativeStd.OverlayDataMap* map)
    {
        return GetMaxAllocatableCount((NativeStd.NativeValue2*)((byte*)map + 20));
    }
}
