/*
 * Gathers the helpers behind the find commands and several native containers. The find entry
 * points build filter objects and pass them to the controller returned by
 * GetFindControllerInstance. The GCHandle helpers keep a handle's value in the first 32-bit word
 * of a native slot, so native memory can refer to a managed client or FindController; a slot must
 * be allocated before its target is set or read, and freeing it writes 0 back. Two binary trees
 * with color and nil bytes are handled here: one with left, parent and right links at offsets 0, 4
 * and 8, a value at 12 and flags at 16 and 17, and one with the same links and flags at 48 and 49.
 * Each tree keeps a head node pointer at offset 24 and a count at 28, and its iterators keep the
 * current node at offset 4. The remaining helpers clear a vector, locate a bucket array and relink
 * copied index nodes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Security;
using Gdiplus;
using iou;
using NativeStd;
using fnd;
using Globals;
using boost.multi_index.detail;
using boost;
using tdb;
using boost.multi_index;
using bc;


unsafe partial class Module1
{



/// <summary>
/// Runs the native notifier teardown; DisposeNotifier calls it before deciding whether to free the
/// memory.
/// </summary>
[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
public static extern unsafe void NotifierDestructor(Notifier_t* p0);

/// <summary>
/// Wraps the type and subtype in a single map feature filter and starts a search with it on the
/// shared find controller.
/// </summary>
internal static void FindMapFeatures (int aType, int aSubtype)
{
	MapFeatureFindFilter_t filter = null;

	filter = new MapFeatureFindFilter_t(aType, aSubtype);
	GetFindControllerInstance().Find((FindFilter_t)filter);
}

/// <summary>
/// Starts a search for named trails using a plain filter of that search type and no search text.
/// </summary>
internal static void FindNamedTrail ()
{
	GetFindControllerInstance().Find(new FindFilter_t(SearchType_t.eNamedTrail));
}

/// <summary>
/// Runs a single text search across three filters in this order: a map feature filter built from
/// the fixed pair 202 and 250, then address, then user data. The list is passed together with the
/// text, so the controller receives every filter in one call.
/// </summary>
internal static void FindBySearchText (string aSearchText)
{
	List<FindFilter_t> filters = null;

	filters = new List<FindFilter_t>();
	filters.Add((FindFilter_t)new MapFeatureFindFilter_t(202, 250));
	filters.Add(new FindFilter_t(SearchType_t.eAddress));
	filters.Add(new FindFilter_t(SearchType_t.eUserData));
	GetFindControllerInstance().Find(aSearchText, filters);
}

/// <summary>
/// Hands ownership of the held trail result to the caller, leaving the holder empty, so the result
/// will not be reached through the holder again.
/// </summary>
internal static unsafe fnd.TrailResult_t* ReleaseTrailResult (Globals.TrailResultRef* self)
{
	fnd.TrailResult_t* result = null;

	result = DetachTrailResult((NativeStd.TrailResultHolder*)self);
	return result;
}

/// <summary>
/// Allocates a GCHandle with no target yet. SetHandleTarget attaches the client later, and
/// FreeHandle releases the handle.
/// </summary>
[DebuggerStepThrough]
internal static unsafe ClientHandle* AllocateHandle (ClientHandle* self)
{
	System.IntPtr handle = default(System.IntPtr);
	ClientHandle* result = null;

	// The handle value is cast to int and written into the first word of the slot, which is where
	// FreeHandle and SetHandleTarget read it back.
	handle = (IntPtr)GCHandle.Alloc(null);
	*(int*)self = (int)handle.ToPointer();
	result = self;
	return result;
}

/// <summary>
/// Frees the GCHandle stored in the slot and zeroes the slot. The slot must hold a value written by
/// AllocateHandle; calling this a second time would build a GCHandle from 0.
/// </summary>
[DebuggerStepThrough]
internal static unsafe void FreeHandle (ClientHandle* self)
{
	IntPtr pointer = default(IntPtr);
	GCHandle handle = default(GCHandle);

	// Rebuilds the GCHandle from the 32-bit value stored by AllocateHandle.
	pointer = new IntPtr(*(int*)self);
	handle = (GCHandle)pointer;
	handle.Free();
	*(int*)self = 0;
}

/// <summary>
/// Points an existing handle at the given client without allocating a new one, so the slot keeps
/// the same value and only its target changes.
/// </summary>
[DebuggerStepThrough]
internal static unsafe ClientHandle* SetHandleTarget (ClientHandle* self, FinderClientIntf_t target)
{
	ClientHandle* result = null;
	IntPtr pointer = default(IntPtr);
	GCHandle handle = default(GCHandle);

	pointer = new IntPtr(*(int*)self);
	handle = (GCHandle)pointer;
	handle.Target = (object)target;
	result = self;
	return result;
}

/// <summary>
/// Forwards to AssignBitmapPointer, treating the reference as the bitmap holder it wraps.
/// </summary>
internal static unsafe void SetBitmapPointer (Globals.BitmapRef* self, Gdiplus.Bitmap* aPtr)
{
	AssignBitmapPointer((Globals.BitmapHolder*)self, aPtr);
}

/// <summary>
/// The FindController handle sits 8 bytes into the map object; the controller is resolved through
/// GetController and told that the map product changed.
/// </summary>
internal static unsafe void NotifyProductChanged (bc.MapObject* self)
{
	GetController((ControllerHandle*)((nint)self + 8L)).MapProductChanged();
}

/// <summary>
/// Clears the container by passing its leading core part to ClearContainerCore.
/// </summary>
internal static unsafe void ClearContainer (NativeStd.ContainerWrapper* self)
{
	ClearContainerCore(&*(NativeStd.ContainerWrapperCore*)self);
}

/// <summary>
/// Destroys the contents first and then, only when bit 0 of flags is set, frees the object itself.
/// Example: flags 1 clears and deletes, while flags 0 only clears.
/// </summary>
internal static unsafe void* DisposeWithFlags (NativeStd.NativeHandle* self, uint flags)
{
	byte deleteFlag = 0;
	void* result = null;

	ClearBuffer(self);
	deleteFlag = (byte)flags;
	// Only the low byte of flags is kept, and only bit 0 of it is tested.
	if ((deleteFlag & 1) != 0)
	{
		delete((void*)self);
	}

	// The same address is returned whether or not it was freed, so a caller that passed bit 0 must
	// not use the result as a live object.
	result = (void*)self;
	return result;
}

/// <summary>
/// Same pattern as DisposeWithFlags: the native notifier teardown always runs, and the memory is
/// deleted only when bit 0 of flags is set.
/// </summary>
internal static unsafe void* DisposeNotifier (iou.Notifier_t* self, uint flags)
{
	byte deleteFlag = 0;
	void* result = null;

	NotifierDestructor(self);
	deleteFlag = (byte)flags;
	if ((deleteFlag & 1) != 0)
	{
		delete((void*)self);
	}

	result = (void*)self;
	return result;
}

/// <summary>
/// Destroys the tree map that begins at the start of the handle, removing all of its nodes.
/// </summary>
internal static unsafe void ClearBuffer (NativeStd.NativeHandle* self)
{
	DestroyNodeMap(&*(NativeStd.NodeMap*)self);
}

/// <summary>
/// Returns self without copying anything from other, so assigning through this operator changes
/// nothing.
/// </summary>
[SpecialName]
internal static unsafe NativeStd.MoveAssignOperator* AssignFrom (NativeStd.MoveAssignOperator* self, NativeStd.MoveAssignOperator* other)
{
	return self;
}

/// <summary>
/// Attaches the node relative to this index's header through AttachNodeToRhIterator and returns the
/// same node to the caller.
/// </summary>
internal static unsafe NodeLinkA* LinkNode (IndexA* self, NodeLinkA* node)
{
	NodeLinkA* result = null;

	AttachNodeToRhIterator(self, (global::NativeStd.IndexAIterator*)(node), GetHeaderNode(self));
	result = node;
	return result;
}

/// <summary>
/// Delegates to AssignNodeHeader, which also returns without copying, so neither header changes.
/// </summary>
[SpecialName]
internal static unsafe IndexA* AssignHeader (IndexA* self, IndexA* x)
{
	AssignNodeHeader((IndexHeadA*)self, (IndexHeadA*)x);
	return self;
}

/// <summary>
/// Rebuilds this index's link ring to mirror x's. The walk begins at x's header, and each step
/// looks up the clone of the next original node in map.
/// </summary>
internal static unsafe void RelinkNodes (IndexA* self, IndexA* x, IndexMap* map)
{
	NodeValueA* copy = null;
	NodeValueA* previousCopy = null;
	NodeValueA* original = null;
	NodeValueA* next = null;

	// Both walks start at their header, so the first link written is the one leaving self's
	// header.
	original = GetHeaderNode(x);
	previousCopy = GetHeaderNode(self);
	do
	{
		// Follows the forward link stored in the current original node to reach the next node in
		// x.
		next = GetNodeFromLinkRy((global::boost.multi_index.detail.LinkNode*)((HeaderLink*)*(int*)GetLinkSlot(original)));
		// Each copied node is wired both ways: the previous copy's link points forward to it, and
		// its prior-link slot points back. Example: for x with header H and nodes A and B, the
		// links written are H'→A', A'→B' and B'→H'.
		copy = FindClonedNode(map, next);
		*(int*)GetLinkSlot(previousCopy) = (int)ToLink(copy);
		*(int*)GetPriorLinkSlot(copy) = (int)ToLink(previousCopy);
		original = next;
		previousCopy = copy;
	}
	while ((nint)original != (nint)GetHeaderNode(x));

	// Header data is copied only after every link has been rewritten.
	CopyIndexHeader((IndexHeadA*)self, (IndexHeadA*)x, map);
}

/// <summary>
/// The vector stores three element pointers at offsets 12, 16 and 20, holding the first element,
/// the end of the used range and the end of the allocated block.
/// </summary>
internal static unsafe void ClearStorage (NativeStd.CityInfoVector* self)
{
	// Destruction and freeing are skipped when the first pointer is null, but all three pointers
	// are still zeroed below.
	if (*(int*)((nint)self + 12L) != 0)
	{
		// Destroys only the constructed elements, that is the range from the first pointer up to
		// the used end.
		DestroyRange(self, (fnd.CityInfo_t*)*(int*)((nint)self + 12L), (fnd.CityInfo_t*)*(int*)((nint)self + 16L));
		// The byte span of the allocated block divided by 152 gives the element count passed to
		// FreeBlock. Example: a span of 456 bytes gives a count of 3.
		FreeBlock(&*(NativeStd.CityInfoAllocator*)((nint)self + 8L), (fnd.CityInfo_t*)*(int*)((nint)self + 12L), (uint)((*(int*)((nint)self + 20L) - *(int*)((nint)self + 12L)) / 152L));
	}

	*(int*)((nint)self + 12L) = 0;
	*(int*)((nint)self + 16L) = 0;
	*(int*)((nint)self + 20L) = 0;
}

/// <summary>
/// Does nothing when the pointer at offset 4 is zero; otherwise it calls ReleaseReference on the
/// address 12 bytes past that pointer.
/// </summary>
internal static unsafe void FreeIfAllocated (Globals.NativeCopyableValue* self)
{
	if (*(int*)((nint)self + 4L) == 0)
	{
		return;
	}

	ReleaseReference(*(int*)((nint)self + 4L) + 12);
}

internal static unsafe fnd.TrailResult_t* DetachTrailResult (NativeStd.TrailResultHolder* self)
{
	fnd.TrailResult_t* result = null;

	// Reads the stored pointer and then clears the slot, so ownership moves to the caller exactly
	// once.
	result = (fnd.TrailResult_t*)*(int*)self;

	*(int*)self = 0;
	return result;
}

/// <summary>
/// Returns the address of the nil byte at offset 17 of a tree node. A nonzero value marks the head
/// sentinel rather than a value node.
/// </summary>
internal static unsafe sbyte* GetNilFlagAddress (NativeStd.NodeTree._Node* _Pnode)
{
	sbyte* flag = null;

	flag = &*(sbyte*)((nint)_Pnode + 17L);
	return flag;
}

/// <summary>
/// Returns the value slot at offset 12, passed through ToListenerSlot, which returns the pointer
/// unchanged.
/// </summary>
internal static unsafe tdb.ProductSelectionListener_t** GetListenerSlot (NativeStd.NodeTree._Node* _Pnode)
{
	tdb.ProductSelectionListener_t** slot = null;

	slot = ToListenerSlot(GetValueSlot(_Pnode));
	return slot;
}

/// <summary>
/// The left child link occupies the first word of the node.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node** GetLeftChildSlot (NativeStd.NodeTree._Node* _Pnode)
{
	NativeStd.NodeTree._Node** slot = null;

	slot = (NativeStd.NodeTree._Node**)_Pnode;
	return slot;
}

/// <summary>
/// The right child link is the third word, at offset 8.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node** GetRightChildSlot (NativeStd.NodeTree._Node* _Pnode)
{
	NativeStd.NodeTree._Node** slot = null;

	slot = (NativeStd.NodeTree._Node**)((nint)_Pnode + 8L);
	return slot;
}

/// <summary>
/// The begin iterator is built from the node stored in the head node's left slot.
/// </summary>
internal static unsafe NativeStd.ContainerData.iterator* InitBeginIterator (NativeStd.ContainerData* self, NativeStd.ContainerData.iterator* result)
{
	NativeStd.NodeTree._Node** head = null;

	head = GetHeadLeftSlot(self);
	InitIterator(result, *head, self);
	return result;
}

/// <summary>
/// Forwards to InsertUniqueValue, which fills result; the same result pointer is then returned.
/// </summary>
internal static unsafe NativeStd.InsertResult* EmplaceValue (NativeStd.ContainerData* self, NativeStd.InsertResult* result, tdb.ProductSelectionListener_t** _Keyval)
{
	InsertUniqueValue(self, result, _Keyval);
	return result;
}

/// <summary>
/// Reads the parent slot of the head node at offset 24; this slot holds the tree's root.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node** GetHeadSlot (NativeStd.ContainerData* self)
{
	NativeStd.NodeTree._Node** slot = null;

	slot = GetParentSlot(*(NativeStd.NodeTree._Node**)((nint)self + 24L));
	return slot;
}

internal static unsafe tdb.ProductSelectionListener_t** ToListenerSlot (tdb.ProductSelectionListener_t** _Val)
{
	tdb.ProductSelectionListener_t** slot = null;

	slot = _Val;
	return slot;
}

/// <summary>
/// Orders listeners by their pointer values compared as unsigned 32-bit numbers. Example: 100
/// orders before 200, and two equal pointers compare as not less in either direction.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsLessThan (NativeStd.ListenerLess* self, tdb.ProductSelectionListener_t** _Left, tdb.ProductSelectionListener_t** _Right)
{
	return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
}

/// <summary>
/// Builds a mutable iterator by initializing it as a const iterator with the same node and
/// container.
/// </summary>
internal static unsafe NativeStd.ContainerData.iterator* InitIterator (NativeStd.ContainerData.iterator* self, NativeStd.NodeTree._Node* _Pnode, NativeStd.ContainerData* _Plist)
{
	InitConstIterator((NativeStd.ContainerData.const_iterator*)self, _Pnode, _Plist);
	return self;
}

/// <summary>
/// Steps the iterator through AdvanceConstIterator3, which uses IncrementIterator, and returns the
/// same iterator.
/// </summary>
internal static unsafe NativeStd.ContainerData.iterator* AdvanceIterator2 (NativeStd.ContainerData.iterator* self)
{
	AdvanceConstIterator3((NativeStd.ContainerData.const_iterator*)self);
	return self;
}

/// <summary>
/// Reports an invalid parameter when self has no container or when the two iterators belong to
/// different containers. After the check, it compares only the stored node pointers.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsEqualIterator (NativeStd.ContainerData.const_iterator* self, NativeStd.ContainerData.const_iterator* _Right)
{
	if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right))
	{
		_invalid_parameter_noinfo();
	}

	return *(int*)((nint)self + 4L) == *(int*)((nint)_Right + 4L);
}

/// <summary>
/// Returns the node pointer held at offset 4 of the iterator.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node* GetNodePointer (NativeStd.ContainerData.const_iterator* self)
{
	NativeStd.NodeTree._Node* node = null;

	node = *(NativeStd.NodeTree._Node**)((nint)self + 4L);
	return node;
}

/// <summary>
/// Allocates a GCHandle that keeps the controller as its target and stores the handle value in the
/// first word of the slot, which GetController and FreeController both read.
/// </summary>
internal static unsafe ControllerHandle* AllocateController (ControllerHandle* self, bc.FindController_t controller)
{
	System.IntPtr handle = default(System.IntPtr);

	handle = (IntPtr)GCHandle.Alloc((object)controller);
	*(int*)self = (int)handle.ToPointer();
	return self;
}

/// <summary>
/// Releases the controller handle and zeroes the slot. After this call, GetController on the same
/// slot would read 0.
/// </summary>
[DebuggerStepThrough]
internal static unsafe void FreeController (ControllerHandle* self)
{
	IntPtr pointer = default(IntPtr);
	GCHandle handle = default(GCHandle);

	pointer = new IntPtr(*(int*)self);
	handle = (GCHandle)pointer;
	handle.Free();
	*(int*)self = 0;
}

/// <summary>
/// Reads the controller back from the handle's Target; the slot must still hold a handle made by
/// AllocateController.
/// </summary>
internal static unsafe bc.FindController_t GetController (ControllerHandle* self)
{
	bc.FindController_t controller = null;
	IntPtr pointer = default(IntPtr);
	GCHandle handle = default(GCHandle);

	pointer = new IntPtr(*(int*)self);
	handle = (GCHandle)pointer;
	controller = (bc.FindController_t)handle.Target;
	return controller;
}

/// <summary>
/// Initializes the link slot that the node link wraps and returns the same link.
/// </summary>
internal static unsafe NodeLinkA* InitNodeLink (NodeLinkA* self)
{
	InitLinkSlot((NodeValueA**)self);
	return self;
}

/// <summary>
/// True when the two links refer to different addresses, according to SameAddress.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsDifferentNode (NodeLinkA* x, NodeLinkA* y)
{
	return !SameAddress((global::boost.multi_index.detail.NodeHolder*)(x), (global::boost.multi_index.detail.NodeHolder*)(y));
}

/// <summary>
/// Writes 1 into the byte at offset 32 of the index map.
/// </summary>
internal static unsafe void MarkHeaderSet (IndexMap* self)
{
	*(sbyte*)((nint)self + 32L) = 1;
}

/// <summary>
/// Each Reset call in this chain reinterprets self as its inner part and forwards the call down to
/// ResetIteratorStorage.
/// </summary>
internal static unsafe void ResetStorage (NativeStd.StorageOuter* self)
{
	ResetBaseStorage(&*(NativeStd.StorageBase*)self);
}

internal static unsafe void ResetBaseStorage (NativeStd.StorageBase* self)
{
	ResetCoreStorage(&*(NativeStd.MapTreeCore*)self);
}

internal static unsafe void ResetCoreStorage (NativeStd.MapTreeCore* self)
{
	ResetRawStorage(&*(NativeStd.StorageRaw*)self);
}

internal static unsafe void ResetRawStorage (NativeStd.StorageRaw* self)
{
	ResetIteratorStorage(&*(NativeStd.StorageIteratorBase*)self);
}

/// <summary>
/// Returns self without copying any header state from x.
/// </summary>
[SpecialName]
internal static unsafe boost.multi_index.detail.IndexHeadA* AssignNodeHeader (boost.multi_index.detail.IndexHeadA* self, boost.multi_index.detail.IndexHeadA* x)
{
	return self;
}

/// <summary>
/// Destroys each element from _First up to _Last using the vector's allocator, which lives at
/// offset 8.
/// </summary>
internal static unsafe void DestroyRange (NativeStd.CityInfoVector* self, fnd.CityInfo_t* _First, fnd.CityInfo_t* _Last)
{
	DestroyCityRange(_First, _Last, (global::NativeStd.CityAllocator*)(&*(NativeStd.CityInfoAllocator*)((nint)self + 8L)), default(NativeStd._Nonscalar_ptr_iterator_tag));
}

/// <summary>
/// The count is ignored; the whole block is released with one delete.
/// </summary>
internal static unsafe void FreeBlock (NativeStd.CityInfoAllocator* self, fnd.CityInfo_t* _Ptr, uint count)
{
	delete((void*)_Ptr);
}

/// <summary>
/// Returns the address of the color byte at offset 16.
/// </summary>
internal static unsafe sbyte* GetColorFlagAddress (NativeStd.NodeTree._Node* _Pnode)
{
	sbyte* flag = null;

	flag = &*(sbyte*)((nint)_Pnode + 16L);
	return flag;
}

/// <summary>
/// The parent link is the second word, at offset 4.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node** GetParentSlot (NativeStd.NodeTree._Node* _Pnode)
{
	NativeStd.NodeTree._Node** slot = null;

	slot = (NativeStd.NodeTree._Node**)((nint)_Pnode + 4L);
	return slot;
}

/// <summary>
/// The value slot starts at offset 12, just after the three links.
/// </summary>
internal static unsafe tdb.ProductSelectionListener_t** GetValueSlot (NativeStd.NodeTree._Node* _Pnode)
{
	tdb.ProductSelectionListener_t** slot = null;

	slot = (tdb.ProductSelectionListener_t**)((nint)_Pnode + 12L);
	return slot;
}

/// <summary>
/// The end iterator points at the head sentinel itself rather than at a value node.
/// </summary>
internal static unsafe NativeStd.ContainerData.iterator* InitEndIterator (NativeStd.ContainerData* self, NativeStd.ContainerData.iterator* result)
{
	NativeStd.NodeTree._Node** head = null;

	head = (NativeStd.NodeTree._Node**)((nint)self + 24L);
	InitIterator(result, *head, self);
	return result;
}

/// <summary>
/// Returns the limit reported by GetMaxSizeOf for the allocator at offset 20.
/// </summary>
internal static unsafe uint GetMaxSize (NativeStd.ContainerData* self)
{
	uint maxSize = 0;
	NativeStd.NativeValue* allocator = null;

	allocator = &*(NativeStd.NativeValue*)((nint)self + 20L);
	maxSize = GetMaxSizeOf(allocator);
	return maxSize;
}

/// <summary>
/// Empties the tree by destroying every node under the root and then making the root, begin and
/// last slots all point back to the head, with the count at offset 28 set to 0.
/// </summary>
internal static unsafe void ResetList (NativeStd.ContainerData* self)
{
	NativeStd.NodeTree._Node** head = null;

	head = (NativeStd.NodeTree._Node**)((nint)self + 24L);
	// The subtree is destroyed before the head slots are reset, because GetHeadSlot still has to
	// read the old root.
	DestroySubtree(self, *GetHeadSlot(self));
	*GetHeadSlot(self) = *head;
	*(int*)((nint)self + 28L) = 0;
	*GetHeadLeftSlot(self) = *head;
	*GetHeadRightSlot(self) = *head;
}

/// <summary>
/// The head node's left slot holds the node that begin iterators start from.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node** GetHeadLeftSlot (NativeStd.ContainerData* self)
{
	NativeStd.NodeTree._Node** slot = null;
	NativeStd.NodeTree._Node** head = null;

	head = (NativeStd.NodeTree._Node**)((nint)self + 24L);
	slot = GetLeftChildSlot(*head);
	return slot;
}

/// <summary>
/// Rotates the tree left around _Wherenode: its right child becomes the new parent of this subtree,
/// and _Wherenode becomes that child's left child.
/// </summary>
internal static unsafe void EraseNode (NativeStd.ContainerData* self, NativeStd.NodeTree._Node* _Wherenode)
{
	NativeStd.NodeTree._Node* pivot = null;

	// The pivot's former left subtree is moved across to be _Wherenode's right subtree.
	pivot = *GetRightChildSlot(_Wherenode);
	*GetRightChildSlot(_Wherenode) = *GetLeftChildSlot(pivot);
	// A moved child gets its parent link updated only when it is a real node, so the shared nil
	// head is never changed here.
	if (*GetNilFlagAddress(*GetLeftChildSlot(pivot)) == 0)
	{
		*GetParentSlot(*GetLeftChildSlot(pivot)) = _Wherenode;
	}

	*GetParentSlot(pivot) = *GetParentSlot(_Wherenode);
	// The pivot replaces _Wherenode at whichever place pointed to it: the root slot, its parent's
	// left link or its parent's right link.
	if (_Wherenode == *GetHeadSlot(self))
	{
		*GetHeadSlot(self) = pivot;
	}

	else if (_Wherenode == *GetLeftChildSlot(*GetParentSlot(_Wherenode)))
	{
		*GetLeftChildSlot(*GetParentSlot(_Wherenode)) = pivot;
	}

	else
	{
		*GetRightChildSlot(*GetParentSlot(_Wherenode)) = pivot;
	}

	*GetLeftChildSlot(pivot) = _Wherenode;
	*GetParentSlot(_Wherenode) = pivot;
}

/// <summary>
/// The head node's right slot, at offset 8, holds the opposite end of the tree from begin.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node** GetHeadRightSlot (NativeStd.ContainerData* self)
{
	NativeStd.NodeTree._Node** slot = null;
	NativeStd.NodeTree._Node** head = null;

	head = (NativeStd.NodeTree._Node**)((nint)self + 24L);
	slot = GetRightChildSlot(*head);
	return slot;
}

/// <summary>
/// Mirror image of EraseNode. This is a right rotation: the left child is lifted above _Wherenode,
/// and the left child's right subtree moves across to become _Wherenode's left subtree.
/// </summary>
internal static unsafe void EraseNodeReverse (NativeStd.ContainerData* self, NativeStd.NodeTree._Node* _Wherenode)
{
	NativeStd.NodeTree._Node* pivot = null;

	pivot = *GetLeftChildSlot(_Wherenode);
	*GetLeftChildSlot(_Wherenode) = *GetRightChildSlot(pivot);
	// As in the left rotation, the nil head's parent link is left untouched.
	if (*GetNilFlagAddress(*GetRightChildSlot(pivot)) == 0)
	{
		*GetParentSlot(*GetRightChildSlot(pivot)) = _Wherenode;
	}

	*GetParentSlot(pivot) = *GetParentSlot(_Wherenode);
	if (_Wherenode == *GetHeadSlot(self))
	{
		*GetHeadSlot(self) = pivot;
	}

	else if (_Wherenode == *GetRightChildSlot(*GetParentSlot(_Wherenode)))
	{
		*GetRightChildSlot(*GetParentSlot(_Wherenode)) = pivot;
	}

	else
	{
		*GetLeftChildSlot(*GetParentSlot(_Wherenode)) = pivot;
	}

	*GetRightChildSlot(pivot) = _Wherenode;
	*GetParentSlot(_Wherenode) = pivot;
}

/// <summary>
/// Frees one node. The count is ignored.
/// </summary>
internal static unsafe void DeallocateNode (NativeStd.NodeIteratorBase* self, NativeStd.NodeTree._Node* _Ptr, uint count)
{
	delete((void*)_Ptr);
}

/// <summary>
/// Clears the debug iterator base, stores the node, and registers the iterator with its container.
/// A null container is reported as an invalid parameter.
/// </summary>
internal static unsafe NativeStd.ContainerData.const_iterator* InitConstIterator (NativeStd.ContainerData.const_iterator* self, NativeStd.NodeTree._Node* _Pnode, NativeStd.ContainerData* _Plist)
{
	ResetIteratorBase(&*(NativeStd.ConstIteratorBase*)self);
	*(int*)((nint)self + 4L) = (int)_Pnode;
	if ((_Plist == null))
	{
		_invalid_parameter_noinfo();
	}

	AdoptContainer((NativeStd._Iterator_base_aux*)self, (NativeStd._Container_base_aux*)_Plist);
	return self;
}

/// <summary>
/// Moves to the adjacent node with IncrementIterator and returns the same iterator.
/// </summary>
internal static unsafe NativeStd.ContainerData.const_iterator* AdvanceConstIterator3 (NativeStd.ContainerData.const_iterator* self)
{
	IncrementIterator(self);
	return self;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsDifferentConstIterator (NativeStd.ContainerData.const_iterator* self, NativeStd.ContainerData.const_iterator* _Right)
{
	return !IsEqualIterator(self, _Right);
}

/// <summary>
/// Deallocates a single node through the allocator that shares the index map's address.
/// </summary>
internal static unsafe void RemoveFromIndex (IndexMap* self, NodeValueA* node)
{
	DeallocateIndexNode((NativeStd.MoveAssignOperator*)self, node, 1u);
}

/// <summary>
/// The bucket array pointer is stored at offset 8 of the wrapper.
/// </summary>
internal static unsafe BucketPair* GetBucketArray (BucketArray* self)
{
	BucketPair* buckets = null;

	buckets = *(BucketPair**)((nint)self + 8L);
	return buckets;
}

internal static unsafe NativeStd.ConstIteratorBase* ResetIteratorBase (NativeStd.ConstIteratorBase* self)
{
	ResetIteratorBaseSub((NativeStd.IteratorBaseAux*)self);
	return self;
}

internal static unsafe NativeStd.IteratorBaseAux* ResetIteratorBaseSub (NativeStd.IteratorBaseAux* self)
{
	InitIteratorBaseAux((NativeStd._Iterator_base_aux*)self);
	return self;
}

/// <summary>
/// Finds the header for self, reads the link in that header's right-link slot, and converts it to
/// its node; this gives the node that follows the header.
/// </summary>
internal static unsafe NodeC* GetFirstValueNode (IndexHeadA* self)
{
	NodeC* node = null;

	node = NodeFromLinkSlot((global::boost.multi_index.detail.LinkA*)((LinkSlotA*)*(int*)RightLinkOfNode(FindHeaderOfNode(self))));
	return node;
}

/// <summary>
/// Leaves both headers and the map unchanged.
/// </summary>
internal static unsafe void UnusedMerge (HeaderA* self, HeaderA* other, IndexMap* map)
{
}

/// <summary>
/// Overwrites the header pointer in place with the link that ResolveHeaderLink finds for it.
/// </summary>
internal static unsafe void ResolveHeader (HeaderLink** x)
{
	*(int*)x = *(int*)ResolveHeaderLink(*x);
}

/// <summary>
/// Frees every node under _Rootnode. The right subtree is handled by recursion and the left spine
/// by the loop, so recursion depth follows only the right-hand branches.
/// </summary>
internal static unsafe void DestroySubtree (NativeStd.ContainerData* self, NativeStd.NodeTree._Node* _Rootnode)
{
	NativeStd.NodeTree._Node* node = null;
	NativeStd.NodeIteratorBase* allocator = null;

	node = _Rootnode;
	// The loop stops at the nil head, which belongs to the container and must not be freed.
	while (*GetNilFlagAddress(node) == 0)
	{
		// The right subtree is freed before this node, because its link is read from the node that
		// is about to be deleted.
		DestroySubtree(self, *GetRightChildSlot(node));
		node = *GetLeftChildSlot(node);
		allocator = (NativeStd.NodeIteratorBase*)((nint)self + 12L);
		// The stored node is torn down first and then deallocated; the allocator sits at offset
		// 12.
		FreeNodeAt(allocator, _Rootnode);
		DeallocateNode(allocator, _Rootnode, 1);
		_Rootnode = node;
	}
}

/// <summary>
/// Follows right-child links until the next one is the nil head and returns the last real node
/// reached. The start node must be a real node.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node* FindLeftmost (NativeStd.NodeTree._Node* _Pnode)
{
	while (*GetNilFlagAddress(*GetRightChildSlot(_Pnode)) == 0)
	{
		_Pnode = *GetRightChildSlot(_Pnode);
	}

	return _Pnode;
}

/// <summary>
/// Follows left-child links until the next one is the nil head and returns the last real node
/// reached.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node* FindRightmost (NativeStd.NodeTree._Node* _Pnode)
{
	while (*GetNilFlagAddress(*GetLeftChildSlot(_Pnode)) == 0)
	{
		_Pnode = *GetLeftChildSlot(_Pnode);
	}

	return _Pnode;
}

/// <summary>
/// Returns a fixed limit of 1073741823 elements.
/// </summary>
internal static unsafe uint GetMaxSizeOf (NativeStd.NativeValue* self)
{
	uint maxCount = 0;
	uint result = 0;

	// The constant is positive, so the branch below always takes the first path and the fallback
	// of 1 is never used.
	maxCount = 1073741823;
	if ((0 < maxCount))
	{
		result = maxCount;
	}

	else
	{
		result = 1;
	}

	return result;
}

/// <summary>
/// Allocates room for _Count tree nodes in one block through AllocateArray.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node* AllocateHeads (NativeStd.NodeIteratorBase* self, uint _Count)
{
	NativeStd.NodeTree._Node* nodes = null;

	nodes = AllocateArray<NativeStd.NodeTree._Node>(_Count, null);
	return nodes;
}

/// <summary>
/// Releases what the node holds without freeing the node's memory; DestroySubtree calls
/// DeallocateNode afterwards to do that.
/// </summary>
internal static unsafe void FreeNodeAt (NativeStd.NodeIteratorBase* self, NativeStd.NodeTree._Node* _Ptr)
{
	ReleaseNodeStub(_Ptr);
}

internal static unsafe NativeStd.ContainerData.const_iterator* RetreatConstIterator (NativeStd.ContainerData.const_iterator* self)
{
	DecrementConstIterator(self);
	return self;
}

/// <summary>
/// Moves the iterator one step across the tree: from the head sentinel it jumps to the node in the
/// head's right slot, otherwise it goes to the right-most node of the left subtree or climbs up to
/// the first ancestor reached from its right side.
/// </summary>
internal static unsafe void IncrementIterator (NativeStd.ContainerData.const_iterator* self)
{
	NativeStd.NodeTree._Node** current = null;
	NativeStd.NodeTree._Node* parent = null;

	current = (NativeStd.NodeTree._Node**)((nint)self + 4L);
	// An iterator with no owning container is reported as an invalid parameter before anything is
	// read.
	if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
	{
		_invalid_parameter_noinfo();
	}

	// Starting at the head, this moves to the head's right slot. If that slot is still nil, the
	// tree is empty and the step is reported as invalid.
	if (*GetNilFlagAddress(*current) != 0)
	{
		*current = *GetRightChildSlot(*current);
		if (*GetNilFlagAddress(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}
	}

	else if (*GetNilFlagAddress(*GetLeftChildSlot(*current)) == 0)
	{
		*current = FindLeftmost(*GetLeftChildSlot(*current));
	}

	else
	{
		// Climbs while the current node is its parent's left child. The climb stops at the head,
		// or at the first parent reached from that parent's right side.
		while (true)
		{
			parent = *GetParentSlot(*current);
			if (*GetNilFlagAddress(parent) != 0 || *current != *GetLeftChildSlot(parent))
			{
				break;
			}

			*current = parent;
		}

		// Reaching the nil head here means the move passed the end of the sequence, which is
		// reported instead of being taken.
		if (*GetNilFlagAddress(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}

		else
		{
			*current = parent;
		}
	}
}

/// <summary>
/// The bucket array wrapper is placed at offset 8 of the index map.
/// </summary>
internal static unsafe BucketPair* GetBucketsOf (IndexMap* self)
{
	BucketPair* buckets = null;
	BucketArray* array = null;

	array = (BucketArray*)((nint)self + 8L);
	buckets = GetBucketArray(array);
	return buckets;
}

internal static unsafe BucketPair* GetBucketEnd (IndexMap* self)
{
	BucketPair* end = null;
	BucketArray* array = null;

	array = (BucketArray*)((nint)self + 8L);
	// The end is the array base plus the count stored at offset 20, times 8 bytes per pair.
	// Example: a count of 5 gives base + 40.
	end = (BucketPair*)((nint)GetBucketArray(array) + *(int*)((nint)self + 20L) * 8L);
	return end;
}

/// <summary>
/// Frees the whole bucket array. The count is ignored.
/// </summary>
internal static unsafe void FreeBuckets (NativeStd.BucketAllocator* self, BucketPair* _Ptr, uint count)
{
	delete((void*)_Ptr);
}

/// <summary>
/// Allocates _Count bucket pairs of 8 bytes each, as written by SetNodePair.
/// </summary>
internal static unsafe BucketPair* AllocateBuckets (NativeStd.BucketAllocator* self, uint _Count)
{
	BucketPair* buckets = null;

	buckets = AllocateArray<BucketPair>(_Count, null);
	return buckets;
}

/// <summary>
/// For the second tree's nodes, the left link is also the first word, even though these nodes are
/// larger.
/// </summary>
internal static unsafe NativeStd.MapTreeCore._Node** GetLeftOf (NativeStd.MapTreeCore._Node* _Pnode)
{
	NativeStd.MapTreeCore._Node** slot = null;

	slot = (NativeStd.MapTreeCore._Node**)_Pnode;
	return slot;
}

internal static unsafe NativeStd.MapTreeCore._Node** GetParentOf (NativeStd.MapTreeCore._Node* _Pnode)
{
	NativeStd.MapTreeCore._Node** slot = null;

	slot = (NativeStd.MapTreeCore._Node**)((nint)_Pnode + 4L);
	return slot;
}

internal static unsafe NativeStd.MapTreeCore._Node** GetRightOf (NativeStd.MapTreeCore._Node* _Pnode)
{
	NativeStd.MapTreeCore._Node** slot = null;

	slot = (NativeStd.MapTreeCore._Node**)((nint)_Pnode + 8L);
	return slot;
}

/// <summary>
/// The begin iterator of the second tree is built from the head's first-word slot, which
/// GetHeadRightSlotB returns.
/// </summary>
internal static unsafe NativeStd.NodeMap.iterator* InitBeginIteratorB (NativeStd.NodeMap* self, NativeStd.NodeMap.iterator* result)
{
	NativeStd.MapTreeCore._Node** head = null;

	head = GetHeadRightSlotB(self);
	InitIteratorB(result, *head, self);
	return result;
}

/// <summary>
/// As in the first tree, the end iterator is the head sentinel at offset 24.
/// </summary>
internal static unsafe NativeStd.NodeMap.iterator* InitEndIteratorB (NativeStd.NodeMap* self, NativeStd.NodeMap.iterator* result)
{
	NativeStd.MapTreeCore._Node** head = null;

	head = (NativeStd.MapTreeCore._Node**)((nint)self + 24L);
	InitIteratorB(result, *head, self);
	return result;
}

internal static unsafe void FreeNodeB (NativeStd.MapNodeAllocator* self, NativeStd.MapTreeCore._Node* _Ptr, uint count)
{
	delete((void*)_Ptr);
}

/// <summary>
/// Releases the slot by passing it on as a list node slot.
/// </summary>
internal static unsafe void DestroyHead (NativeStd.MapNodeSlotAllocator* self, NativeStd.MapTreeCore._Node** _Ptr)
{
	ReleaseNodeSlot((global::NativeStd.NodeList._Node**)(_Ptr));
}

/// <summary>
/// Fills every field of a new node: the three links, the value copied from *_Val, and the color.
/// The nil byte is cleared, so each node built here is a real value node.
/// </summary>
internal static unsafe NativeStd.NodeTree._Node* InitNode (NativeStd.NodeTree._Node* self, NativeStd.NodeTree._Node* _Larg, NativeStd.NodeTree._Node* _Parg, NativeStd.NodeTree._Node* _Rarg, tdb.ProductSelectionListener_t** _Val, sbyte _Carg)
{
	*(int*)self = (int)_Larg;
	*(int*)((nint)self + 4L) = (int)_Parg;
	*(int*)((nint)self + 8L) = (int)_Rarg;
	*(int*)((nint)self + 12L) = *(int*)_Val;
	*(sbyte*)((nint)self + 16L) = _Carg;
	*(sbyte*)((nint)self + 17L) = 0;
	return self;
}

/// <summary>
/// Stores the two node pointers at offsets 0 and 4, making an 8-byte pair.
/// </summary>
internal static unsafe BucketPair* SetNodePair (BucketPair* self, NodeValueA* first, NodeValueA* second)
{
	*(int*)self = (int)first;
	*(int*)((nint)self + 4L) = (int)second;
	return self;
}

/// <summary>
/// Reads x's value with GetColorRefValue and assigns it through the AssignColorRef call that takes
/// that value.
/// </summary>
internal static unsafe LinkB.color_ref* AssignColorRef (LinkB.color_ref* self, LinkB.color_ref* x)
{
	LinkB.color_ref* result = null;

	result = AssignColorRef(self, GetColorRefValue(x));
	return result;
}

/// <summary>
/// Moves the iterator the other way from IncrementIterator: to the left-most node of the right
/// subtree, or up to the first ancestor reached from its left side.
/// </summary>
internal static unsafe void DecrementConstIterator (NativeStd.ContainerData.const_iterator* self)
{
	NativeStd.NodeTree._Node** current = null;
	NativeStd.NodeTree._Node* parent = null;

	current = (NativeStd.NodeTree._Node**)((nint)self + 4L);
	if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
	{
		_invalid_parameter_noinfo();
	}

	// Stepping from the head sentinel is not allowed in this direction and is reported.
	if (*GetNilFlagAddress(*current) != 0)
	{
		_invalid_parameter_noinfo();
	}

	else if (*GetNilFlagAddress(*GetRightChildSlot(*current)) == 0)
	{
		*current = FindRightmost(*GetRightChildSlot(*current));
	}

	else
	{
		// Climbs while the current node is its parent's right child. No nil check follows the
		// climb, so leaving the last node ends on the head, which is the end position.
		while (true)
		{
			parent = *GetParentSlot(*current);
			if (*GetNilFlagAddress(parent) != 0 || *current != *GetRightChildSlot(parent))
			{
				break;
			}

			*current = parent;
		}

		*current = parent;
	}
}

/// <summary>
/// Same clearing steps as ResetList for the second tree: free everything under the root, point the
/// root and both end slots at the head, and set the count at offset 28 to 0.
/// </summary>
internal static unsafe void ClearList (NativeStd.NodeMap* self)
{
	NativeStd.MapTreeCore._Node** head = null;

	head = (NativeStd.MapTreeCore._Node**)((nint)self + 24L);
	// The root is read through GetLeftSlotB, which returns the head's parent slot.
	DestroySubtreeB(self, *GetLeftSlotB(self));
	*GetLeftSlotB(self) = *head;
	*(int*)((nint)self + 28L) = 0;
	*GetHeadRightSlotB(self) = *head;
	*GetRightSlotB(self) = *head;
}

/// <summary>
/// Returns the head's first-word slot, the one that InitBeginIteratorB reads.
/// </summary>
internal static unsafe NativeStd.MapTreeCore._Node** GetHeadRightSlotB (NativeStd.NodeMap* self)
{
	NativeStd.MapTreeCore._Node** slot = null;
	NativeStd.MapTreeCore._Node** head = null;

	head = (NativeStd.MapTreeCore._Node**)((nint)self + 24L);
	slot = GetLeftOf(*head);
	return slot;
}

/// <summary>
/// Builds a mutable iterator on the second tree by initializing it as a const iterator.
/// </summary>
internal static unsafe NativeStd.NodeMap.iterator* InitIteratorB (NativeStd.NodeMap.iterator* self, NativeStd.MapTreeCore._Node* _Pnode, NativeStd.NodeMap* _Plist)
{
	InitConstIteratorB((NativeStd.NodeMap.const_iterator*)self, _Pnode, _Plist);
	return self;
}

/// <summary>
/// Performs the same container ownership checks as IsEqualIterator and then compares the node
/// pointers stored at offset 4.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsEqualConstIteratorB (NativeStd.NodeMap.const_iterator* self, NativeStd.NodeMap.const_iterator* _Right)
{
	if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right))
	{
		_invalid_parameter_noinfo();
	}

	return *(int*)((nint)self + 4L) == *(int*)((nint)_Right + 4L);
}

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsDifferentConstIteratorB (NativeStd.NodeMap.const_iterator* self, NativeStd.NodeMap.const_iterator* _Right)
{
	return !IsEqualConstIteratorB(self, _Right);
}

/// <summary>
/// The second tree's nodes keep the color byte at offset 48.
/// </summary>
internal static unsafe sbyte* GetColorFlagB (NativeStd.MapTreeCore._Node* _Pnode)
{
	sbyte* flag = null;

	flag = &*(sbyte*)((nint)_Pnode + 48L);
	return flag;
}

/// <summary>
/// The second tree's nodes keep the nil byte at offset 49; a nonzero value marks the head.
/// </summary>
internal static unsafe sbyte* GetNilFlagB (NativeStd.MapTreeCore._Node* _Pnode)
{
	sbyte* flag = null;

	flag = &*(sbyte*)((nint)_Pnode + 49L);
	return flag;
}

/// <summary>
/// Uses the same freeing scheme as DestroySubtree, but the nil byte is tested at offset 49 and the
/// second tree's node allocator is used.
/// </summary>
internal static unsafe void DestroySubtreeB (NativeStd.NodeMap* self, NativeStd.MapTreeCore._Node* _Rootnode)
{
	NativeStd.MapTreeCore._Node* node = null;
	NativeStd.MapNodeAllocator* allocator = null;

	node = _Rootnode;
	while (*GetNilFlagB(node) == 0)
	{
		DestroySubtreeB(self, *GetRightOf(node));
		node = *GetLeftOf(node);
		allocator = (NativeStd.MapNodeAllocator*)((nint)self + 12L);
		FreeNodeBB(allocator, _Rootnode);
		FreeNodeB(allocator, _Rootnode, 1);
		_Rootnode = node;
	}
}

/// <summary>
/// Left rotation for the second tree. The root slot is found through GetLeftSlotB, which returns
/// the head's parent slot.
/// </summary>
internal static unsafe void EraseNodeB (NativeStd.NodeMap* self, NativeStd.MapTreeCore._Node* _Wherenode)
{
	NativeStd.MapTreeCore._Node* pivot = null;

	pivot = *GetRightOf(_Wherenode);
	*GetRightOf(_Wherenode) = *GetLeftOf(pivot);
	if (*GetNilFlagB(*GetLeftOf(pivot)) == 0)
	{
		*GetParentOf(*GetLeftOf(pivot)) = _Wherenode;
	}

	*GetParentOf(pivot) = *GetParentOf(_Wherenode);
	if (_Wherenode == *GetLeftSlotB(self))
	{
		*GetLeftSlotB(self) = pivot;
	}

	else if (_Wherenode == *GetLeftOf(*GetParentOf(_Wherenode)))
	{
		*GetLeftOf(*GetParentOf(_Wherenode)) = pivot;
	}

	else
	{
		*GetRightOf(*GetParentOf(_Wherenode)) = pivot;
	}

	*GetLeftOf(pivot) = _Wherenode;
	*GetParentOf(_Wherenode) = pivot;
}

/// <summary>
/// Follows right links to the last real node of the second tree.
/// </summary>
internal static unsafe NativeStd.MapTreeCore._Node* FindLeftmostB (NativeStd.MapTreeCore._Node* _Pnode)
{
	while (*GetNilFlagB(*GetRightOf(_Pnode)) == 0)
	{
		_Pnode = *GetRightOf(_Pnode);
	}

	return _Pnode;
}

/// <summary>
/// Follows left links to the last real node of the second tree.
/// </summary>
internal static unsafe NativeStd.MapTreeCore._Node* FindRightmostB (NativeStd.MapTreeCore._Node* _Pnode)
{
	while (*GetNilFlagB(*GetLeftOf(_Pnode)) == 0)
	{
		_Pnode = *GetLeftOf(_Pnode);
	}

	return _Pnode;
}

/// <summary>
/// Returns the head's right slot at offset 8; ClearList resets it to the head.
/// </summary>
internal static unsafe NativeStd.MapTreeCore._Node** GetRightSlotB (NativeStd.NodeMap* self)
{
	NativeStd.MapTreeCore._Node** slot = null;
	NativeStd.MapTreeCore._Node** head = null;

	head = (NativeStd.MapTreeCore._Node**)((nint)self + 24L);
	slot = GetRightOf(*head);
	return slot;
}

/// <summary>
/// Despite its name, this returns the head's parent slot, which holds the second tree's root.
/// </summary>
internal static unsafe NativeStd.MapTreeCore._Node** GetLeftSlotB (NativeStd.NodeMap* self)
{
	NativeStd.MapTreeCore._Node** slot = null;
	NativeStd.MapTreeCore._Node** head = null;

	head = (NativeStd.MapTreeCore._Node**)((nint)self + 24L);
	slot = GetParentOf(*head);
	return slot;
}

/// <summary>
/// Right rotation for the second tree: the left child is lifted above _Wherenode and takes its
/// place under the parent or at the root.
/// </summary>
internal static unsafe void RotateRightB (NativeStd.NodeMap* self, NativeStd.MapTreeCore._Node* _Wherenode)
{
	NativeStd.MapTreeCore._Node* pivot = null;

	pivot = *GetLeftOf(_Wherenode);
	*GetLeftOf(_Wherenode) = *GetRightOf(pivot);
	if (*GetNilFlagB(*GetRightOf(pivot)) == 0)
	{
		*GetParentOf(*GetRightOf(pivot)) = _Wherenode;
	}

	*GetParentOf(pivot) = *GetParentOf(_Wherenode);
	if (_Wherenode == *GetLeftSlotB(self))
	{
		*GetLeftSlotB(self) = pivot;
	}

	else if (_Wherenode == *GetRightOf(*GetParentOf(_Wherenode)))
	{
		*GetRightOf(*GetParentOf(_Wherenode)) = pivot;
	}

	else
	{
		*GetLeftOf(*GetParentOf(_Wherenode)) = pivot;
	}

	*GetRightOf(pivot) = _Wherenode;
	*GetParentOf(_Wherenode) = pivot;
}

/// <summary>
/// Tears down the node's contents through DestroyNode without freeing the node's memory.
/// </summary>
internal static unsafe void FreeNodeBB (NativeStd.MapNodeAllocator* self, NativeStd.MapTreeCore._Node* _Ptr)
{
	DestroyNode(_Ptr);
}

/// <summary>
/// Same setup as InitConstIterator, applied to the second tree's iterator.
/// </summary>
internal static unsafe NativeStd.NodeMap.const_iterator* InitConstIteratorB (NativeStd.NodeMap.const_iterator* self, NativeStd.MapTreeCore._Node* _Pnode, NativeStd.NodeMap* _Plist)
{
	ResetBaseIter(&*(NativeStd.MapConstIteratorBase*)self);
	*(int*)((nint)self + 4L) = (int)_Pnode;
	if ((_Plist == null))
	{
		_invalid_parameter_noinfo();
	}

	AdoptContainer((NativeStd._Iterator_base_aux*)self, (NativeStd._Container_base_aux*)_Plist);
	return self;
}

/// <summary>
/// Moves through DecrementIteratorB to the left-most node of the right subtree, or up to the
/// ancestor reached from its left side.
/// </summary>
internal static unsafe NativeStd.NodeMap.const_iterator* AdvanceConstIteratorB (NativeStd.NodeMap.const_iterator* self)
{
	DecrementIteratorB(self);
	return self;
}

/// <summary>
/// Returns the node stored at offset 4 of the iterator.
/// </summary>
internal static unsafe NativeStd.MapTreeCore._Node* GetNodeFromIterator (NativeStd.NodeMap.const_iterator* self)
{
	NativeStd.MapTreeCore._Node* node = null;

	node = *(NativeStd.MapTreeCore._Node**)((nint)self + 4L);
	return node;
}

internal static unsafe NativeStd.MapConstIteratorBase* ResetBaseIter (NativeStd.MapConstIteratorBase* self)
{
	ResetBaseIterSub((NativeStd.MapIteratorBaseAux*)self);
	return self;
}

internal static unsafe NativeStd.MapIteratorBaseAux* ResetBaseIterSub (NativeStd.MapIteratorBaseAux* self)
{
	InitIteratorBaseAux((NativeStd._Iterator_base_aux*)self);
	return self;
}

/// <summary>
/// Step for the second tree that follows the same rules as DecrementConstIterator, including
/// reporting a step taken from the head.
/// </summary>
internal static unsafe void DecrementIteratorB (NativeStd.NodeMap.const_iterator* self)
{
	NativeStd.MapTreeCore._Node** current = null;
	NativeStd.MapTreeCore._Node* parent = null;

	current = (NativeStd.MapTreeCore._Node**)((nint)self + 4L);
	if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
	{
		_invalid_parameter_noinfo();
	}

	if (*GetNilFlagB(*current) != 0)
	{
		_invalid_parameter_noinfo();
	}

	else if (*GetNilFlagB(*GetRightOf(*current)) == 0)
	{
		*current = FindRightmostB(*GetRightOf(*current));
	}

	else
	{
		while (true)
		{
			parent = *GetParentOf(*current);
			if (*GetNilFlagB(parent) != 0 || *current != *GetRightOf(parent))
			{
				break;
			}

			*current = parent;
		}

		*current = parent;
	}
}

/// <summary>
/// Forwards to AssignFrom, which copies nothing, so self is returned unchanged.
/// </summary>
internal static unsafe boost.AssignWrapper* AssignRef (boost.AssignWrapper* self, NativeStd.MoveAssignOperator* source)
{
	AssignFrom(&*(NativeStd.MoveAssignOperator*)self, source);
	return self;
}
}
