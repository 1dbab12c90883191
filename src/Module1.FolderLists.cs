internal partial class Module1 {
  /// <summary>
  /// Returns how many 36-byte label elements lie between the two iterators, as a minus _Right. It
  /// first checks that a is attached to a container and that both iterators share the same base; if
  /// not, it raises the invalid-parameter handler. The element pointers are read from offset 4 of
  /// each iterator. For example, a pointer 180 bytes past _Right gives 180 / 36 = 5. A result is
  /// negative when a lies before _Right.
  /// </summary>
  internal static unsafe int IteratorDistance(NativeStd.LabelIterator2* a, NativeStd.LabelIterator2* _Right) {
    int b;
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
    {
      _invalid_parameter_noinfo();
    }
    b = (*(int*)((nint)a + 4) - *(int*)((nint)_Right + 4)) / 36;
    return b;
  }

  /// <summary>
  /// The tag local is never set; it only selects the LabelFromIterator overload. The label pointer
  /// itself comes from offset 4 of the iterator through GetIteratorLabel.
  /// </summary>
  internal static unsafe mpl.ItemLabel_t* ItemLabelFromIterator(NativeStd.LabelIterator* _It) {
    mpl.ItemLabel_t* a;
    NativeStd._Different_checked_iterator_base_type_tag b;
    a = LabelFromIterator(_It, b);
    return a;
  }

  internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag MakeNonscalarTag(mpl.ItemLabel_t** a, mpl.ItemLabel_t** b) {
    NativeStd._Nonscalar_ptr_iterator_tag c, e;
    c = e;
    return c;
  }

  /// <summary>
  /// Walks [_First, _Last) in 36-byte steps and destroys each label in place. DestroyLabelAt
  /// reaches DestroyLabelObject with flag 0, so only each label's string is released and the
  /// element memory stays where it is. An empty range, where _First equals _Last, does nothing.
  /// _Last must be reachable from _First by whole 36-byte steps, or the != test never stops the
  /// loop.
  /// </summary>
  internal static unsafe void DestroyLabelRange(mpl.ItemLabel_t* _First, mpl.ItemLabel_t* _Last, NativeStd.LabelAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003) {
    for (; (nint)_First != (nint)_Last; _First = (mpl.ItemLabel_t*)((nint)_First + 36)) {
      DestroyLabelAt(_Al, _First);
    }
  }

  /// <summary>
  /// The allocator argument is not read; the call goes straight to DeleteLabel.
  /// </summary>
  internal static unsafe void DestroyLabelAt(NativeStd.LabelAllocator* a, mpl.ItemLabel_t* _Ptr) {
    DeleteLabel(_Ptr);
  }

  internal static unsafe mpl.ItemLabel_t* LabelFromIterator(NativeStd.LabelIterator* _It, NativeStd._Different_checked_iterator_base_type_tag __unnamed001) {
    mpl.ItemLabel_t* a;
    a = GetIteratorLabel(_It);
    return a;
  }

  /// <summary>
  /// Passes the range and predicate on to SortLabelsCore, adding a null label pointer from
  /// GetNullLabel as the fourth argument. GetNullLabel ignores _First, so that argument is null on
  /// every call.
  /// </summary>
  internal static unsafe void SortLabelsByName(mpl.ItemLabel_t* _First, mpl.ItemLabel_t* _Last, mpl.ItemLabel_t.CompareLabelName_t _Pred) {
    SortLabelsCore(_First, _Last, _Pred, GetNullLabel(_First));
  }

  /// <summary>
  /// Flag 0 keeps bit 0 clear, so the label's text is released but its memory is not freed. This
  /// fits labels that live inside an array.
  /// </summary>
  internal static unsafe void DeleteLabel(mpl.ItemLabel_t* _Ptr) {
    DestroyLabelObject(_Ptr, 0u);
  }

  /// <summary>
  /// Releases the string at offset 4 first, then frees the object's memory only when bit 0 of b is
  /// set. The same pointer is returned in both cases, although after a free it no longer refers to
  /// live memory.
  /// </summary>
  internal static unsafe void* DestroyLabelObject(mpl.ItemLabel_t* a, uint b) {
    void* c;
    ReleaseLabelText(a);
    if ((b & 1u) != 0u) {
      delete((void*)a);
    }
    c = (void*)a;
    return c;
  }

  internal static unsafe void ReleaseLabelText(mpl.ItemLabel_t* a) {
    TidyNativeString((NativeStd.NativeString*)((nint)a + 4));
  }

  /// <summary>
  /// The current label pointer is stored at offset 4 of the iterator.
  /// </summary>
  internal static unsafe mpl.ItemLabel_t* GetIteratorLabel(NativeStd.LabelIterator* a) {
    mpl.ItemLabel_t* b;
    b = *(mpl.ItemLabel_t**)((nint)a + 4);
    return b;
  }

  /// <summary>
  /// Writes each referenced pointer into a as a 4-byte int: _Val1 goes to offset 0 and _Val2 to
  /// offset 4. The holder is returned so the call can be chained.
  /// </summary>
  internal static unsafe NativeStd.LabelPairHolder* MakeLabelPair(NativeStd.LabelPairHolder* a, mpl.ItemLabel_t** _Val1, mpl.ItemLabel_t** _Val2) {
    *(int*)a = *(int*)_Val1;
    *(int*)((nint)a + 4) = *(int*)_Val2;
    return a;
  }

  /// <summary>
  /// Picks the pivot samples around _Mid. Count is the number of 36-byte elements from _First to
  /// _Last. At 40 or fewer it takes a single median of _First, _Mid and _Last. Above 40 it takes a
  /// median of nine: three triples spaced by step = (count + 1) / 8, then the median of their
  /// middles. For example, count 100 gives step 101 / 8 = 12, so the samples sit at _First+0/12/24,
  /// _Mid-12/0/+12 and _Last-24/-12/0 elements. _Last is passed as a sample itself, not as a
  /// past-the-end bound.
  /// </summary>
  internal static unsafe void PartitionLabels(mpl.ItemLabel_t* _First, mpl.ItemLabel_t* _Mid, mpl.ItemLabel_t* _Last, mpl.ItemLabel_t.CompareLabelName_t _Pred) {
    unsafe {
      if (!(40 >= ((nint)_Last - (nint)_First) / 36)) {
        uint _UStep = (uint)(int)((((nint)_Last - (nint)_First) / 36 + 1) / 8);
        MedianOfThreeLabels(_First, (mpl.ItemLabel_t*)((nint)_First + (int)(_UStep * 36u)), (mpl.ItemLabel_t*)((nint)_First + (int)(_UStep * 2u * 36u)), _Pred);
        MedianOfThreeLabels((mpl.ItemLabel_t*)((nint)_Mid - (int)(_UStep * 36u)), _Mid, (mpl.ItemLabel_t*)((nint)_Mid + (int)(_UStep * 36u)), _Pred);
        MedianOfThreeLabels((mpl.ItemLabel_t*)((nint)_Last - (int)(_UStep * 2u * 36u)), (mpl.ItemLabel_t*)((nint)_Last - (int)(_UStep * 36u)), _Last, _Pred);
        MedianOfThreeLabels((mpl.ItemLabel_t*)((nint)_First + (int)(_UStep * 36u)), _Mid, (mpl.ItemLabel_t*)((nint)_Last - (int)(_UStep * 36u)), _Pred);
      } else {
        MedianOfThreeLabels(_First, _Mid, _Last, _Pred);
      }
    }
  }

  /// <summary>
  /// Forwards to SwapLabelValues, which receives both label pointers unchanged.
  /// </summary>
  internal static unsafe void SwapLabelItems(mpl.ItemLabel_t* _Left, mpl.ItemLabel_t* _Right) {
    SwapLabelValues(_Left, _Right);
  }

  /// <summary>
  /// The tag local is never set; it only selects the two-argument overload, which reads the pointer
  /// the iterator holds.
  /// </summary>
  internal static unsafe mpl.ItemLabel_t* UnwrapLabelIterator(mpl.ItemLabel_t** _It) {
    mpl.ItemLabel_t* a;
    NativeStd._Unchanged_checked_iterator_base_type_tag b;
    a = UnwrapLabelIterator(_It, b);
    return a;
  }

  /// <summary>
  /// Ignores its argument and always returns null.
  /// </summary>
  internal static unsafe int* GetNullIntPointer(mpl.ItemLabel_t* a) {
    int* b;
    b = null;
    return b;
  }

  internal static unsafe mpl.ItemLabel_t* GetNullLabel(mpl.ItemLabel_t* a) {
    mpl.ItemLabel_t* b;
    b = null;
    return b;
  }

  /// <summary>
  /// Calls PopLabelHeap on [_First, _Last) and then moves _Last back one 36-byte element, until one
  /// element or none remains. For example, 4 elements give pops on ranges of 4, 3 and 2, which is 3
  /// calls. Ranges of 0 or 1 elements skip the loop.
  /// </summary>
  internal static unsafe void SortLabelsTail(mpl.ItemLabel_t* _First, mpl.ItemLabel_t* _Last, mpl.ItemLabel_t.CompareLabelName_t _Pred) {
    for (; !(1 >= ((nint)_Last - (nint)_First) / 36); _Last = (mpl.ItemLabel_t*)((nint)_Last - 36)) {
      PopLabelHeap(_First, _Last, _Pred);
    }
  }

  /// <summary>
  /// Copies one 36-byte label field by field: the int at offset 0, the string at offset 4 through
  /// CopyNativeStringValue, and the int at offset 32. The string goes through that call rather than
  /// a raw byte copy, so the destination gets its own string value. Returns the destination.
  /// </summary>
  internal static unsafe mpl.ItemLabel_t* CopyLabel(mpl.ItemLabel_t* a, mpl.ItemLabel_t* b) {
    mpl.ItemLabel_t* c;
    *(int*)a = *(int*)b;
    CopyNativeStringValue((NativeStd.NativeString*)((nint)a + 4), (NativeStd.NativeString*)((nint)b + 4));
    *(int*)((nint)a + 32) = *(int*)((nint)b + 32);
    c = a;
    return c;
  }

  /// <summary>
  /// The iterator here is a plain label pointer, so unwrapping is one dereference.
  /// </summary>
  internal static unsafe mpl.ItemLabel_t* UnwrapLabelIterator(mpl.ItemLabel_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed001) {
    mpl.ItemLabel_t* a;
    a = *_It;
    return a;
  }

  /// <summary>
  /// Returns a unchanged; b and c are not read.
  /// </summary>
  internal static unsafe NativeStd.random_access_iterator_tag* ReturnRandomAccessTag(NativeStd.random_access_iterator_tag* a, mpl.ItemLabel_t** b, mpl.ItemLabel_t** c) {
    NativeStd.random_access_iterator_tag* e;
    e = a;
    return e;
  }

  /// <summary>
  /// Copies [_First, _Last) so that it ends just before _Dest, working from the last element back
  /// to the first. It returns the new start of the copied block. Copying back to front keeps the
  /// data correct when the destination overlaps the source further along the array. For example, 3
  /// elements move _Dest back by 108 bytes. An empty range returns _Dest unchanged.
  /// </summary>
  internal static unsafe mpl.ItemLabel_t* MoveLabelsBackward(mpl.ItemLabel_t* _First, mpl.ItemLabel_t* _Last, mpl.ItemLabel_t* _Dest, NativeStd.forward_iterator_tag __unnamed003, NativeStd._Nonscalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005) {
    unsafe {
      mpl.ItemLabel_t* a;
      while ((nint)_First != (nint)_Last) {
        _Last = (mpl.ItemLabel_t*)((nint)_Last - 36);
        _Dest = (mpl.ItemLabel_t*)((nint)_Dest - 36);
        CopyLabel(_Dest, _Last);
      }
      a = _Dest;
      return a;
    }
  }

  /// <summary>
  /// Shrinks a size to fit a square of aMaxSize while keeping its aspect ratio, and returns sizes
  /// that already fit unchanged. Ratio = width / height. When the ratio is above 1, width becomes
  /// the maximum and height is width / ratio; otherwise height becomes the maximum and width is
  /// height * ratio. For example, 800x600 with max 200 gives 200x150, and 300x600 gives 100x200. A
  /// square goes to the else branch. The casts truncate toward zero.
  /// </summary>
  internal static System.Drawing.Size FitSizeWithinMax(System.Drawing.Size aOrigSize, int aMaxSize) {
    float a;
    System.Drawing.Size b;
    System.Drawing.Size c = aOrigSize;
    unsafe {
      if (c.Width > aMaxSize || c.Height > aMaxSize) {
        a = (float)(double)((double)(float)c.Width / (double)(float)c.Height);
        if (a > (double)1)
        {
          c.Width = aMaxSize;
          c.Height = (int)(uint)(double)((double)(float)c.Width / (double)a);
        } else
        {
          c.Height = aMaxSize;
          c.Width = (int)(uint)(double)((double)(float)c.Height * (double)a);
        }
      }
      b = c;
      return b;
    }
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsIndexInImageList(gdi.DynamicImageList_t* a, uint aIdx) {
    int c;
    if (aIdx < GetPointerVectorCount((NativeStd.PointerVector*)((nint)a + 12))) {
      c = 1;
    } else {
      c = 0;
    }
    bool b;
    b = c != 0;
    return b;
  }

  /// <summary>
  /// The count is (end at offset 16 - begin at offset 12) &gt;&gt; 3, so each entry counts as 8
  /// bytes. For example, 24 bytes between begin and end gives 3.
  /// </summary>
  internal static unsafe uint GetPointerVectorCount(NativeStd.PointerVector* a) {
    uint b;
    b = (uint)(*(int*)((nint)a + 16) - *(int*)((nint)a + 12) >> 3);
    return b;
  }

  internal static unsafe gdi.DynamicImageListItem_t* GetImageListItem(Globals.ImageListHolder* a) {
    gdi.DynamicImageListItem_t* b;
    b = *(gdi.DynamicImageListItem_t**)((nint)a + 4);
    return b;
  }

  /// <summary>
  /// Closes the handle at offset 4 only when it is nonzero. The field is not cleared afterwards, so
  /// calling this twice passes the same value to CloseNativeHandle again.
  /// </summary>
  internal static unsafe void ReleaseHandleIfSet(Globals.HandleHolder2* a) {
    if (*(int*)((nint)a + 4) == 0) {
    } else {
      CloseNativeHandle(*(int*)((nint)a + 4));
    }
  }

  /// <summary>
  /// Returns the address of the string inside the waypoint, not a copy, so writes through it change
  /// the waypoint.
  /// </summary>
  internal static unsafe NativeStd.NativeString* GetWaypointNameField(Database.Waypoint_t* a) {
    NativeStd.NativeString* b;
    b = (NativeStd.NativeString*)((nint)a + 52);
    return b;
  }

  /// <summary>
  /// Address of the coordinate slot at offset 192; the second slot, from GetWaypointPointB, starts
  /// 16 bytes later at 208.
  /// </summary>
  internal static unsafe Globals.CoordinateSlot* GetWaypointPointA(Database.Waypoint_t* a) {
    Globals.CoordinateSlot* b;
    b = (Globals.CoordinateSlot*)((nint)a + 192);
    return b;
  }

  internal static unsafe Globals.CoordinateSlot* GetWaypointPointB(Database.Waypoint_t* a) {
    Globals.CoordinateSlot* b;
    b = (Globals.CoordinateSlot*)((nint)a + 208);
    return b;
  }

  internal static unsafe void ResetAutoPtr(Globals.AutoPtrHolder* a) {
    DeletePointerStore((NativeStd.PointerStore*)a);
  }

  /// <summary>
  /// Reads the held pointer without changing ownership; the holder still owns it afterwards.
  /// </summary>
  internal static unsafe map.NearestResultIntf_t* GetAutoPtrValue(Globals.AutoPtrHolder* a) {
    map.NearestResultIntf_t* b;
    b = PeekPointer((NativeStd.PointerStore*)a);
    return b;
  }

  /// <summary>
  /// Only writes aPtr into the slot; this method does nothing with the value it overwrites.
  /// </summary>
  internal static unsafe Globals.AutoPtrHolder* AssignAutoPtr(Globals.AutoPtrHolder* a, map.NearestResultIntf_t* aPtr) {
    StorePointer((NativeStd.PointerStore*)a, aPtr);
    return a;
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe Globals.AutoPtrHolder* AssignFromAutoPtr(Globals.AutoPtrHolder* a, Globals.AutoPtrHolder* aPtr) {
    StorePointer((NativeStd.PointerStore*)a, ReleaseAutoPtrValue(aPtr));
    return a;
  }

  /// <summary>
  /// Hands the held pointer to the caller and leaves the holder empty.
  /// </summary>
  internal static unsafe map.NearestResultIntf_t* ReleaseAutoPtrValue(Globals.AutoPtrHolder* a) {
    map.NearestResultIntf_t* b;
    b = TakePointer((NativeStd.PointerStore*)a);
    return b;
  }

  internal static unsafe void ResetAutoPtrTo(Globals.AutoPtrHolder* a, map.NearestResultIntf_t* aPtr) {
    ResetPointerStore((NativeStd.PointerStore*)a, aPtr);
  }

  internal static unsafe NativeStd.PointerStore* StorePointer(NativeStd.PointerStore* a, map.NearestResultIntf_t* _Ptr) {
    *(map.NearestResultIntf_t**)a = _Ptr;
    return a;
  }

  internal static unsafe map.NearestResultIntf_t* PeekPointer(NativeStd.PointerStore* a) {
    map.NearestResultIntf_t* b;
    b = *(map.NearestResultIntf_t**)a;
    return b;
  }

  /// <summary>
  /// Reads the held pointer, then zeroes the slot, so the holder no longer refers to the object
  /// that is returned.
  /// </summary>
  internal static unsafe map.NearestResultIntf_t* TakePointer(NativeStd.PointerStore* a) {
    map.NearestResultIntf_t* b;
    map.NearestResultIntf_t* c;
    c = *(map.NearestResultIntf_t**)a;
    *(int*)a = 0;
    b = c;
    return b;
  }

  /// <summary>
  /// Fills the caller-provided ref b with the address of holder a and returns b; no pointer
  /// ownership moves here.
  /// </summary>
  internal static unsafe Globals.AutoPtrHolder.AutoPtrRef* ConvertToAutoPtrRef(Globals.AutoPtrHolder* a, Globals.AutoPtrHolder.AutoPtrRef* b) {
    Globals.AutoPtrHolder.AutoPtrRef* c;
    InitAutoPtrRef(b, a);
    c = b;
    return c;
  }

  internal static unsafe Globals.AutoPtrHolder.AutoPtrRef* InitAutoPtrRef(Globals.AutoPtrHolder.AutoPtrRef* a, Globals.AutoPtrHolder* aAutoPtr) {
    *(Globals.AutoPtrHolder**)a = aAutoPtr;
    return a;
  }

  /// <summary>
  /// Recomputes the bounds lazily. When the byte at offset 20 is nonzero, RecalculateRegionBounds
  /// runs before the box at offset 24 is returned. The result points into the region itself, so it
  /// stays tied to that region's storage.
  /// </summary>
  internal static unsafe geo.Box_t* GetRegionBounds(geo.Region_t* a) {
    geo.Box_t* b;
    if (*(byte*)((nint)a + 20) != 0) {
      RecalculateRegionBounds(a);
    }
    b = (geo.Box_t*)((nint)a + 24);
    return b;
  }

  /// <summary>
  /// Sends message 5891 to the combo box with wParam 0 and lParam set to the address of the native
  /// string's characters cast to int. It sends nothing when IsHandleCreated is false.
  /// </summary>
  internal static unsafe void SetComboText(System.Windows.Forms.ComboBox aControl, NativeStd.NativeString* aText) {
    System.IntPtr _Handle;
    nint a = aControl.Handle;
    if (aControl.IsHandleCreated) {
      _Handle = aControl.Handle;
      SendMessage((NativeWindowHandle*)_Handle.ToPointer(), 5891u, 0u, (int)(GetNativeStringChars(aText)));
    }
  }

  /// <summary>
  /// Returns the shared FolderDatabase_t held by the Singleton_t Instance property.
  /// </summary>
  internal static bc.FolderDatabase_t GetFolderDatabase() {
    bc.FolderDatabase_t a;
    a = Native.Singleton_t<bc.FolderDatabase_t>.Instance;
    return a;
  }

  internal static unsafe void DetachObserver(gfi.Observer_t* a) {
    DestroyGdbStdObserver((Database.StdObserver_t*)a);
  }

  internal static unsafe void ClearOrderedMap(NativeStd.MapHolder* a) {
    DestroyOrderedMap((NativeStd.OrderedMap*)a);
  }

  internal static unsafe void ClearSetHolder(NativeStd.SetHolder* a) {
    DestroyOrderedSet((NativeStd.OrderedSet*)a);
  }

  /// <summary>
  /// Registers the new folder's display group first and then notifies listeners through the
  /// folder-events handle at offset 76. The flag passed to AddDisplayGroup is true exactly when the
  /// database at offset 4 reports that it is not modified.
  /// </summary>
  internal static unsafe void RaiseFolderAdded(bc.FolderDatabaseImpl_t* a, int* aFolderId) {
    byte b;
    if (!IsDatabaseModified(*(gfi.Database_t**)((nint)a + 4))) {
      b = 1;
    } else {
      b = 0;
    }
    GetDisplayGroupManager().AddDisplayGroup(FindFolderDisplayGroup(a, aFolderId), b != 0);
    GetListFolderEventsSource((Interop.ListFolderEventsHandle*)((nint)a + 76)).OnListFolderAdded(*aFolderId);
  }

  internal static unsafe void RaiseFolderRenamed(bc.FolderDatabaseImpl_t* a, int* aFolderId) {
    GetListFolderEventsSource((Interop.ListFolderEventsHandle*)((nint)a + 76)).OnListFolderRenamed(*aFolderId);
  }

  /// <summary>
  /// Same order as for folders: the list's display group is added first, then OnListAdded fires
  /// through the list-events handle at offset 72. The flag is true only when the database is
  /// unmodified.
  /// </summary>
  internal static unsafe void RaiseListAdded(bc.FolderDatabaseImpl_t* a, int* aListId) {
    byte b;
    if (!IsDatabaseModified(*(gfi.Database_t**)((nint)a + 4))) {
      b = 1;
    } else {
      b = 0;
    }
    GetDisplayGroupManager().AddDisplayGroup(FindListDisplayGroup(a, aListId), b != 0);
    GetListEventsSource((Interop.ListEventsHandle*)((nint)a + 72)).OnListAdded(*aListId);
  }

  /// <summary>
  /// Renames only raise the event; display groups are not touched here.
  /// </summary>
  internal static unsafe void RaiseListRenamed(bc.FolderDatabaseImpl_t* a, int* aListId) {
    GetListEventsSource((Interop.ListEventsHandle*)((nint)a + 72)).OnListRenamed(*aListId);
  }

  internal static unsafe void HandleTableChanged(bc.FolderDatabaseImpl_t* a, NativeStd.TableChanges* aTableChanges) {
  }

  /// <summary>
  /// Object layout used by the accessors below: database pointer at offset 4, list-events handle at
  /// 72, folder-events handle at 76, folder display-group handle at 80 and list display-group
  /// handle at 84.
  /// </summary>
  internal static unsafe bc.ListEvents_t GetListEvents(bc.FolderDatabaseImpl_t* a) {
    bc.ListEvents_t b;
    b = GetListEventsTarget((Interop.ListEventsHandle*)((nint)a + 72));
    return b;
  }

  internal static unsafe bc.ListFolderEvents_t GetListFolderEvents(bc.FolderDatabaseImpl_t* a) {
    bc.ListFolderEvents_t b;
    b = GetListFolderEventsTarget((Interop.ListFolderEventsHandle*)((nint)a + 76));
    return b;
  }

  internal static unsafe gfi.Database_t* GetDatabase(bc.FolderDatabaseImpl_t* a) {
    gfi.Database_t* b;
    b = *(gfi.Database_t**)((nint)a + 4);
    return b;
  }

  internal static unsafe bc.DisplayGroup_t GetFolderDisplayGroup(bc.FolderDatabaseImpl_t* a) {
    bc.DisplayGroup_t b;
    b = GetDisplayGroupTarget((DisplayGroupHandle*)((nint)a + 80));
    return b;
  }

  internal static unsafe bc.DisplayGroup_t GetListDisplayGroup(bc.FolderDatabaseImpl_t* a) {
    bc.DisplayGroup_t b;
    b = GetDisplayGroupTarget((DisplayGroupHandle*)((nint)a + 84));
    return b;
  }

  /// <summary>
  /// Frees the GCHandle held at offset 4 of the holder and zeroes it through FreeListTag.
  /// </summary>
  internal static unsafe void ReleaseFolderTagHandle(NativeStd.FolderTagHolder* a) {
    FreeListTag((SlotHandle*)((nint)a + 4));
  }

  internal static unsafe void ReleaseFolderIdHandle(NativeStd.FolderIdValue* a) {
    FreeListTag((SlotHandle*)((nint)a + 4));
  }

  /// <summary>
  /// Same pattern for folder tags: FreeFolderTag frees the GCHandle at offset 4 and zeroes it.
  /// </summary>
  internal static unsafe void ReleaseFolderTagBox(NativeStd.ByteBuffer* a) {
    FreeFolderTag((ValueHandle*)((nint)a + 4));
  }

  internal static unsafe void ReleaseFolderIdBox(NativeStd.FolderIdValueBox* a) {
    FreeFolderTag((ValueHandle*)((nint)a + 4));
  }

  /// <summary>
  /// The list's head node pointer is at offset 20. Begin is the node that the head's first word
  /// points to, so an empty list, where the head links to itself, gives begin equal to end.
  /// </summary>
  internal static unsafe NativeStd.ItemList.ItemIterator* MakeItemIteratorAtBegin(NativeStd.ItemList* a, NativeStd.ItemList.ItemIterator* b) {
    NativeStd.ItemList.ItemIterator* c;
    InitItemIterator(b, *(int*)NodeToNodePointer((NativeStd.NodeList._Node*)(*(int*)((nint)a + 20))), a);
    c = b;
    return c;
  }

  /// <summary>
  /// End is the head node itself, not a null pointer.
  /// </summary>
  internal static unsafe NativeStd.ItemList.ItemIterator* MakeItemIteratorAtEnd(NativeStd.ItemList* a, NativeStd.ItemList.ItemIterator* b) {
    NativeStd.ItemList.ItemIterator* c;
    InitItemIterator(b, *(int*)((nint)a + 20), a);
    c = b;
    return c;
  }

  internal static unsafe Globals.RefHandle* AllocListType(Globals.RefHandle* a, gfi.List_t.ListType_t* aValue) {
    gfi.List_t.ListType_t* b;
    gfi.List_t.ListType_t* c;
    b = (gfi.List_t.ListType_t*)@new(4u);
    if (b != null) {
      *(int*)b = *(int*)aValue;
      c = b;
    } else {
      c = null;
    }
    *(gfi.List_t.ListType_t**)a = c;
    return a;
  }

  internal static unsafe void FreeListType(Globals.RefHandle* a) {
    DeleteListType(a);
  }

  /// <summary>
  /// Begin is the leftmost node, read through the head's left link; the head is at offset 24.
  /// </summary>
  internal static unsafe NativeStd.OrderedMap.iterator* BeginOrderedMap(NativeStd.OrderedMap* a, NativeStd.OrderedMap.iterator* b) {
    NativeStd.OrderedMap.iterator* c;
    InitMapIterator((NativeStd.TreeMap.iterator*)b, (NativeStd.ContactSnapshotTreeNodes._Node*)(*(int*)GetMapLeftmost(a)), (NativeStd.TreeMap*)a);
    c = b;
    return c;
  }

  /// <summary>
  /// End is the head node at offset 24.
  /// </summary>
  internal static unsafe NativeStd.OrderedMap.iterator* EndOrderedMap(NativeStd.OrderedMap* a, NativeStd.OrderedMap.iterator* b) {
    NativeStd.OrderedMap.iterator* c;
    InitMapIterator((NativeStd.TreeMap.iterator*)b, (NativeStd.ContactSnapshotTreeNodes._Node*)(*(int*)((nint)a + 24)), (NativeStd.TreeMap*)a);
    c = b;
    return c;
  }

  /// <summary>
  /// Destroys every node under the root first, then resets the head at offset 24 to the empty
  /// state: root, leftmost and rightmost all point back to the head, and the size at offset 28
  /// becomes 0. The nodes must be destroyed before the root link is overwritten, or the tree could
  /// no longer be reached to free it.
  /// </summary>
  internal static unsafe void ResetOrderedMap(NativeStd.OrderedMap* a) {
    DestroyOrderedMapTree(a, *GetMapRoot(a));
    *(int*)GetMapRoot(a) = *(int*)((nint)a + 24);
    *(int*)((nint)a + 28) = 0;
    *(int*)GetMapLeftmost(a) = *(int*)((nint)a + 24);
    *(int*)GetMapRightmost(a) = *(int*)((nint)a + 24);
  }

  /// <summary>
  /// Same layout as the map: the head is at offset 24 and begin is its left link.
  /// </summary>
  internal static unsafe NativeStd.OrderedSet.iterator* BeginOrderedSet(NativeStd.OrderedSet* a, NativeStd.OrderedSet.iterator* b) {
    NativeStd.OrderedSet.iterator* c;
    InitSetIterator((NativeStd.SetContainer.SetIterator*)b, (NativeStd.NodeChainN._Node*)(*(int*)GetSetHeadLeft(a)), (NativeStd.SetContainer*)a);
    c = b;
    return c;
  }

  internal static unsafe NativeStd.OrderedSet.iterator* EndOrderedSet(NativeStd.OrderedSet* a, NativeStd.OrderedSet.iterator* b) {
    NativeStd.OrderedSet.iterator* c;
    InitSetIterator((NativeStd.SetContainer.SetIterator*)b, (NativeStd.NodeChainN._Node*)(*(int*)((nint)a + 24)), (NativeStd.SetContainer*)a);
    c = b;
    return c;
  }

  /// <summary>
  /// Empties the set the same way as ResetOrderedMap: free the nodes from the root, then point
  /// root, left and right back at the head and zero the size at offset 28.
  /// </summary>
  internal static unsafe void ResetOrderedSet(NativeStd.OrderedSet* a) {
    DestroyOrderedSetTree(a, *GetSetHeadRoot(a));
    *(int*)GetSetHeadRoot(a) = *(int*)((nint)a + 24);
    *(int*)((nint)a + 28) = 0;
    *(int*)GetSetHeadLeft(a) = *(int*)((nint)a + 24);
    *(int*)GetSetHeadRight(a) = *(int*)((nint)a + 24);
  }

  internal static unsafe Interop.ListEventsHandle* AssignListEvents(Interop.ListEventsHandle* a, bc.ListEventsImpl_t _ptr) {
    AllocListEventsHandle((ListEventsHandleRaw*)a, _ptr);
    return a;
  }

  internal static unsafe Interop.ListEventsHandle* CopyListEvents(Interop.ListEventsHandle* a, bc.ListEventsImpl_t _right) {
    Interop.ListEventsHandle* b;
    b = CopyAssignListEvents(a, _right);
    return b;
  }

  /// <summary>
  /// GetListEventsTarget and GetListEventsSource do the same thing: both return the object held by
  /// the handle.
  /// </summary>
  internal static unsafe bc.ListEventsImpl_t GetListEventsTarget(Interop.ListEventsHandle* a) {
    bc.ListEventsImpl_t b;
    b = GetListEventsHandleTarget((ListEventsHandleRaw*)a);
    return b;
  }

  internal static unsafe bc.ListEventsImpl_t GetListEventsSource(Interop.ListEventsHandle* a) {
    bc.ListEventsImpl_t b;
    b = GetListEventsHandleTarget((ListEventsHandleRaw*)a);
    return b;
  }

  internal static unsafe Interop.ListFolderEventsHandle* AssignListFolderEvents(Interop.ListFolderEventsHandle* a, bc.ListFolderEventsImpl_t _ptr) {
    AllocListFolderEventsHandle((ListFolderEventsHandleRaw*)a, _ptr);
    return a;
  }

  internal static unsafe Interop.ListFolderEventsHandle* CopyListFolderEvents(Interop.ListFolderEventsHandle* a, bc.ListFolderEventsImpl_t _right) {
    Interop.ListFolderEventsHandle* b;
    b = CopyAssignListFolderEvents(a, _right);
    return b;
  }

  internal static unsafe bc.ListFolderEventsImpl_t GetListFolderEventsTarget(Interop.ListFolderEventsHandle* a) {
    bc.ListFolderEventsImpl_t b;
    b = GetListFolderEventsHandleTarget((ListFolderEventsHandleRaw*)a);
    return b;
  }

  internal static unsafe bc.ListFolderEventsImpl_t GetListFolderEventsSource(Interop.ListFolderEventsHandle* a) {
    bc.ListFolderEventsImpl_t b;
    b = GetListFolderEventsHandleTarget((ListFolderEventsHandleRaw*)a);
    return b;
  }

  /// <summary>
  /// Allocates a normal GCHandle, which keeps t alive until it is freed, and stores that handle in
  /// the slot. Each allocation needs a matching Free, or the object stays reachable.
  /// </summary>
  internal static unsafe DisplayGroupHandle* AllocDisplayGroupHandle(DisplayGroupHandle* a, bc.DisplayGroup_t t) {
    System.IntPtr _Tmp0;
    _Tmp0 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
    *(void**)a = _Tmp0.ToPointer();
    return a;
  }

  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe DisplayGroupHandle* SetDisplayGroupTarget(DisplayGroupHandle* a, bc.DisplayGroup_t t) {
    DisplayGroupHandle* b;
    nint _Tmp0 = new System.IntPtr(*(int*)a);
    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)_Tmp0;
    h.Target = t;
    b = a;
    return b;
  }

  /// <summary>
  /// Rebuilds the GCHandle from the slot and casts its target; an object of another type makes the
  /// cast throw InvalidCastException.
  /// </summary>
  internal static unsafe bc.DisplayGroup_t GetDisplayGroupTarget(DisplayGroupHandle* a) {
    bc.DisplayGroup_t b;
    nint _Tmp0 = new System.IntPtr(*(int*)a);
    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)_Tmp0;
    b = (bc.DisplayGroup_t)h.Target;
    return b;
  }

  internal static unsafe NativeStd.FolderIdValueBox* GetSetIteratorValue(NativeStd.OrderedSet.const_iterator* a) {
    NativeStd.FolderIdValueBox* b;
    b = GetSetConstIteratorValue(a);
    return b;
  }

  /// <summary>
  /// Advances in place and returns the same iterator, so the call can be chained inside a loop
  /// test.
  /// </summary>
  internal static unsafe NativeStd.OrderedSet.const_iterator* IncrementSetConstIterator(NativeStd.OrderedSet.const_iterator* a) {
    AdvanceSetConstIterator((NativeStd.SetContainer2.const_iterator*)a);
    NativeStd.OrderedSet.const_iterator* b = a;
    return b;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsSetIteratorNotEqual(NativeStd.OrderedSet.const_iterator* a, NativeStd.OrderedSet.const_iterator* _Right) {
    int c;
    if (!AreSetConstIteratorsEqual(a, _Right)) {
      c = 1;
    } else {
      c = 0;
    }
    bool b;
    b = c != 0;
    return b;
  }

  /// <summary>
  /// Pins nothing; the normal GCHandle only keeps the tag object reachable while the slot holds it.
  /// </summary>
  internal static unsafe ValueHandle* AllocFolderTag(ValueHandle* a, bc.ListFolderTag_t t) {
    System.IntPtr _Tmp0;
    _Tmp0 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
    *(void**)a = _Tmp0.ToPointer();
    return a;
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe ValueHandle* CopyFolderTag(ValueHandle* a, ValueHandle* r) {
    nint _Tmp0 = new System.IntPtr(*(int*)r);
    System.IntPtr _Tmp1;
    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)_Tmp0;
    _Tmp1 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(h.Target);
    *(void**)a = _Tmp1.ToPointer();
    return a;
  }

  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void FreeFolderTag(ValueHandle* a) {
    nint _Tmp0 = new System.IntPtr(*(int*)a);
    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)_Tmp0;
    h.Free();
    *(int*)a = 0;
  }

  internal static unsafe bc.ListFolderTag_t GetFolderTagTarget(ValueHandle* a) {
    bc.ListFolderTag_t b;
    nint _Tmp0 = new System.IntPtr(*(int*)a);
    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)_Tmp0;
    b = (bc.ListFolderTag_t)h.Target;
    return b;
  }

  internal static unsafe NativeStd.FolderIdValue* GetMapConstIteratorValue(NativeStd.OrderedMap.const_iterator* a) {
    NativeStd.FolderIdValue* b;
    b = GetMapConstIteratorItem(a);
    return b;
  }

  internal static unsafe NativeStd.OrderedMap.const_iterator* IncrementMapConstIterator(NativeStd.OrderedMap.const_iterator* a) {
    AdvanceMapConstIterator(a);
    NativeStd.OrderedMap.const_iterator* b = a;
    return b;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsMapConstIteratorNotEqual(NativeStd.OrderedMap.const_iterator* a, NativeStd.OrderedMap.const_iterator* _Right) {
    int c;
    if (!AreMapConstIteratorsEqual(a, _Right)) {
      c = 1;
    } else {
      c = 0;
    }
    bool b;
    b = c != 0;
    return b;
  }

  /// <summary>
  /// Same handle scheme as the folder tags, here holding a ListTag_t.
  /// </summary>
  internal static unsafe SlotHandle* AllocListTag(SlotHandle* a, bc.ListTag_t t) {
    System.IntPtr _Tmp0;
    _Tmp0 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
    *(void**)a = _Tmp0.ToPointer();
    return a;
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe SlotHandle* CopyListTag(SlotHandle* a, SlotHandle* r) {
    nint _Tmp0 = new System.IntPtr(*(int*)r);
    System.IntPtr _Tmp1;
    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)_Tmp0;
    _Tmp1 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(h.Target);
    *(void**)a = _Tmp1.ToPointer();
    return a;
  }

  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void FreeListTag(SlotHandle* a) {
    nint _Tmp0 = new System.IntPtr(*(int*)a);
    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)_Tmp0;
    h.Free();
    *(int*)a = 0;
  }

  internal static unsafe bc.ListTag_t GetListTagTarget(SlotHandle* a) {
    bc.ListTag_t b;
    nint _Tmp0 = new System.IntPtr(*(int*)a);
    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)_Tmp0;
    b = (bc.ListTag_t)h.Target;
    return b;
  }

  internal static unsafe NativeStd.ListNodeRef* GetListSetIteratorValue(NativeStd.ListSet.const_iterator* a) {
    NativeStd.ListNodeRef* b;
    b = GetListSetConstIteratorItem(a);
    return b;
  }

  internal static unsafe NativeStd.ListSet.const_iterator* IncrementListSetConstIterator(NativeStd.ListSet.const_iterator* a) {
    AdvanceListSetConstIterator(a);
    NativeStd.ListSet.const_iterator* b = a;
    return b;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsListSetIteratorNotEqual(NativeStd.ListSet.const_iterator* a, NativeStd.ListSet.const_iterator* _Right) {
    int c;
    if (!AreListSetConstIteratorsEqual(a, _Right)) {
      c = 1;
    } else {
      c = 0;
    }
    bool b;
    b = c != 0;
    return b;
  }

  internal static unsafe gfi.ItemId_t* GetItemIdValue(NativeStd.ItemList.ItemIterator* a) {
    gfi.ItemId_t* b;
    b = GetItemIteratorValue(a);
    return b;
  }

  /// <summary>
  /// Raises the invalid-parameter handler when the iterator has no container or already sits on the
  /// container's head node, which is the end. Otherwise it moves to the next node, whose address is
  /// the first word of the current node.
  /// </summary>
  internal static unsafe NativeStd.ItemList.ItemIterator* IncrementItemIterator(NativeStd.ItemList.ItemIterator* a) {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a)) {
      _invalid_parameter_noinfo();
    }
    if (*(int*)((nint)a + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20)) {
      _invalid_parameter_noinfo();
    }
    *(int*)((nint)a + 4) = *(int*)NodeToNodePointer((NativeStd.NodeList._Node*)(*(int*)((nint)a + 4)));
    NativeStd.ItemList.ItemIterator* b = a;
    return b;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsItemIteratorNotEqual(NativeStd.ItemList.ItemIterator* a, NativeStd.ItemList.ItemIterator* _Right) {
    int c;
    if (!AreItemIteratorsEqual(a, _Right)) {
      c = 1;
    } else {
      c = 0;
    }
    bool b;
    b = c != 0;
    return b;
  }

  /// <summary>
  /// Reinterprets the pointer and forwards along B, E and G to ReleaseLinkNodeJ, which does the
  /// actual work.
  /// </summary>
  internal static unsafe void ReleaseLinkNodeA(NativeStd.LinkNodeA* a) {
    ReleaseLinkNodeB((NativeStd.LinkNodeB*)a);
  }

  /// <summary>
  /// Reinterprets the pointer and forwards along D, F and H to ReleaseLinkNodeI.
  /// </summary>
  internal static unsafe void ReleaseLinkNodeC(NativeStd.LinkNodeC* a) {
    ReleaseLinkNodeD((NativeStd.LinkNodeD*)a);
  }

  internal static unsafe void ReleaseLinkNodeB(NativeStd.LinkNodeB* a) {
    ReleaseLinkNodeE((NativeStd.LinkNodeE*)a);
  }

  internal static unsafe void ReleaseLinkNodeD(NativeStd.LinkNodeD* a) {
    ReleaseLinkNodeF((NativeStd.LinkNodeF*)a);
  }

  internal static unsafe void ReleaseLinkNodeE(NativeStd.LinkNodeE* a) {
    ReleaseLinkNodeG((NativeStd.LinkNodeG*)a);
  }

  internal static unsafe void ReleaseLinkNodeF(NativeStd.LinkNodeF* a) {
    ReleaseLinkNodeH((NativeStd.LinkNodeH*)a);
  }

  internal static unsafe void ReleaseLinkNodeG(NativeStd.LinkNodeG* a) {
    ReleaseLinkNodeJ((NativeStd.LinkNodeJ*)a);
  }

  internal static unsafe void ReleaseLinkNodeH(NativeStd.LinkNodeH* a) {
    ReleaseLinkNodeI((NativeStd.LinkNodeI*)a);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool HasListType(Globals.RefHandle* a) {
    int c;
    if (*(int*)a != 0) {
      c = 1;
    } else {
      c = 0;
    }
    bool b;
    b = c != 0;
    return b;
  }

  /// <summary>
  /// Deletes the held value and zeroes the slot, so HasListType returns false afterwards.
  /// </summary>
  internal static unsafe void DeleteListType(Globals.RefHandle* a) {
    delete(*(void**)a);
    *(int*)a = 0;
  }

  /// <summary>
  /// Returns the address of the node byte at offset 21. The tree walks stop at a node where this
  /// byte is nonzero.
  /// </summary>
  internal static unsafe sbyte* GetNodeColorField(NativeStd.LinkNodeE._Node* _Pnode) {
    sbyte* a;
    a = (sbyte*)((nint)_Pnode + 21);
    return a;
  }

  internal static unsafe int* GetNodeValueField(NativeStd.LinkNodeE._Node* _Pnode) {
    int* a;
    a = GetFolderIdPointer((NativeStd.FolderIdValue*)GetMapNodeValue((NativeStd.MapNodeBase._Node*)_Pnode));
    return a;
  }

  /// <summary>
  /// Node links as this file uses them: left at offset 0 and right at offset 8.
  /// </summary>
  internal static unsafe NativeStd.LinkNodeE._Node** GetNodeLeftLink2(NativeStd.LinkNodeE._Node* _Pnode) {
    NativeStd.LinkNodeE._Node** a;
    a = (NativeStd.LinkNodeE._Node**)_Pnode;
    return a;
  }

  internal static unsafe NativeStd.LinkNodeE._Node** GetNodeRightLink2(NativeStd.LinkNodeE._Node* _Pnode) {
    NativeStd.LinkNodeE._Node** a;
    a = (NativeStd.LinkNodeE._Node**)((nint)_Pnode + 8);
    return a;
  }

  /// <summary>
  /// Wraps the node found by LocateMapNode for _Keyval in an iterator over this map.
  /// </summary>
  internal static unsafe NativeStd.OrderedMap.iterator* FindOrderedMapIterator(NativeStd.OrderedMap* a, NativeStd.OrderedMap.iterator* b, int* _Keyval) {
    NativeStd.OrderedMap.iterator* c;
    InitMapIterator((NativeStd.TreeMap.iterator*)b, (NativeStd.ContactSnapshotTreeNodes._Node*)(LocateMapNode(a, _Keyval)), (NativeStd.TreeMap*)a);
    c = b;
    return c;
  }

  internal static unsafe NativeStd.MapNodeRef* FindOrderedMapNode(NativeStd.OrderedMap* a, NativeStd.MapNodeRef* b, int* _Keyval) {
    NativeStd.MapNodeRef* c;
    LocateMapNodeRef(a, b, _Keyval);
    c = b;
    return c;
  }

  /// <summary>
  /// Frees a subtree by recursing into each right child and looping down the left children.
  /// Recursion depth therefore grows only with the right steps along a path. Each node's value is
  /// destroyed and its memory released through the allocator at offset 12. The walk ends at any
  /// node whose byte at offset 21 is nonzero, such as the head that ResetOrderedMap stores as the
  /// root of an empty tree. _Pnode is read before _Rootnode is freed, so no freed node is touched.
  /// </summary>
  internal static unsafe void DestroyOrderedMapTree(NativeStd.OrderedMap* a, NativeStd.LinkNodeE._Node* _Rootnode) {
    NativeStd.LinkNodeE._Node* _Pnode = _Rootnode;
    while (*GetNodeColorField(_Pnode) == 0) {
      DestroyOrderedMapTree(a, *GetNodeRightLink2(_Pnode));
      _Pnode = *GetNodeLeftLink2(_Pnode);
      DestroyMapNodeValue((NativeStd.RootHeadA*)((nint)a + 12), _Rootnode);
      DeallocateMapNode((NativeStd.TreeMapNodeAllocator*)((NativeStd.RootHeadA*)((nint)a + 12)), (NativeStd.ContactSnapshotTreeNodes._Node*)_Rootnode, 1u);
      _Rootnode = _Pnode;
    }
  }

  /// <summary>
  /// The head at offset 24 keeps the leftmost node in its left link, the rightmost in its right
  /// link and the root in its parent link.
  /// </summary>
  internal static unsafe NativeStd.LinkNodeE._Node** GetMapLeftmost(NativeStd.OrderedMap* a) {
    NativeStd.LinkNodeE._Node** b;
    b = GetNodeLeftLink2(*(NativeStd.LinkNodeE._Node**)((nint)a + 24));
    return b;
  }

  internal static unsafe NativeStd.LinkNodeE._Node** GetMapRightmost(NativeStd.OrderedMap* a) {
    NativeStd.LinkNodeE._Node** b;
    b = GetNodeRightLink2(*(NativeStd.LinkNodeE._Node**)((nint)a + 24));
    return b;
  }

  internal static unsafe NativeStd.LinkNodeE._Node** GetMapRoot(NativeStd.OrderedMap* a) {
    NativeStd.LinkNodeE._Node** b;
    b = GetMapNodeParentLink(*(NativeStd.LinkNodeE._Node**)((nint)a + 24));
    return b;
  }

  /// <summary>
  /// The stored value starts with its int key, so the value's address is also the key's address.
  /// </summary>
  internal static unsafe int* GetFolderIdPointer(NativeStd.FolderIdValue* _Val) {
    int* a;
    a = (int*)_Val;
    return a;
  }

  internal static unsafe NativeStd.StringHandle* ReturnSelfRef(NativeStd.StringHandle* a) {
    unsafe {
      return a;
    }
  }

  internal static unsafe sbyte* GetSetNodeColorField(NativeStd.LinkNodeF._Node* _Pnode) {
    sbyte* a;
    a = (sbyte*)((nint)_Pnode + 21);
    return a;
  }

  internal static unsafe int* GetSetNodeValueField(NativeStd.LinkNodeF._Node* _Pnode) {
    int* a;
    a = GetFolderIdValuePointer((NativeStd.FolderIdValueBox*)GetSetNodeValue((NativeStd.IntSetTreeNodes._Node*)_Pnode));
    return a;
  }

  internal static unsafe NativeStd.LinkNodeF._Node** GetSetNodeLeftLink(NativeStd.LinkNodeF._Node* _Pnode) {
    NativeStd.LinkNodeF._Node** a;
    a = (NativeStd.LinkNodeF._Node**)_Pnode;
    return a;
  }

  internal static unsafe NativeStd.LinkNodeF._Node** GetSetNodeRightLink(NativeStd.LinkNodeF._Node* _Pnode) {
    NativeStd.LinkNodeF._Node** a;
    a = (NativeStd.LinkNodeF._Node**)((nint)_Pnode + 8);
    return a;
  }

  internal static unsafe NativeStd.OrderedSet.iterator* FindOrderedSetIterator(NativeStd.OrderedSet* a, NativeStd.OrderedSet.iterator* b, int* _Keyval) {
    NativeStd.OrderedSet.iterator* c;
    InitSetIterator((NativeStd.SetContainer.SetIterator*)b, (NativeStd.NodeChainN._Node*)(LocateSetNode(a, _Keyval)), (NativeStd.SetContainer*)a);
    c = b;
    return c;
  }

  internal static unsafe NativeStd.SetNodeRef* FindOrderedSetNode(NativeStd.OrderedSet* a, NativeStd.SetNodeRef* b, int* _Keyval) {
    NativeStd.SetNodeRef* c;
    LocateSetNodeRef(a, b, _Keyval);
    c = b;
    return c;
  }

  /// <summary>
  /// Same right-recursive, left-iterative freeing as DestroyOrderedMapTree, using the set's
  /// allocator at offset 12 and the byte at offset 21 as the stop mark.
  /// </summary>
  internal static unsafe void DestroyOrderedSetTree(NativeStd.OrderedSet* a, NativeStd.LinkNodeF._Node* _Rootnode) {
    NativeStd.LinkNodeF._Node* _Pnode = _Rootnode;
    while (*GetSetNodeColorField(_Pnode) == 0) {
      DestroyOrderedSetTree(a, *GetSetNodeRightLink(_Pnode));
      _Pnode = *GetSetNodeLeftLink(_Pnode);
      DestroySetNodeValue((NativeStd.NodeAllocator3*)((NativeStd.SetHeadRef*)((nint)a + 12)), (NativeStd.IntSetTreeNodes._Node*)_Rootnode);
      DeallocateSetNode((NativeStd.NodeAllocator3*)((NativeStd.SetHeadRef*)((nint)a + 12)), (NativeStd.IntSetTreeNodes._Node*)_Rootnode, 1u);
      _Rootnode = _Pnode;
    }
  }

  /// <summary>
  /// Head node at offset 24; its left link is the smallest element and its right link the largest.
  /// </summary>
  internal static unsafe NativeStd.LinkNodeF._Node** GetSetHeadLeft(NativeStd.OrderedSet* a) {
    NativeStd.LinkNodeF._Node** b;
    b = GetSetNodeLeftLink(*(NativeStd.LinkNodeF._Node**)((nint)a + 24));
    return b;
  }

  internal static unsafe NativeStd.LinkNodeF._Node** GetSetHeadRight(NativeStd.OrderedSet* a) {
    NativeStd.LinkNodeF._Node** b;
    b = GetSetNodeRightLink(*(NativeStd.LinkNodeF._Node**)((nint)a + 24));
    return b;
  }

  internal static unsafe NativeStd.LinkNodeF._Node** GetSetHeadRoot(NativeStd.OrderedSet* a) {
    NativeStd.LinkNodeF._Node** b;
    b = GetSetNodeParentLink(*(NativeStd.LinkNodeF._Node**)((nint)a + 24));
    return b;
  }

  internal static unsafe int* GetFolderIdValuePointer(NativeStd.FolderIdValueBox* _Val) {
    int* a;
    a = (int*)_Val;
    return a;
  }

  internal static unsafe NativeStd.NativeCppValue* ReturnSelfRefB(NativeStd.NativeCppValue* a) {
    unsafe {
      return a;
    }
  }

  /// <summary>
  /// Stores the target through StoreListEventsTarget and returns the handle so the call can be
  /// chained.
  /// </summary>
  internal static unsafe Interop.ListEventsHandle* CopyAssignListEvents(Interop.ListEventsHandle* a, bc.ListEventsImpl_t _right) {
    StoreListEventsTarget(a, _right);
    return a;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool HasListEventsTarget(Interop.ListEventsHandle* a) {
    int b;
    if (GetListEventsHandleTarget((ListEventsHandleRaw*)a) != null) {
      b = 1;
    } else {
      b = 0;
    }
    return b != 0;
  }

  /// <summary>
  /// Allocates a normal GCHandle for t and stores it in the raw slot; a slot assigned again without
  /// being freed first still leaves the earlier handle allocated.
  /// </summary>
  internal static unsafe ListEventsHandleRaw* AllocListEventsHandle(ListEventsHandleRaw* a, bc.ListEventsImpl_t t) {
    System.IntPtr _Tmp0;
    _Tmp0 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
    *(void**)a = _Tmp0.ToPointer();
    return a;
  }
}
