/*
 * Gives typed access to fields of native sync, cloud-storage, display and marquee structures by
 * reading them at fixed byte offsets. It also holds a red-black tree of progress requests, stored
 * on a device at offset 8, with its iterators, lower-bound search, rotations, copy and teardown.
 * Managed event sinks for devices and managers are kept in native slots as 32-bit GCHandle values,
 * and the notify helpers resolve them before forwarding a call. Every tree operation reads the
 * head node stored at tree offset 24, so InitializeTree must run before any of them. A growable
 * buffer with 28-byte elements is covered by the size, begin, end and reserve helpers at the end.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using bc;
using gcs;
using gdi;
using gdx;
using geo;
using Globals;
using msclr;
using map;
using NativeStd;

internal partial class Module1
{


	/// <summary>
	/// Reads the 32-bit word at byte offset 196 of the request and reinterprets it as unsigned, so
	/// a stored -1 comes back as 4294967295.
	/// </summary>
	internal unsafe static uint GetSyncRequestFlags(FileShareSyncRequest_t* request)
	{
		return (uint)(*(int*)((byte*)request + 196));
	}

	internal unsafe static FileShareSyncRequest_t.ErrorCode_t GetSyncRequestErrorCode(FileShareSyncRequest_t* request)
	{
		return (FileShareSyncRequest_t.ErrorCode_t)(*(int*)((byte*)request + 200));
	}

	/// <summary>
	/// Returns the address of the string embedded at offset 204, so writes through the result
	/// change the request itself.
	/// </summary>
	internal unsafe static NativeString* GetSyncRequestPayload(FileShareSyncRequest_t* request)
	{
		return (NativeString*)((byte*)request + 204);
	}

	internal unsafe static FileListing_t* GetListingPointer(FileListingHolder* holder)
	{
		return *(FileListing_t**)((byte*)holder + 4);
	}

	internal unsafe static WideCharIterator* ResetContainer(WideCharIterator* iterator)
	{
		ResetCheckedIterator((CheckedIterator*)iterator);
		WideCharIterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Scans the half-open range from _First up to but not including _Last. It returns the first
	/// match, or _Last when nothing matches, so an empty range returns _First at once.
	/// </summary>
	internal unsafe static char* FindWideChar(char* _First, char* _Last, sbyte* _Val)
	{
		while (_First != _Last)
		{
			if (*(ushort*)_First == *_Val)
			{
				return _First;
			}
			_First++;
		}
		return _First;
	}

	internal unsafe static void AssignBaseFromSource(WideCharIterator* _Dest, char** _Src)
	{
		SetBasePointer(_Dest, *_Src);
	}

	internal unsafe static void SetBasePointer(WideCharIterator* iterator, char* _Base)
	{
		*(char**)((byte*)iterator + 4) = _Base;
	}

	internal unsafe static char* GetBasePointer(WideCharIterator* iterator)
	{
		return GetCheckedIteratorPointer((CheckedIterator*)iterator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsBaseIterator(CheckedIterator* iterator, CheckedIterator* _Right)
	{
		// The owner and binding checks are skipped when the first word holds the value -4.
		// Otherwise an unbound iterator, or one whose owner differs from _Right's, is reported as
		// an invalid parameter before the comparison.
		if (*(int*)iterator != -4 && (!IsIteratorBound((_Iterator_base_secure*)iterator) || !CompareIteratorOwner((_Iterator_base_secure*)iterator, (_Iterator_base_secure*)_Right)))
		{
			_invalid_parameter_noinfo();
		}
		// Two iterators are equal when the pointers stored at offset 4 match.
		return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareIteratorOwner(_Iterator_base_secure* iterator, _Iterator_base_secure* _Other)
	{
		return *(int*)iterator == *(int*)_Other;
	}

	internal unsafe static Vector2* AssignTime(Vector2* vector, Time_t* aValue)
	{
		AssignTimeBase((NativeSlotBase*)vector, aValue);
		return vector;
	}

	internal unsafe static void DestroyMapBase(RequestMap* requestMap)
	{
		DestroyTree((RequestTree*)requestMap);
	}

	/// <summary>
	/// The device keeps its event sink as a GCHandle slot at offset 4. Each call resolves the
	/// managed object again instead of caching it.
	/// </summary>
	internal unsafe static FileShareSyncEvents_t GetDeviceEvents(CloudStorageDeviceImpl_t* device)
	{
		return GetEventsHandle((SyncEventsRoot*)((byte*)device + 4));
	}

	internal unsafe static void NotifyRequestCompleted(CloudStorageDeviceImpl_t* device, ProgressRequest* aRequest, [MarshalAs(UnmanagedType.U1)] bool aSuccess)
	{
		GetDeviceEvents(device).OnRequestCompleted(aRequest, aSuccess);
	}

	internal unsafe static void NotifyProgressUpdated(CloudStorageDeviceImpl_t* device, ProgressRequest* aRequest)
	{
		GetDeviceEvents(device).OnProgressUpdated(aRequest);
	}

	/// <summary>
	/// Requests go into the tree at device offset 8, ordered by IsKeyLess.
	/// </summary>
	internal unsafe static void DispatchRequest(CloudStorageDeviceImpl_t* device, ProgressRequest* aRequest)
	{
		InsertRequest((RequestTree*)((byte*)device + 8), aRequest);
	}

	[SpecialName]
	internal unsafe static RequestMap* AssignMap(RequestMap* target, RequestMap* source)
	{
		CopyTree((RequestTree*)target, (RequestTree*)source);
		return target;
	}

	internal unsafe static SyncEventsRoot* SetEventsHandle(SyncEventsRoot* root, FileShareSyncEvents_t _ptr)
	{
		StoreEventsHandle((SyncEventsHandle*)root, _ptr);
		return root;
	}

	internal unsafe static FileShareSyncEvents_t GetEventsHandle(SyncEventsRoot* root)
	{
		return LoadEventsHandle((SyncEventsHandle*)root);
	}

	internal unsafe static RequestTree.iterator* BeginIterator(RequestTree* tree, RequestTree.iterator* result)
	{
		// The head node's left slot caches the leftmost node, so begin costs no walk down the
		// tree. In an empty tree it points to the head, and begin equals end.
		InitIterator(result, *GetHeadLeftSlot(tree), tree);
		return result;
	}

	internal unsafe static RequestTree.iterator* EndIterator(RequestTree* tree, RequestTree.iterator* result)
	{
		// End is the head node itself, which is flagged nil and holds no value.
		InitIterator(result, *(RequestTreeNodes._Node**)((byte*)tree + 24), tree);
		return result;
	}

	internal unsafe static void ClearTree(RequestTree* tree)
	{
		// The nodes must be freed before the root slot is overwritten, or the subtree would be
		// unreachable. The lines that follow restore the empty-tree layout that InitializeTree
		// builds.
		EraseSubtree(tree, *GetHeadRootSlot(tree));
		*GetHeadRootSlot(tree) = *(RequestTreeNodes._Node**)((byte*)tree + 24);
		*(int*)((byte*)tree + 28) = 0;
		*GetHeadLeftSlot(tree) = *(RequestTreeNodes._Node**)((byte*)tree + 24);
		*GetHeadRightSlot(tree) = *(RequestTreeNodes._Node**)((byte*)tree + 24);
	}

	internal unsafe static ProgressRequest* DereferenceIterator2(RequestTree.iterator* iterator)
	{
		return DereferenceConstIterator3((RequestTree.const_iterator*)iterator);
	}

	internal unsafe static RequestTree.iterator* IncrementIterator2(RequestTree.iterator* iterator)
	{
		IncrementConstIterator6((RequestTree.const_iterator*)iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsConstIterator(RequestTree.const_iterator* iterator, RequestTree.const_iterator* _Right)
	{
		return !EqualsConstIterator2(iterator, _Right);
	}

	internal unsafe static void ReleaseStorage(RequestSet* storage)
	{
		ReleaseStorageLayer((RequestTreeStorage*)storage);
	}

	internal unsafe static void ReleaseStorageLayer(RequestTreeStorage* storage)
	{
		ReleaseStorageCore((RequestTreeNodes*)storage);
	}

	internal unsafe static void ReleaseStorageCore(RequestTreeNodes* storage)
	{
		ReleaseStorageBase((RequestTreeValues*)storage);
	}

	internal unsafe static void ReleaseStorageBase(RequestTreeValues* storage)
	{
		ReleaseStorageRoot((RequestTreeBase*)storage);
	}

	/// <summary>
	/// A null owned pointer at offset 4 is skipped. Any other value is passed to DeleteOwnedObject.
	/// </summary>
	internal unsafe static void FreeOwnedBuffer(ProgressRequest* request)
	{
		if (*(int*)((byte*)request + 4) == 0)
		{
			return;
		}
		DeleteOwnedObject(*(void**)((byte*)request + 4));
	}

	internal unsafe static RequestAllocator* AllocatorOf(RequestAllocator* allocator)
	{
		return allocator;
	}

	[SpecialName]
	internal unsafe static RequestAllocator* AssignAllocator(RequestAllocator* target, RequestAllocator* source)
	{
		return target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasEventsHandle(SyncEventsRoot* root)
	{
		return LoadEventsHandle((SyncEventsHandle*)root) != null;
	}

	internal unsafe static SyncEventsHandle* StoreEventsHandle(SyncEventsHandle* handle, FileShareSyncEvents_t t)
	{
		*(int*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeEventsHandle(SyncEventsHandle* handle)
	{
		// After freeing, the slot is zeroed so it no longer holds the released handle value.
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		gchandle.Free();
		*(int*)handle = 0;
	}

	internal unsafe static FileShareSyncEvents_t LoadEventsHandle(SyncEventsHandle* handle)
	{
		return (FileShareSyncEvents_t)((GCHandle)new IntPtr(*(int*)handle)).Target;
	}

	/// <summary>
	/// Node layout as used here: left child at 0, parent at 4, right child at 8, value at 12, color
	/// byte at 20 and nil flag at 21. Only the head node has the nil flag set.
	/// </summary>
	internal unsafe static sbyte* GetIsNilFlag4(RequestTreeNodes._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 21);
	}

	internal unsafe static ProgressRequest* GetNodeValue4(RequestTreeNodes._Node* _Pnode)
	{
		return PassThroughValue(GetNodeValueSlot2(_Pnode));
	}

	internal unsafe static RequestTreeNodes._Node** GetLeftChildSlot2(RequestTreeNodes._Node* _Pnode)
	{
		return (RequestTreeNodes._Node**)_Pnode;
	}

	internal unsafe static RequestTreeNodes._Node** GetRightChildSlot2(RequestTreeNodes._Node* _Pnode)
	{
		return (RequestTreeNodes._Node**)((byte*)_Pnode + 8);
	}

	internal unsafe static RequestAllocator* CopyAllocatorFrom(RequestTree* tree, RequestAllocator* result)
	{
		AssignAllocator(result, (RequestAllocator*)((byte*)tree + 20));
		return result;
	}

	internal unsafe static RequestComparer* PassThroughComparator(RequestTree* tree, RequestComparer* result)
	{
		return result;
	}

	internal unsafe static RequestTree.iterator* LowerBoundIterator(RequestTree* tree, RequestTree.iterator* result, ProgressRequest* _Keyval)
	{
		InitIterator(result, FindLowerBoundNode(tree, _Keyval), tree);
		return result;
	}

	/// <summary>
	/// Fills result with the pair of bounds that ComputeEqualRange produces for _Keyval.
	/// </summary>
	internal unsafe static RequestIteratorPair* GetEqualRange(RequestTree* tree, RequestIteratorPair* result, ProgressRequest* _Keyval)
	{
		ComputeEqualRange(tree, result, _Keyval);
		return result;
	}

	internal unsafe static void AssignTree(RequestTree* tree, RequestTree* _Right)
	{
		*GetHeadRootSlot(tree) = CopySubtree(tree, *GetHeadRootSlot(_Right), *(RequestTreeNodes._Node**)((byte*)tree + 24));
		*(int*)((byte*)tree + 28) = (int)GetTreeSize(_Right);
		// A non-nil root means the copy holds nodes, so the head caches the leftmost and rightmost
		// nodes for begin and reverse walks. For an empty source both caches point back to the
		// head.
		if (*GetIsNilFlag4(*GetHeadRootSlot(tree)) == 0)
		{
			*GetHeadLeftSlot(tree) = GetMinNode(*GetHeadRootSlot(tree));
			*GetHeadRightSlot(tree) = GetMaxNode(*GetHeadRootSlot(tree));
			return;
		}
		*GetHeadLeftSlot(tree) = *(RequestTreeNodes._Node**)((byte*)tree + 24);
		*GetHeadRightSlot(tree) = *(RequestTreeNodes._Node**)((byte*)tree + 24);
	}

	/// <summary>
	/// Recurses into each right subtree and loops down the left spine. The left child is read
	/// before the node is released, because its memory is gone afterwards.
	/// </summary>
	internal unsafe static void EraseSubtree(RequestTree* tree, RequestTreeNodes._Node* _Rootnode)
	{
		RequestTreeNodes._Node* node = _Rootnode;
		while (*GetIsNilFlag4(node) == 0)
		{
			EraseSubtree(tree, *GetRightChildSlot2(node));
			node = *GetLeftChildSlot2(node);
			// ReleaseNodeMemory only destroys the stored value, since it passes flags 0.
			// DeallocateNode then frees the node, so both calls are needed and in this order.
			ReleaseNodeMemory((NodeAllocator*)((byte*)tree + 12), _Rootnode);
			DeallocateNode((NodeAllocator*)((byte*)tree + 12), _Rootnode, 1U);
			_Rootnode = node;
		}
	}

	internal unsafe static void InitializeTree(RequestTree* tree)
	{
		*(RequestTreeNodes._Node**)((byte*)tree + 24) = BuildHeadNode(tree);
		*GetIsNilFlag4(*(RequestTreeNodes._Node**)((byte*)tree + 24)) = 1;
		*GetHeadRootSlot(tree) = *(RequestTreeNodes._Node**)((byte*)tree + 24);
		*GetHeadLeftSlot(tree) = *(RequestTreeNodes._Node**)((byte*)tree + 24);
		*GetHeadRightSlot(tree) = *(RequestTreeNodes._Node**)((byte*)tree + 24);
		*(int*)((byte*)tree + 28) = 0;
	}

	internal unsafe static RequestTreeNodes._Node** GetHeadLeftSlot(RequestTree* tree)
	{
		return GetLeftChildSlot2(*(RequestTreeNodes._Node**)((byte*)tree + 24));
	}

	internal unsafe static RequestTreeNodes._Node** GetHeadRightSlot(RequestTree* tree)
	{
		return GetRightChildSlot2(*(RequestTreeNodes._Node**)((byte*)tree + 24));
	}

	internal unsafe static RequestTreeNodes._Node** GetHeadRootSlot(RequestTree* tree)
	{
		return GetParentSlot2(*(RequestTreeNodes._Node**)((byte*)tree + 24));
	}

	internal unsafe static ProgressRequest* PassThroughValue(ProgressRequest* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareKeys(RequestComparer* comparer, ProgressRequest* _Left, ProgressRequest* _Right)
	{
		return LessThanKeyValue(_Left, _Right);
	}

	internal unsafe static RequestTree.iterator* InitIterator(RequestTree.iterator* iterator, RequestTreeNodes._Node* _Pnode, RequestTree* _Plist)
	{
		InitConstIterator((RequestTree.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal unsafe static RequestTree.iterator* DecrementIterator(RequestTree.iterator* iterator)
	{
		DecrementConstIterator3((RequestTree.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static ProgressRequest* DereferenceConstIterator3(RequestTree.const_iterator* iterator)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 24))
		{
			_invalid_parameter_noinfo();
		}
		return GetNodeValueSlot2(*(RequestTreeNodes._Node**)((byte*)iterator + 4));
	}

	internal unsafe static RequestTree.const_iterator* IncrementConstIterator6(RequestTree.const_iterator* iterator)
	{
		AdvanceConstIterator7(iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsConstIterator2(RequestTree.const_iterator* iterator, RequestTree.const_iterator* _Right)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((_Iterator_base_aux*)iterator, (_Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
	}

	internal unsafe static RequestTreeNodes._Node* GetIteratorNode14(RequestTree.const_iterator* iterator)
	{
		return *(RequestTreeNodes._Node**)((byte*)iterator + 4);
	}

	internal unsafe static sbyte* GetNodeColorFlag8(RequestTreeNodes._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 20);
	}

	internal unsafe static RequestTreeNodes._Node** GetParentSlot2(RequestTreeNodes._Node* _Pnode)
	{
		return (RequestTreeNodes._Node**)((byte*)_Pnode + 4);
	}

	internal unsafe static ProgressRequest* GetNodeValueSlot2(RequestTreeNodes._Node* _Pnode)
	{
		return (ProgressRequest*)((byte*)_Pnode + 12);
	}

	internal unsafe static uint GetTreeSize(RequestTree* tree)
	{
		return (uint)(*(int*)((byte*)tree + 28));
	}

	internal unsafe static uint GetMaxSize(RequestTree* tree)
	{
		return GetAllocatorMaxSize((RequestAllocator*)((byte*)tree + 20));
	}

	/// <summary>
	/// Classic lower bound: it keeps the last node whose key is not less than _Keyval and goes
	/// left, otherwise it goes right. With keys 3, 7 and 9, a search for 7 returns the node for 7
	/// and a search for 8 returns 9. A search for 10 returns the head, which is the end position.
	/// </summary>
	internal unsafe static RequestTreeNodes._Node* FindLowerBoundNode(RequestTree* tree, ProgressRequest* _Keyval)
	{
		RequestTreeNodes._Node* node = *GetHeadRootSlot(tree);
		RequestTreeNodes._Node* result = *(RequestTreeNodes._Node**)((byte*)tree + 24);
		while (*GetIsNilFlag4(node) == 0)
		{
			if (CompareKeys((RequestComparer*)((byte*)tree + 8), GetNodeValue4(node), _Keyval))
			{
				node = *GetRightChildSlot2(node);
			}
			else
			{
				result = node;
				node = *GetLeftChildSlot2(node);
			}
		}
		return result;
	}

	/// <summary>
	/// Left rotation about _Wherenode: its right child becomes the subtree root and _Wherenode
	/// becomes that child's left child. The pivot's former left subtree moves under _Wherenode's
	/// right slot.
	/// </summary>
	internal unsafe static void EraseNode(RequestTree* tree, RequestTreeNodes._Node* _Wherenode)
	{
		RequestTreeNodes._Node* pivot = *GetRightChildSlot2(_Wherenode);
		*GetRightChildSlot2(_Wherenode) = *GetLeftChildSlot2(pivot);
		if (*GetIsNilFlag4(*GetLeftChildSlot2(pivot)) == 0)
		{
			*GetParentSlot2(*GetLeftChildSlot2(pivot)) = _Wherenode;
		}
		*GetParentSlot2(pivot) = *GetParentSlot2(_Wherenode);
		// The parent slot that held _Wherenode is pointed at the pivot. When _Wherenode is the
		// root, that slot is the head's root slot.
		if (_Wherenode == *GetHeadRootSlot(tree))
		{
			*GetHeadRootSlot(tree) = pivot;
		}
		else if (_Wherenode == *GetLeftChildSlot2(*GetParentSlot2(_Wherenode)))
		{
			*GetLeftChildSlot2(*GetParentSlot2(_Wherenode)) = pivot;
		}
		else
		{
			*GetRightChildSlot2(*GetParentSlot2(_Wherenode)) = pivot;
		}
		*GetLeftChildSlot2(pivot) = _Wherenode;
		*GetParentSlot2(_Wherenode) = pivot;
	}

	/// <summary>
	/// Follows right children until the next one is nil. The caller must pass a real node and not
	/// the head.
	/// </summary>
	internal unsafe static RequestTreeNodes._Node* GetMaxNode(RequestTreeNodes._Node* _Pnode)
	{
		while (*GetIsNilFlag4(*GetRightChildSlot2(_Pnode)) == 0)
		{
			_Pnode = *GetRightChildSlot2(_Pnode);
		}
		return _Pnode;
	}

	internal unsafe static RequestTreeNodes._Node* GetMinNode(RequestTreeNodes._Node* _Pnode)
	{
		while (*GetIsNilFlag4(*GetLeftChildSlot2(_Pnode)) == 0)
		{
			_Pnode = *GetLeftChildSlot2(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Right rotation, the mirror of EraseNode: the left child rises and _Wherenode becomes its
	/// right child.
	/// </summary>
	internal unsafe static void EraseNodeMirrored(RequestTree* tree, RequestTreeNodes._Node* _Wherenode)
	{
		RequestTreeNodes._Node* pivot = *GetLeftChildSlot2(_Wherenode);
		*GetLeftChildSlot2(_Wherenode) = *GetRightChildSlot2(pivot);
		if (*GetIsNilFlag4(*GetRightChildSlot2(pivot)) == 0)
		{
			*GetParentSlot2(*GetRightChildSlot2(pivot)) = _Wherenode;
		}
		*GetParentSlot2(pivot) = *GetParentSlot2(_Wherenode);
		if (_Wherenode == *GetHeadRootSlot(tree))
		{
			*GetHeadRootSlot(tree) = pivot;
		}
		else if (_Wherenode == *GetRightChildSlot2(*GetParentSlot2(_Wherenode)))
		{
			*GetRightChildSlot2(*GetParentSlot2(_Wherenode)) = pivot;
		}
		else
		{
			*GetLeftChildSlot2(*GetParentSlot2(_Wherenode)) = pivot;
		}
		*GetRightChildSlot2(pivot) = _Wherenode;
		*GetParentSlot2(_Wherenode) = pivot;
	}

	internal unsafe static void DeallocateNode(NodeAllocator* allocator, RequestTreeNodes._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static void ReleaseNodeMemory(NodeAllocator* allocator, RequestTreeNodes._Node* _Ptr)
	{
		DestroyNode4(_Ptr);
	}

	internal unsafe static void ReleaseNodeSlot(NodePointerAllocator* allocator, RequestTreeNodes._Node** _Ptr)
	{
		ReleaseSlotNoOp(_Ptr);
	}

	/// <summary>
	/// The node is stored before the container check, so an iterator built with a null container
	/// still holds the node.
	/// </summary>
	internal unsafe static RequestTree.const_iterator* InitConstIterator(RequestTree.const_iterator* iterator, RequestTreeNodes._Node* _Pnode, RequestTree* _Plist)
	{
		InitIteratorBase((TreeConstIteratorBase*)iterator);
		*(RequestTreeNodes._Node**)((byte*)iterator + 4) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((_Iterator_base_aux*)iterator, (_Container_base_aux*)_Plist);
		return iterator;
	}

	internal unsafe static RequestTree.const_iterator* DecrementConstIterator3(RequestTree.const_iterator* iterator)
	{
		DecrementNodeIterator(iterator);
		return iterator;
	}

	/// <summary>
	/// In-order successor. With a right subtree it moves to that subtree's minimum. Otherwise it
	/// climbs while the current node is a right child, and the parent it stops at is the next node.
	/// From the maximum, that climb ends at the head, which is end. Advancing from end itself is
	/// reported as invalid.
	/// </summary>
	internal unsafe static void AdvanceConstIterator7(RequestTree.const_iterator* iterator)
	{
		RequestTreeNodes._Node** current = (RequestTreeNodes._Node**)((byte*)iterator + 4);
		if (!IteratorHasContainer((_Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*GetIsNilFlag4(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*GetIsNilFlag4(*GetRightChildSlot2(*current)) == 0)
		{
			*current = GetMinNode(*GetRightChildSlot2(*current));
		}
		else
		{
			RequestTreeNodes._Node* parent;
			while (true)
			{
				parent = *GetParentSlot2(*current);
				if (*GetIsNilFlag4(parent) != 0 || *current != *GetRightChildSlot2(parent))
				{
					break;
				}
				*current = parent;
			}
			*current = parent;
		}
	}

	internal unsafe static TreeConstIteratorBase* InitIteratorBase(TreeConstIteratorBase* iterator)
	{
		InitIteratorAux((TreeIteratorBaseAux*)iterator);
		return iterator;
	}

	internal unsafe static TreeIteratorBaseAux* InitIteratorAux(TreeIteratorBaseAux* iterator)
	{
		ClearIteratorProxy((_Iterator_base_aux*)iterator);
		return iterator;
	}

	internal unsafe static uint GetAllocatorMaxSize(RequestAllocator* allocator)
	{
		// Returns this fixed element bound, since the constant is greater than zero.
		uint val = 536870911U;
		uint result;
		if (0U < val)
		{
			result = val;
		}
		else
		{
			result = 1U;
		}
		return result;
	}

	internal unsafe static void AssignPointerSlot(NodePointerAllocator* allocator, RequestTreeNodes._Node** _Ptr, RequestTreeNodes._Node** _Val)
	{
		AllocateSlot2(_Ptr, _Val);
	}

	/// <summary>
	/// In-order predecessor. From end it jumps to the cached rightmost node through the head's
	/// right slot, and in an empty tree that slot is the head again, which is reported as invalid.
	/// Otherwise it takes the maximum of the left subtree, or climbs while the current node is a
	/// left child.
	/// </summary>
	internal unsafe static void DecrementNodeIterator(RequestTree.const_iterator* iterator)
	{
		RequestTreeNodes._Node** current = (RequestTreeNodes._Node**)((byte*)iterator + 4);
		if (!IteratorHasContainer((_Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*GetIsNilFlag4(*current) != 0)
		{
			*current = *GetRightChildSlot2(*current);
			if (*GetIsNilFlag4(*current) != 0)
			{
				_invalid_parameter_noinfo();
			}
		}
		else if (*GetIsNilFlag4(*GetLeftChildSlot2(*current)) == 0)
		{
			*current = GetMaxNode(*GetLeftChildSlot2(*current));
		}
		else
		{
			RequestTreeNodes._Node* parent;
			while (true)
			{
				parent = *GetParentSlot2(*current);
				if (*GetIsNilFlag4(parent) != 0 || *current != *GetLeftChildSlot2(parent))
				{
					break;
				}
				*current = parent;
			}
			// Reaching nil here means the walk climbed off the leftmost node, so stepping back
			// from begin is rejected.
			if (*GetIsNilFlag4(*current) != 0)
			{
				_invalid_parameter_noinfo();
			}
			else
			{
				*current = parent;
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessThanKeyValue(ProgressRequest* left, ProgressRequest* right)
	{
		return IsKeyLess(left, right);
	}

	internal unsafe static NodePointerAllocator* AllocatorRefOf(NodePointerAllocator* allocator, RequestAllocator* source)
	{
		return allocator;
	}

	internal unsafe static void DestroyNode4(RequestTreeNodes._Node* _Ptr)
	{
		DestroyNodeAndFree3(_Ptr, 0U);
	}

	internal unsafe static void ReleaseSlotNoOp(RequestTreeNodes._Node** _Ptr)
	{
	}

	internal unsafe static NodeAllocator* AllocatorRefOfNodes(NodeAllocator* allocator, RequestAllocator* source)
	{
		return allocator;
	}

	internal unsafe static void AllocateSlot2(RequestTreeNodes._Node** _Ptr, RequestTreeNodes._Node** _Val)
	{
		void* ptr = (void*)_Ptr;
		// Placement-allocates a 4-byte slot at _Ptr and copies the node pointer in only when a
		// slot came back.
		RequestTreeNodes._Node** slot = (RequestTreeNodes._Node**)PlacementAllocate(4U, ptr);
		if (slot != null)
		{
			*slot = *_Val;
		}
	}

	internal unsafe static AllocatorHolder* PassThroughHwAllocator(AllocatorHolder* holder, RequestAllocator* source)
	{
		return holder;
	}

	internal unsafe static void* DestroyNodeAndFree3(RequestTreeNodes._Node* node, uint flags)
	{
		DestroyNodeValue5(node);
		// Bit 1 of flags decides whether the node memory is deleted. The stored value is destroyed
		// in every case.
		if ((flags & 1U) != 0U)
		{
			delete(node);
		}
		return node;
	}

	internal unsafe static void DestroyNodeValue5(RequestTreeNodes._Node* node)
	{
		FreeOwnedBuffer((ProgressRequest*)((byte*)node + 12));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsKeyLess(ProgressRequest* request, ProgressRequest* rhs)
	{
		return (uint)(*(int*)((byte*)request + 4)) < (uint)(*(int*)((byte*)rhs + 4));
	}

	internal unsafe static bidirectional_iterator_tag* GetIteratorCategory(bidirectional_iterator_tag* tag, RequestTree.iterator* iterator)
	{
		return tag;
	}

	internal static CloudStorageManager_t GetCloudStorageManagerInstance()
	{
		return CloudStorageManager_t.Instance;
	}

	internal unsafe static DorlerenCloudConflictsProxy_t* GetConflictsProxy(NativeSource* source)
	{
		return *(DorlerenCloudConflictsProxy_t**)((byte*)source + 4);
	}

	internal unsafe static DorlerenCloudProxy_t* GetCloudProxy(CloudProxyHolder* holder)
	{
		return *(DorlerenCloudProxy_t**)((byte*)holder + 4);
	}

	/// <summary>
	/// The proxy pointer lives at holder offset 4. A zero pointer is left alone, and any other
	/// value is deleted through DeleteOwnedObject.
	/// </summary>
	internal unsafe static void ReleaseCloudProxy(CloudProxyHolder* holder)
	{
		if (*(int*)((byte*)holder + 4) == 0)
		{
			return;
		}
		DeleteOwnedObject(*(void**)((byte*)holder + 4));
	}

	internal unsafe static void ReleaseConflictsProxy(NativeSource* source)
	{
		if (*(int*)((byte*)source + 4) == 0)
		{
			return;
		}
		DeleteOwnedObject(*(void**)((byte*)source + 4));
	}

	/// <summary>
	/// The client argument is not used. Only the holder's proxy is released.
	/// </summary>
	internal unsafe static void DetachCloudProxy(CloudStorageManagerClient_t* client, CloudProxyHolder* holder)
	{
		ReleaseCloudProxy(holder);
	}

	internal unsafe static void NotifyNoRemoteDevicesFound(CloudStorageManagerClient_t* client)
	{
		// The manager's sink is a GCHandle slot at client offset 4, resolved the same way as the
		// device sink.
		ResolveManagerEvents((ManagerEventsRoot*)((byte*)client + 4)).OnNoRemoteCloudStorageDevicesFound();
	}

	internal unsafe static CloudStorageManagerEvents_t GetManagerEvents(CloudStorageManagerClient_t* client)
	{
		return LoadManagerEvents((ManagerEventsRoot*)((byte*)client + 4));
	}

	internal unsafe static ManagerEventsRoot* StoreManagerEvents(ManagerEventsRoot* root, CloudStorageManagerEvents_t _ptr)
	{
		AllocateManagerEventsHandle((ManagerEventsHandle*)root, _ptr);
		return root;
	}

	internal unsafe static CloudStorageManagerEvents_t LoadManagerEvents(ManagerEventsRoot* root)
	{
		return ReadManagerEventsHandle((ManagerEventsHandle*)root);
	}

	internal unsafe static CloudStorageManagerEvents_t ResolveManagerEvents(ManagerEventsRoot* root)
	{
		return ReadManagerEventsHandle((ManagerEventsHandle*)root);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasManagerEvents(ManagerEventsRoot* root)
	{
		return ReadManagerEventsHandle((ManagerEventsHandle*)root) != null;
	}

	internal unsafe static ManagerEventsHandle* AllocateManagerEventsHandle(ManagerEventsHandle* handle, CloudStorageManagerEvents_t t)
	{
		*(int*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeManagerEventsHandle(ManagerEventsHandle* handle)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		gchandle.Free();
		*(int*)handle = 0;
	}

	internal unsafe static CloudStorageManagerEvents_t ReadManagerEventsHandle(ManagerEventsHandle* handle)
	{
		return (CloudStorageManagerEvents_t)((GCHandle)new IntPtr(*(int*)handle)).Target;
	}

	internal unsafe static DisplayList_t* GetDisplayList(Display_t* display)
	{
		return (DisplayList_t*)((byte*)display + 184);
	}

	internal unsafe static Rect_t* GetMarqueeRect(MarqueeImpl_t* marquee)
	{
		return (Rect_t*)((byte*)marquee + 24);
	}

	internal unsafe static Position_t* GetMarqueeAnchor(PersistentMarqueeImpl_t* marquee)
	{
		return (Position_t*)((byte*)marquee + 16);
	}

	internal unsafe static Position_t* GetMarqueeCursor(PersistentMarqueeImpl_t* marquee)
	{
		return (Position_t*)((byte*)marquee + 24);
	}

	/// <summary>
	/// The four leg flags are single bytes at offsets 44 to 47, in west, north, east, south order.
	/// The refresh afterwards redraws the marquee with the new flags.
	/// </summary>
	internal unsafe static void SetHighlightLegs(PersistentMarqueeImpl_t* marquee, [MarshalAs(UnmanagedType.U1)] bool aHighlightWestLeg, [MarshalAs(UnmanagedType.U1)] bool aHighlightNorthLeg, [MarshalAs(UnmanagedType.U1)] bool aHighlightEastLeg, [MarshalAs(UnmanagedType.U1)] bool aHighlightSouthLeg)
	{
		*(bool*)((byte*)marquee + 44) = aHighlightWestLeg;
		*(bool*)((byte*)marquee + 45) = aHighlightNorthLeg;
		*(bool*)((byte*)marquee + 46) = aHighlightEastLeg;
		*(bool*)((byte*)marquee + 47) = aHighlightSouthLeg;
		RefreshPersistentMarquee(marquee);
	}

	internal unsafe static void AddRubberPolylinePoint(RubberPolylineImpl_t* polyline, Position_t* aPosition)
	{
		// The point is appended to the container at offset 64 and the rubber polyline is refreshed
		// right away, so each added point shows at once.
		AppendPolylinePoint((GlobalStateUnit*)((byte*)polyline + 64), aPosition);
		RefreshRubberPolyline(polyline);
	}

	internal unsafe static Polyline_t* GetRubberPolyline(RubberPolylineImpl_t* polyline)
	{
		return (Polyline_t*)((byte*)polyline + 16);
	}

	internal unsafe static void ReleaseDisplayLayers(DisplayLayerHolder* holder)
	{
		ReleaseAllocatorPointer((AllocatorPointer*)holder);
	}

	internal unsafe static DisplayLayerHolder* AddDisplayLayer(DisplayLayerHolder* holder, DisplayLayerIntf_t* aPtr)
	{
		SetAllocatorPointer((AllocatorPointer*)holder, aPtr);
		return holder;
	}

	internal unsafe static void RemoveDisplayLayer(DisplayLayerHolder* holder, DisplayLayerIntf_t* aPtr)
	{
		ClearAllocatorPointer((AllocatorPointer*)holder, aPtr);
	}

	/// <summary>
	/// Clears the elements first and deletes the object only when bit 1 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyVectorAndFree(NativeMapObject* vector, uint flags)
	{
		ClearVector(vector);
		if ((flags & 1U) != 0U)
		{
			delete(vector);
		}
		return vector;
	}

	internal unsafe static void ReleaseVectorBase(PolylineVectorValue* value)
	{
		ReleaseVectorAllocator((PolylineVectorAllocator*)value);
	}

	internal unsafe static IteratorBase* GetVectorBegin(NativeMapObject* vector, IteratorBase* result)
	{
		// Begin is the pointer at offset 12 and end is the pointer at offset 16, and both
		// iterators are bound to this vector as their container.
		SetIteratorPosition(result, *(Polyline_t**)((byte*)vector + 12), (_Container_base_aux*)vector);
		return result;
	}

	internal unsafe static IteratorBase* GetVectorEnd(NativeMapObject* vector, IteratorBase* result)
	{
		SetIteratorPosition(result, *(Polyline_t**)((byte*)vector + 16), (_Container_base_aux*)vector);
		return result;
	}

	internal unsafe static uint GetVectorSize(NativeMapObject* vector)
	{
		// The byte distance from begin to end, divided by the 28-byte element size. For example,
		// begin 1000 and end 1084 give 84 / 28 = 3 elements.
		return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) / 28);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReserveVector(NativeMapObject* vector, uint _Capacity)
	{
		*(int*)((byte*)vector + 12) = 0;
		*(int*)((byte*)vector + 16) = 0;
		*(int*)((byte*)vector + 20) = 0;
		bool result;
		if (_Capacity == 0U)
		{
			result = false;
		}
		else
		{
			// A request larger than GetVectorMaxSize raises the length error and allocates
			// nothing.
			if (GetVectorMaxSize(vector) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(Polyline_t**)((byte*)vector + 12) = AllocatePolylineBuffer((ValueSwapper*)((byte*)vector + 8), _Capacity);
				*(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
				*(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 28;
			}
			result = true;
		}
		return result;
	}
}
