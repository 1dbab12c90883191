/*
 * Low-level helpers that work directly on native memory for the print canvas. They relink nodes in
 * two binary trees with sentinel nodes, one of which holds display-layer pointers. They also
 * manage vectors of doubles, track-point blocks and protocol records through their begin and end
 * pointers, and they configure GDI+ drawing on a canvas bitmap. Every structure is reached through
 * fixed byte offsets, so the helpers share one layout: a tree node keeps its left, parent and
 * right links at 0, 4 and 8, and a vector keeps its allocator at 8 and its first and last element
 * pointers at 12 and 16. GetOrRenderMapBitmap ties the canvas side together: it creates and
 * renders a bitmap once, and later calls reuse the bitmap held at canvas offset 4.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using gdb;
using map;
using geo;
using gdi;
using bc;
using Globals;
using ioa;
using NativeStd;
using Gdiplus;

	internal partial class Module1
	{
		internal static unsafe TrackLinePointBlock_t* AllocateTrackBlock(BlockAllocator3* allocator, uint _Count)
		{
			// The storage for _Count blocks comes straight from AllocateTrackPointBlocks.
			TrackLinePointBlock_t* result = AllocateTrackPointBlocks(_Count, 0);
			return result;
		}
		internal static unsafe sbyte* GetNodeIsNilFlag4(TreeNodeTraits._Node* _Pnode)
		{
			// The byte at offset 25 of a node is the nil marker. A nonzero value marks a sentinel,
			// and the downward walks and rotations below stop at it.
			sbyte* flag = (sbyte*)((byte*)_Pnode + 25);
			return flag;
		}
		internal static unsafe TreeNodeTraits._Node** GetNodeLeftLink5(TreeNodeTraits._Node* _Pnode)
		{
			// The left link is the node's first field, so the node address is also the address of
			// the left-child slot, and writing through it relinks the child.
			TreeNodeTraits._Node** link = (TreeNodeTraits._Node**)_Pnode;
			return link;
		}
		internal static unsafe TreeNodeTraits._Node** GetNodeParentLink3(TreeNodeTraits._Node* _Pnode)
		{
			// The parent link sits at offset 4, between the left link at 0 and the right link at
			// 8.
			TreeNodeTraits._Node** link = (TreeNodeTraits._Node**)((byte*)_Pnode + 4);
			return link;
		}
		internal static unsafe TreeNodeTraits._Node** GetNodeRightLink5(TreeNodeTraits._Node* _Pnode)
		{
			TreeNodeTraits._Node** link = (TreeNodeTraits._Node**)((byte*)_Pnode + 8);
			return link;
		}
		internal static unsafe NativeStd.NodeTree.iterator* SetIteratorToListHead(NativeStd.NodeTree* tree, NativeStd.NodeTree.iterator* iterator)
		{
			// The iterator is pointed at the node that GetDzHeadLink stores for this tree, after
			// the tree has been reinterpreted as the layout that helper reads.
			SetIteratorNode((NativeStd.KeyedMap.const_iterator*)iterator, (NativeStd.TreeNodeBase2._Node*)(*GetDzHeadLink((NativeStd.SortedTree*)tree)), (NativeStd.KeyedMap*)tree);
			NativeStd.NodeTree.iterator* result = iterator;
			return result;
		}
		internal static unsafe TreeNodeTraits._Node* FindLeftmostNode4(TreeNodeTraits._Node* _Pnode)
		{
			// The loop descends while the left child is a real node and stops on the node whose
			// left child is the nil sentinel. For example, with A whose left child is B, and B
			// whose left child is nil, the walk goes from A to B and returns B.
			while (*GetNodeIsNilFlag4(*GetNodeLeftLink5(_Pnode)) == 0)
			{
				_Pnode = *GetNodeLeftLink5(_Pnode);
			}
			TreeNodeTraits._Node* result = _Pnode;
			return result;
		}
		internal static unsafe void DeallocateNode(TreeNodeAllocator* allocator, TreeNodeTraits._Node* _Ptr, uint count)
		{
			// This frees the node memory directly. DeallocateNodeStorage differs: it first clears
			// the value held at node offset 12.
			delete((void*)_Ptr);
		}
		internal static unsafe void DestroyNode(TreeNodeAllocator* allocator, TreeNodeTraits._Node* _Ptr)
		{
			// DeleteNodeStorage clears the node's value but passes flags 0, so this call leaves
			// the node memory allocated.
			DeleteNodeStorage(_Ptr);
		}
		internal static unsafe void DestroyNodePointer(TreeNodeSlotAllocator* allocator, TreeNodeTraits._Node** _Ptr)
		{
			// DestroyNodeHandle has an empty body, so neither the slot nor the node it points to
			// is touched.
			DestroyNodeHandle(_Ptr);
		}
		[SpecialName]
		internal static unsafe NativeStruct* AssignFrom(NativeStruct* target, NativeStruct* source)
		{
			// The target is returned as it was; no bytes are read from source.
			return target;
		}
		internal static unsafe void DestroyProtocolRange(ProtocolVector* vector, Protocol_t* _First, Protocol_t* _Last)
		{
			// The vector's allocator lives at offset 8. The nonscalar tag selects the overload
			// that visits each element in turn.
			DestroyProtocolElements(_First, _Last, (ProtocolAllocator*)((byte*)vector + 8), default(_Nonscalar_ptr_iterator_tag));
		}
		internal static unsafe void DeallocateProtocol(ProtocolAllocator* allocator, Protocol_t* _Ptr, uint count)
		{
			delete((void*)_Ptr);
		}
		internal static unsafe uint GetMaxElementCount(DoubleVector* vector)
		{
			// The ceiling comes from the allocator at vector offset 8, which GetMaxDoubleCount
			// answers with a fixed constant.
			uint result = GetMaxDoubleCount((DoubleAllocator*)((byte*)vector + 8));
			return result;
		}
		internal static unsafe void DestroyDoubleRange(DoubleVector* vector, double* _First, double* _Last)
		{
			// The scalar tag selects DestroyDoubleElements, whose body is empty, so no per-element
			// work is done for doubles.
			DestroyDoubleElements(_First, _Last, (DoubleAllocator*)((byte*)vector + 8), default(_Scalar_ptr_iterator_tag));
		}
		internal static unsafe void DeallocateDouble(DoubleAllocator* allocator, double* _Ptr, uint count)
		{
			delete((void*)_Ptr);
		}
		internal static unsafe double* AllocateDoubles(DoubleAllocator* allocator, uint _Count)
		{
			double* result = AllocateDoubleArray(_Count, 0);
			return result;
		}
		internal static unsafe int ComputeIteratorDistance(StandardUnitCore* iterator, StandardUnitCore* _Right)
		{
			// Both iterators must be attached to a container, and to the same one, before their
			// positions are compared; otherwise the invalid-parameter handler is called.
			if (!IteratorHasContainer((_Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((_Iterator_base_aux*)iterator, (_Iterator_base_aux*)_Right))
			{
				_invalid_parameter_noinfo();
			}
			// The element pointers at offset 4 are subtracted as double pointers, so the result
			// counts elements rather than bytes. Two positions 24 bytes apart give 3.
			int result = (int)(*(double**)((byte*)iterator + 4) - *(double**)((byte*)_Right + 4));
			return result;
		}
		internal static unsafe PointBlockIterator* InitializeTrackIterator(PointBlockIterator* iterator, TrackLinePointBlock_t* _Ptr, _Container_base_aux* _Pvector)
		{
			ResetContainerIterator((ContainerIterator*)iterator);
			// A null container is rejected, and so is any pointer before the vector's first
			// element (offset 12) or past its last pointer (offset 16). The last pointer itself is
			// accepted, so an end position can be built.
			if (_Pvector == null || *(TrackLinePointBlock_t**)((byte*)_Pvector + 12) > _Ptr || !(_Ptr <= *(TrackLinePointBlock_t**)((byte*)_Pvector + 16)))
			{
				_invalid_parameter_noinfo();
			}
			// The iterator is attached to the container first; the raw element pointer is then
			// stored at iterator offset 4, where the other accessors read it.
			AdoptContainer((_Iterator_base_aux*)iterator, _Pvector);
			*(TrackLinePointBlock_t**)((byte*)iterator + 4) = _Ptr;
			return iterator;
		}
		internal static unsafe NativeStd.NodeTree.iterator* SetIteratorNode(NativeStd.NodeTree.iterator* iterator, TreeNodeTraits._Node* _Pnode, NativeStd.NodeTree* _Plist)
		{
			// The node tree and iterator are reinterpreted as the sorted-tree layout so that
			// InitDzConstIterator can fill them. The two layouts must therefore match.
			InitDzConstIterator((NativeStd.SortedTree.const_iterator*)((NativeStd.NodeTree.const_iterator*)iterator), (NativeStd.SortedTreeVal._Node*)_Pnode, (NativeStd.SortedTree*)_Plist);
			return iterator;
		}
		internal static unsafe StandardUnitHolder* InitializeDoubleIterator(StandardUnitHolder* iterator, double* _Ptr, _Container_base_aux* _Pvector)
		{
			InitDoubleIterator((StandardUnitCore*)iterator, _Ptr, _Pvector);
			return iterator;
		}
		[SpecialName]
		internal static unsafe TrackLineSegment_t* AssignSegment(TrackLineSegment_t* target, TrackLineSegment_t* source)
		{
			// Assigning a segment is done entirely as a block-vector assignment, so the segment's
			// layout begins with that vector.
			AssignBlockVector((BlockVector*)target, (BlockVector*)source);
			return target;
		}
		internal static unsafe ContainerIterator* ResetContainerIterator(ContainerIterator* iterator)
		{
			// Resetting goes down through the base-iterator chain, which leaves the iterator
			// detached from any container.
			ResetIteratorBase((CheckedIteratorBase*)iterator);
			return iterator;
		}
		internal static unsafe CheckedIteratorBase* ResetIteratorBase(CheckedIteratorBase* iterator)
		{
			ResetIteratorBaseAux((NativeStd.IlIteratorBase*)((_Iterator_base_aux*)iterator));
			return iterator;
		}
		internal static unsafe uint GetTrackPointMaxCount(BlockAllocator3* allocator)
		{
			// The ceiling is a fixed constant. Because the constant is positive, the first branch
			// returns it unchanged; the else branch only keeps the result at least 1.
			uint maxCount = 89478485u;
			uint clamped;
			if (0u < maxCount)
			{
				clamped = maxCount;
			}
			else
			{
				clamped = 1u;
			}
			uint result = clamped;
			return result;
		}
		internal static unsafe sbyte* GetNodeColorFlag2(TreeNodeTraits._Node* _Pnode)
		{
			// The byte at offset 24 sits directly before the nil marker at 25.
			sbyte* flag = (sbyte*)((byte*)_Pnode + 24);
			return flag;
		}
		internal static unsafe void RotateNodeLeft(NativeStd.NodeTree* tree, TreeNodeTraits._Node* _Wherenode)
		{
			// The pivot is the right child, which moves up into _Wherenode's place. It must be a
			// real node, because its left link is read next.
			TreeNodeTraits._Node* pivot = *GetNodeRightLink5(_Wherenode);
			*GetNodeRightLink5(_Wherenode) = *GetNodeLeftLink5(pivot);
			// The pivot's former left subtree becomes _Wherenode's right subtree. Its parent link
			// is rewritten only when it is a real node, so a nil sentinel's parent link is left
			// untouched.
			if (*GetNodeIsNilFlag4(*GetNodeLeftLink5(pivot)) == 0)
			{
				*GetNodeParentLink3(*GetNodeLeftLink5(pivot)) = _Wherenode;
			}
			*GetNodeParentLink3(pivot) = *GetNodeParentLink3(_Wherenode);
			// The pivot is hung where _Wherenode hung: in the root slot, as its parent's left
			// child or as its parent's right child. For example, with W whose right child is P and
			// P's left child L, the result is P in W's place, W as P's left child and L as W's
			// right child, and in-order order is preserved.
			if (_Wherenode == *GetDzRootLink((NativeStd.SortedTree*)tree))
			{
				*GetDzRootLink((NativeStd.SortedTree*)tree) = (NativeStd.SortedTreeVal._Node*)pivot;
			}
			else if (_Wherenode == *GetNodeLeftLink5(*GetNodeParentLink3(_Wherenode)))
			{
				*GetNodeLeftLink5(*GetNodeParentLink3(_Wherenode)) = pivot;
			}
			else
			{
				*GetNodeRightLink5(*GetNodeParentLink3(_Wherenode)) = pivot;
			}
			*GetNodeLeftLink5(pivot) = _Wherenode;
			*GetNodeParentLink3(_Wherenode) = pivot;
		}
		internal static unsafe void RotateNodeRight(NativeStd.NodeTree* tree, TreeNodeTraits._Node* _Wherenode)
		{
			// This mirrors RotateNodeLeft: the left child rises, and its right subtree moves
			// across to become _Wherenode's left subtree.
			TreeNodeTraits._Node* pivot = *GetNodeLeftLink5(_Wherenode);
			*GetNodeLeftLink5(_Wherenode) = *GetNodeRightLink5(pivot);
			if (*GetNodeIsNilFlag4(*GetNodeRightLink5(pivot)) == 0)
			{
				*GetNodeParentLink3(*GetNodeRightLink5(pivot)) = _Wherenode;
			}
			*GetNodeParentLink3(pivot) = *GetNodeParentLink3(_Wherenode);
			// The three re-hanging cases are checked in mirrored order, testing the right-child
			// case before falling back to the left.
			if (_Wherenode == *GetDzRootLink((NativeStd.SortedTree*)tree))
			{
				*GetDzRootLink((NativeStd.SortedTree*)tree) = (NativeStd.SortedTreeVal._Node*)pivot;
			}
			else if (_Wherenode == *GetNodeRightLink5(*GetNodeParentLink3(_Wherenode)))
			{
				*GetNodeRightLink5(*GetNodeParentLink3(_Wherenode)) = pivot;
			}
			else
			{
				*GetNodeLeftLink5(*GetNodeParentLink3(_Wherenode)) = pivot;
			}
			*GetNodeRightLink5(pivot) = _Wherenode;
			*GetNodeParentLink3(_Wherenode) = pivot;
		}
		internal static unsafe uint GetMaxDoubleCount(DoubleAllocator* allocator)
		{
			// This is the fixed ceiling for the double vector, clamped the same way as
			// GetTrackPointMaxCount, so it comes back unchanged.
			uint maxCount = 536870911u;
			uint clamped;
			if (0u < maxCount)
			{
				clamped = maxCount;
			}
			else
			{
				clamped = 1u;
			}
			uint result = clamped;
			return result;
		}
		internal static unsafe StandardUnitHolder* AdvanceDoubleIterator(StandardUnitHolder* iterator, int _Off)
		{
			// All bounds checking happens in OffsetIterator; this wrapper only adapts the holder
			// type.
			OffsetIterator((StandardUnitCore*)iterator, _Off);
			StandardUnitHolder* result = iterator;
			return result;
		}
		internal static unsafe PointBlockIterator* GetMapBeginIterator(BlockVector* vector, PointBlockIterator* iterator)
		{
			// The begin iterator uses the first-element pointer at vector offset 12, and
			// InitializeTrackIterator validates it against the same vector.
			InitializeTrackIterator(iterator, *(TrackLinePointBlock_t**)((byte*)vector + 12), (_Container_base_aux*)vector);
			PointBlockIterator* result = iterator;
			return result;
		}
		internal static unsafe TreeNodeTraits._Node* FindRightmostNode3(TreeNodeTraits._Node* _Pnode)
		{
			// This mirrors FindLeftmostNode4, following right links until the next right child is
			// the nil sentinel.
			while (*GetNodeIsNilFlag4(*GetNodeRightLink5(_Pnode)) == 0)
			{
				_Pnode = *GetNodeRightLink5(_Pnode);
			}
			TreeNodeTraits._Node* result = _Pnode;
			return result;
		}
		internal static unsafe StandardUnitCore* OffsetIterator(StandardUnitCore* iterator, int _Off)
		{
			if (!IteratorHasContainer((_Iterator_base_aux*)iterator))
			{
				_invalid_parameter_noinfo();
			}
			// The new position is measured in doubles and must stay within the vector's first
			// (offset 12) and last (offset 16) pointers. At element 1 of a 3-element vector, _Off
			// 2 reaches the end position and is accepted, while _Off 3 or -2 fails the check.
			if (*(double**)((byte*)iterator + 4) + _Off > *(double**)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 16) || *(double**)((byte*)iterator + 4) + _Off < *(double**)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 12))
			{
				_invalid_parameter_noinfo();
			}
			*(double**)((byte*)iterator + 4) = *(double**)((byte*)iterator + 4) + _Off;
			StandardUnitCore* result = iterator;
			return result;
		}
		internal static unsafe void SwapPointers(_Aux_cont** _Left, _Aux_cont** _Right)
		{
			// When both arguments point at the same slot, the swap is skipped.
			if (_Left != _Right)
			{
				_Aux_cont* saved = *_Left;
				*_Left = *_Right;
				*_Right = saved;
			}
		}
		internal static unsafe double* CopyDoubleRange(DoubleVector* vector, StandardUnitCore _First, StandardUnitCore _Last, double* _Ptr)
		{
			// The allocator at vector offset 8 is handed on, so the elements are copied into the
			// raw storage at _Ptr.
			double* result = CopyDoublesUnchecked(_First, _Last, _Ptr, (DoubleAllocator*)((byte*)vector + 8));
			return result;
		}
		internal static unsafe AllocatorHolder* PassThroughHandle(AllocatorHolder* holder, BlockAllocator3* allocator)
		{
			return holder;
		}
		internal static unsafe void DeleteNodeStorage(TreeNodeTraits._Node* _Ptr)
		{
			// Passing flags 0 means the value is cleared but the node memory is not deleted.
			DeallocateNodeStorage(_Ptr, 0u);
		}
		internal static unsafe void DestroyNodeHandle(TreeNodeTraits._Node** _Ptr)
		{
		}
		internal static unsafe double* MoveDoubleRange(DoubleVector* vector, double* _First, double* _Last, double* _Ptr)
		{
			// The move runs with the vector's allocator at offset 8, like the copy helper above.
			double* result = MoveDoublesUnchecked(_First, _Last, _Ptr, (DoubleAllocator*)((byte*)vector + 8));
			return result;
		}
		internal static unsafe AllocatorHolder* PassThroughDoubleHandle(AllocatorHolder* holder, DoubleAllocator* allocator)
		{
			return holder;
		}
		internal static unsafe TrackLinePointBlock_t* MoveTrackPointRange(BlockVector* vector, PointBlockIterator _First, PointBlockIterator _Last, TrackLinePointBlock_t* _Ptr)
		{
			// The blocks move through the allocator at offset 8 of the block vector.
			TrackLinePointBlock_t* result = MoveTrackBlocksUnchecked(_First, _Last, _Ptr, (BlockAllocator3*)((byte*)vector + 8));
			return result;
		}
		internal static unsafe void* DeallocateNodeStorage(TreeNodeTraits._Node* node, uint flags)
		{
			// The value is always cleared first. The memory is freed only when bit 0 of flags is
			// set, and the node address is returned either way.
			ClearNodeValue(node);
			if ((flags & 1U) != 0U)
			{
				delete((void*)node);
			}
			void* result = (void*)node;
			return result;
		}
		internal static unsafe void ClearNodeValue(TreeNodeTraits._Node* node)
		{
			// The node's value begins at offset 12, right after the three link fields.
			ResetCvcHolder((NativeStd.PrimaryHolder*)((CvcHolder*)((byte*)node + 12)));
		}
		internal static unsafe _Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(Protocol_t** first, Protocol_t** last)
		{
			// Tag values carry no data; they are returned only so that the caller's next call
			// resolves to the matching overload.
			_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
			return tag;
		}
		internal static unsafe double* GetUncheckedIteratorPointer(double** _It)
		{
			_Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
			// The unchanged-base tag makes the second overload dereference _It and return the
			// stored pointer as it is.
			double* result = GetUncheckedIteratorPointer(_It, tag);
			return result;
		}
		internal static unsafe random_access_iterator_tag* GetRandomAccessTag(random_access_iterator_tag* tag, double** first, double** last)
		{
			random_access_iterator_tag* result = tag;
			return result;
		}
		internal static unsafe _Scalar_ptr_iterator_tag GetScalarIteratorTag(double** first, double** last)
		{
			_Scalar_ptr_iterator_tag tag = default(_Scalar_ptr_iterator_tag);
			return tag;
		}
		internal static unsafe void FillDoubleRange(double* _First, uint _Count, double* _Val, DoubleAllocator* allocator, _Scalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag rangeTag)
		{
			// The tags only chose this overload; the filling itself is done by
			// FillDoublesUnchecked.
			FillDoublesUnchecked(_First, _Count, _Val);
		}
		internal static unsafe void DestroyProtocolElements(Protocol_t* _First, Protocol_t* _Last, ProtocolAllocator* _Al, _Nonscalar_ptr_iterator_tag pointerTag)
		{
			// The walk steps 4 bytes per element, so _Last must lie a whole number of elements
			// after _First. Equal pointers destroy nothing.
			while (_First != _Last)
			{
				DestroyProtocolElement(_Al, _First);
				_First = (Protocol_t*)((byte*)_First + 4);
			}
		}
		internal static unsafe void DestroyDoubleElements(double* _First, double* _Last, DoubleAllocator* _Al, _Scalar_ptr_iterator_tag pointerTag)
		{
		}
		internal static unsafe void FillDoubleValues(double* _First, double* _Last, double* _Val)
		{
			// *_Val is read again on every pass and written into each slot from _First up to, but
			// not including, _Last.
			while (_First != _Last)
			{
				*_First = *_Val;
				_First++;
			}
		}
		internal static unsafe _Undefined_move_tag GetUndefinedMoveTag(double** iterator)
		{
			_Undefined_move_tag tag = default(_Undefined_move_tag);
			return tag;
		}
		internal static unsafe void AssignTrackPointBlock(BlockAllocator3* allocator, TrackLinePointBlock_t* _Ptr, TrackLinePointBlock_t* _Val)
		{
			// A copy of *_Val is constructed at _Ptr.
			ConstructTrackBlock(_Ptr, _Val);
		}
		internal static unsafe void DestroyProtocolElement(ProtocolAllocator* allocator, Protocol_t* _Ptr)
		{
			DestroyProtocolValue(_Ptr);
		}
		internal static unsafe double* GetDifferentIteratorPointer(StandardUnitCore* _It)
		{
			_Different_checked_iterator_base_type_tag tag = default(_Different_checked_iterator_base_type_tag);
			return GetDoubleIteratorPointer(_It, tag);
		}
		internal static unsafe _Scalar_ptr_iterator_tag GetScalarIteratorTag2(StandardUnitCore* iterator, double** pointer)
		{
			_Scalar_ptr_iterator_tag tag = default(_Scalar_ptr_iterator_tag);
			return tag;
		}
		internal static unsafe double* CopyDoubleForward(double* _First, double* _Last, double* _Dest, DoubleAllocator* allocator, _Scalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag rangeTag)
		{
			// The element count is turned into a byte length at 8 bytes per double. memmove_s
			// copies correctly even when the ranges overlap. For example, 3 doubles are 24 bytes,
			// and the function returns _Dest + 3.
			uint count = (uint)(_Last - _First);
			double* result;
			// The end pointer is worked out before copying. An empty range calls nothing and
			// returns _Dest.
			double* end = _Dest + count;
			if (count > 0U)
			{
				memmove_s((void*)_Dest, count * 8u, (void*)_First, count * 8u);
			}
			result = end;
			return result;
		}
		internal static unsafe double* GetUncheckedIteratorPointer(double** _It, _Unchanged_checked_iterator_base_type_tag baseTag)
		{
			double* result = *_It;
			return result;
		}
		internal static unsafe double* MoveDoubleForward(double* _First, double* _Last, double* _Dest, DoubleAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
		{
			double* result = CopyDoublesWithAllocator(_First, _Last, _Dest, _Al);
			return result;
		}
		internal static unsafe double* CopyDoubleBackward(double* _First, double* _Last, double* _Dest, random_access_iterator_tag categoryTag, _Scalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag rangeTag)
		{
			// Here _Dest marks one past the end of the destination, and the copy fills the count
			// slots just before it. With _Dest at index 10 and 3 elements, indexes 7 to 9 are
			// written and index 7 is returned.
			int count = (int)(_Last - _First);
			double* start = _Dest - count;
			if (count > 0)
			{
				memmove_s((void*)start, (uint)(count * 8), (void*)_First, (uint)(count * 8));
			}
			double* result = start;
			return result;
		}
		internal static unsafe TrackLinePointBlock_t* GetTrackBlockIteratorPointer(PointBlockIterator* _It)
		{
			_Different_checked_iterator_base_type_tag tag = default(_Different_checked_iterator_base_type_tag);
			return GetTrackBlockPointer(_It, tag);
		}
		internal static unsafe _Nonscalar_ptr_iterator_tag GetTrackBlockIteratorTag(PointBlockIterator* iterator, TrackLinePointBlock_t** pointer)
		{
			_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
			return tag;
		}
		internal static unsafe void DestroyProtocolValue(Protocol_t* _Ptr)
		{
		}
		internal static unsafe double* GetDoubleIteratorPointer(StandardUnitCore* _It, _Different_checked_iterator_base_type_tag baseTag)
		{
			double* result = GetDoubleNodeValue(_It);
			return result;
		}
		internal static unsafe random_access_iterator_tag* GetRandomAccessTag2(random_access_iterator_tag* tag, double** pointer)
		{
			random_access_iterator_tag* result = tag;
			return result;
		}
		internal static unsafe TrackLinePointBlock_t* GetTrackBlockPointer(PointBlockIterator* _It, _Different_checked_iterator_base_type_tag baseTag)
		{
			TrackLinePointBlock_t* result = GetTrackBlockValue(_It);
			return result;
		}
		internal static unsafe double* GetDoubleNodeValue(StandardUnitCore* iterator)
		{
			// The element pointer sits at iterator offset 4, the same field the checked iterators
			// above validate and move.
			double* result = *(double**)((byte*)iterator + 4);
			return result;
		}
		internal static unsafe TrackLinePointBlock_t* GetTrackBlockValue(PointBlockIterator* iterator)
		{
			TrackLinePointBlock_t* result = *(TrackLinePointBlock_t**)((byte*)iterator + 4);
			return result;
		}
		internal static unsafe void FillDoubleCount(double* _First, uint _Count, double* _Val, _Range_checked_iterator_tag rangeTag)
		{
			// The count is decremented before each write, so a count of 0 writes nothing and a
			// count of n writes exactly n slots.
			while (_Count != 0)
			{
				_Count--;
				*_First = *_Val;
				_First++;
			}
		}
		internal static unsafe double* CopyDoubleForwardChecked(double* _First, double* _Last, double* _Dest, DoubleAllocator* allocator, _Scalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag rangeTag)
		{
			// This behaves the same as CopyDoubleForward: memmove_s of count times 8 bytes,
			// returning _Dest + count.
			uint count = (uint)(_Last - _First);
			double* result;
			double* end = _Dest + count;
			if (count > 0U)
			{
				memmove_s((void*)_Dest, count * 8u, (void*)_First, count * 8u);
			}
			result = end;
			return result;
		}
		internal static unsafe Graphics* GetGraphicsFromRenderer(GdiPlusRenderer_t* renderer)
		{
			// The Graphics object is embedded at renderer offset 12, so the returned pointer lives
			// inside the renderer and is valid only as long as the renderer is.
			Graphics* result = (Graphics*)((byte*)renderer + 12);
			return result;
		}
		internal static unsafe Status SetPageUnit(Graphics* graphics, Unit unit)
		{
			// The native GpGraphics handle is the first field of Graphics, and the GDI+ result
			// goes through CheckGdiStatus.
			Status result = CheckGdiStatus(graphics, GdipSetPageUnit(*(GpGraphics**)graphics, unit));
			return result;
		}
		internal static unsafe Status SetInterpolationMode(Graphics* graphics, InterpolationMode interpolationMode)
		{
			Status result = CheckGdiStatus(graphics, GdipSetInterpolationMode(*(GpGraphics**)graphics, interpolationMode));
			return result;
		}
		internal static unsafe Status SetCompositingQuality(Graphics* graphics, CompositingQuality compositingQuality)
		{
			Status result = CheckGdiStatus(graphics, GdipSetCompositingQuality(*(GpGraphics**)graphics, compositingQuality));
			return result;
		}
		internal static unsafe Status SetTextRenderingHint(Graphics* graphics, TextRenderingHint newMode)
		{
			Status result = CheckGdiStatus(graphics, GdipSetTextRenderingHint(*(GpGraphics**)graphics, newMode));
			return result;
		}
		internal static unsafe Status SetSmoothingMode(Graphics* graphics, SmoothingMode smoothingMode)
		{
			Status result = CheckGdiStatus(graphics, GdipSetSmoothingMode(*(GpGraphics**)graphics, smoothingMode));
			return result;
		}
		internal static unsafe Status CheckGdiStatus(Graphics* graphics, Status status)
		{
			Status result;
			// A failing status is stored at Graphics offset 4 as the last status. A later Ok
			// leaves that stored failure in place. The input status is returned unchanged in both
			// branches.
			if (status != Status.Ok)
			{
				*(Status*)((byte*)graphics + 4) = status;
				result = status;
			}
			else
			{
				result = status;
			}
			return result;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool IsCanvasReady(PrintCanvasImageBase_t* canvas)
		{
			// Every canvas is reported ready.
			bool result = true;
			return result;
		}
		internal static unsafe GdiPlusRenderer_t* GetCanvasRenderer(PrintCanvasImageBase_t* canvas)
		{
			// The renderer holder sits at canvas offset 8.
			GdiPlusRenderer_t* result = GetHeldRenderer((RendererHolder*)((byte*)canvas + 8));
			return result;
		}
		internal static unsafe GdiPlusRenderer_t* GetCanvasRendererAlt(PrintCanvasImageBase_t* canvas)
		{
			// This reads the same holder at offset 8 as GetCanvasRenderer.
			GdiPlusRenderer_t* result = GetHeldRenderer((RendererHolder*)((byte*)canvas + 8));
			return result;
		}
		internal static unsafe void ReleaseCanvasResources(PrintCanvasImageBase_t* canvas)
		{
		}
		internal static unsafe Size_t* GetSizeCopy(PrintCanvasImageBase_t* canvas, Size_t* size)
		{
			// The caller's size is zeroed and returned; the canvas is not read.
			ZeroSize(size);
			Size_t* result = size;
			return result;
		}
		internal static unsafe Rect_t* GetRectCopy(PrintCanvasImageBase_t* canvas, Rect_t* rect)
		{
			// The caller's rectangle is zeroed and returned; the canvas is not read.
			ZeroRect(rect);
			Rect_t* result = rect;
			return result;
		}
		internal static unsafe void ResetRect(PrintCanvasImageBase_t* canvas, Rect_t* rect)
		{
		}
		internal static unsafe void DestroyRendererHandle(RendererHolder* holder)
		{
			ReleaseRendererPointer((Globals.RendererHolder*)((RendererPointer*)holder));
		}
		internal static unsafe void ApplyGraphicsSettings(PrintCanvasImageBase_t* canvas, Graphics* aGraphics)
		{
			// The returned statuses are discarded, but each failure is still recorded in the
			// Graphics last status through CheckGdiStatus. UnitPoint makes later coordinates count
			// in points (1/72 inch) instead of pixels.
			SetSmoothingMode(aGraphics, SmoothingMode.SmoothingModeAntiAlias);
			SetTextRenderingHint(aGraphics, TextRenderingHint.TextRenderingHintAntiAlias);
			SetCompositingQuality(aGraphics, CompositingQuality.CompositingQualityHighQuality);
			SetInterpolationMode(aGraphics, InterpolationMode.InterpolationModeHighQuality);
			SetPageUnit(aGraphics, Unit.UnitPoint);
		}
		internal static unsafe BitmapHolder* SetBitmapHandle(BitmapHolder* holder, Bitmap* aPtr)
		{
			AssignBitmapPtr((BitmapPointer*)holder, aPtr);
			return holder;
		}
		internal static unsafe RendererHolder* SetRendererHandle(RendererHolder* holder, GdiPlusRenderer_t* aPtr)
		{
			AssignRendererPtr((RendererPointer*)holder, aPtr);
			return holder;
		}
		internal static unsafe void ResetRendererHandle(RendererHolder* holder, GdiPlusRenderer_t* aPtr)
		{
			ResetRendererPointer((RendererPointer*)holder, aPtr);
		}
		internal static unsafe BitmapPointer* AssignBitmapPtr(BitmapPointer* pointer, Bitmap* _Ptr)
		{
			*(Bitmap**)pointer = _Ptr;
			return pointer;
		}
		internal static unsafe GdiPlusRenderer_t* GetRendererHandle(RendererHolder* holder)
		{
			GdiPlusRenderer_t* result = GetRendererPtr((RendererPointer*)holder);
			return result;
		}
		internal static unsafe RendererPointer* AssignRendererPtr(RendererPointer* pointer, GdiPlusRenderer_t* _Ptr)
		{
			*(GdiPlusRenderer_t**)pointer = _Ptr;
			return pointer;
		}
		internal static unsafe GdiPlusRenderer_t* GetRendererPtr(RendererPointer* pointer)
		{
			// The renderer pointer is read from the holder's first field, the same slot
			// AssignRendererPtr writes.
			GdiPlusRenderer_t* result = *(GdiPlusRenderer_t**)pointer;
			return result;
		}
		internal static unsafe GeoProjectorIntf_t* GetProjector(Scale_t* scale)
		{
			// The projector storage sits at Scale_t offset 12.
			GeoProjectorIntf_t* result = GetGeoProjectorFromStorage((ProjectorStorage*)((byte*)scale + 12));
			return result;
		}
		internal static unsafe Bitmap* GetCanvasBitmap(PrintCanvasImageBase_t* canvas)
		{
			// The bitmap holder sits at canvas offset 4; HasBitmap checks the same slot.
			Bitmap* result = GetHeldBitmap((BitmapHolder*)((byte*)canvas + 4));
			return result;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool HasBitmap(PrintCanvasImageBase_t* canvas)
		{
			int num;
			if (GetBitmapFromHolder((BitmapHolder*)((byte*)canvas + 4)) != null)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			bool result = num != 0;
			return result;
		}
		internal static unsafe Bitmap* GetOrRenderMapBitmap(PrintCanvasMapImage_t* canvas, Position_t* aMapCenter, Rect_t* aMapScreenExtents, uint aZoomLevel)
		{
			// Rendering happens only while no bitmap is held. Once one exists, later calls return
			// it even if the center, extents or zoom level differ.
			if (!HasBitmap((PrintCanvasImageBase_t*)canvas))
			{
				// The main window shows the wait cursor while the bitmap is built and rendered,
				// and the default cursor afterwards.
				GetApplication().MainWindowHandle.Cursor = Cursors.WaitCursor;
				// The bitmap must exist before RenderMapBitmap draws into it, so the creation step
				// comes first.
				CreateCanvasBitmap((PrintCanvasImageBase_t*)canvas, aMapScreenExtents);
				RenderMapBitmap(canvas, aMapCenter, aMapScreenExtents, aZoomLevel);
				GetApplication().MainWindowHandle.Cursor = Cursors.Default;
			}
			Bitmap* result = GetCanvasBitmap((PrintCanvasImageBase_t*)canvas);
			return result;
		}
		internal static unsafe DisplayLayerIntf_t* GetDisplayLayer(LayerMap.iterator* iterator)
		{
			// The layer-map iterator wraps a tree iterator at offset 4, whose value is the
			// display-layer pointer.
			DisplayLayerIntf_t* result = *GetLayerIteratorValue((LayerTree.iterator*)((byte*)iterator + 4));
			return result;
		}
		internal static unsafe void ClearLayers(LayerSet* layers)
		{
			ClearLayerTree((LayerTree*)layers);
		}
		internal static unsafe DisplayLayerIntf_t* TakeDisplayLayer(LayerHolder* holder)
		{
			// The stored layer pointer is handed to the caller and the holder is left null, so
			// ownership moves out of the holder.
			DisplayLayerIntf_t* result = ReleaseLayer((AllocatorPointer*)holder);
			return result;
		}
		internal static unsafe LayerInsertResult* InitLayerPair(LayerInsertResult* pair, LayerMap.iterator* _Val1, bool* _Val2)
		{
			// The iterator occupies the pair's first 12 bytes, and the insertion flag is the byte
			// at offset 12.
			CopyLayerIterator((LayerMap.iterator*)pair, _Val1);
			*((byte*)pair + 12) = *(byte*)_Val2;
			return pair;
		}
		internal static unsafe void DestroyLayerRoot(LayerTreeRoot* root)
		{
			// Destruction is forwarded down the base-type chain until it reaches
			// DestroyLayerStorage.
			DestroyLayerChain((LayerTreeBase*)root);
		}
		internal static unsafe void DestroyLayerChain(LayerTreeBase* chain)
		{
			DestroyLayerLinks((LayerTreeNodes*)chain);
		}
		internal static unsafe void DestroyLayerLinks(LayerTreeNodes* links)
		{
			DestroyLayerSlots((LayerTreeValues*)links);
		}
		internal static unsafe void DestroyLayerSlots(LayerTreeValues* slots)
		{
			DestroyLayerStorage((LayerTreeStorage*)slots);
		}
		internal static unsafe DisplayLayerIntf_t** GetLayerSlot(LayerTreeNodes._Node* _Pnode)
		{
			// The node's value slot is returned without change, so writing through it replaces the
			// stored layer pointer.
			DisplayLayerIntf_t** slot = IdentityLayerSlot(GetLayerNodeValue(_Pnode));
			return slot;
		}
		internal static unsafe void ClearLayerTree(LayerTree* tree)
		{
			// Every node reachable from the root is freed. The root and the extreme-node slots
			// then point back at the head node at tree offset 24, and the count at offset 28 is
			// zeroed. This is the same empty state InitLayerTree sets up, and the head node is
			// kept.
			DestroyLayerSubtree(tree, *GetRootSlot(tree));
			*GetRootSlot(tree) = *(LayerTreeNodes._Node**)((byte*)tree + 24);
			*(int*)((byte*)tree + 28) = 0;
			*GetLeftmostLayerSlot(tree) = *(LayerTreeNodes._Node**)((byte*)tree + 24);
			*GetRightmostSlot(tree) = *(LayerTreeNodes._Node**)((byte*)tree + 24);
		}
		internal static unsafe LayerTreeNodes._Node** GetRootSlot(LayerTree* tree)
		{
			// The root is stored as the head node's parent link.
			LayerTreeNodes._Node** slot = GetLayerParentLink(*(LayerTreeNodes._Node**)((byte*)tree + 24));
			return slot;
		}
		internal static unsafe DisplayLayerIntf_t** IdentityLayerSlot(DisplayLayerIntf_t** _Val)
		{
			DisplayLayerIntf_t** result = _Val;
			return result;
		}
		internal static unsafe LayerNodeAllocatorBase* PassThroughNode(LayerNodeAllocatorBase* allocator)
		{
			return allocator;
		}
		internal static unsafe LayerHandle* PassThroughHandleCyd(LayerHandle* handle)
		{
			return handle;
		}
		internal static unsafe DisplayLayerIntf_t* ReleaseLayer(AllocatorPointer* pointer)
		{
			DisplayLayerIntf_t* result;
			// The pointer is read before the slot is nulled, so the caller receives the value that
			// was held.
			DisplayLayerIntf_t* layer = *(DisplayLayerIntf_t**)pointer;
			*(DisplayLayerIntf_t**)pointer = null;
			result = layer;
			return result;
		}
		internal static unsafe LayerTree.iterator* GetLayerIteratorRef(LayerTree.iterator* iterator)
		{
			ConstIteratorRef((LayerTree.const_iterator*)iterator);
			LayerTree.iterator* result = iterator;
			return result;
		}
		internal static unsafe LayerTreeNodes._Node* GetNodeFromIterator2(LayerTree.const_iterator* iterator)
		{
			// The node pointer sits at iterator offset 4.
			LayerTreeNodes._Node* result = *(LayerTreeNodes._Node**)((byte*)iterator + 4);
			return result;
		}
		internal static unsafe sbyte* GetLayerColorFlag(LayerTreeNodes._Node* _Pnode)
		{
			// In this tree the flag is the byte at node offset 16, unlike offset 24 in the other
			// tree.
			sbyte* flag = (sbyte*)((byte*)_Pnode + 16);
			return flag;
		}
		internal static unsafe uint GetLayerMaxCount(LayerTree* tree)
		{
			// The node allocator sits at tree offset 20.
			uint result = GetMaxLayerNodeCount((LayerNodeAllocatorBase*)((byte*)tree + 20));
			return result;
		}
		internal static unsafe void DestroyLayerSubtree(LayerTree* tree, LayerTreeNodes._Node* _Rootnode)
		{
			// The right subtree is handled by recursion and the left spine by the loop. An empty
			// subtree, which is the nil head, stops the loop at once.
			LayerTreeNodes._Node* node = _Rootnode;
			while (*GetLayerIsNilFlag(node) == 0)
			{
				DestroyLayerSubtree(tree, *GetLayerRightLink(node));
				node = *GetLayerLeftLink(node);
				// The left child is saved before the node is destroyed and deleted through the
				// allocator at tree offset 12, because the node's memory is gone afterwards.
				DestroyLayerHeadNode((LayerNodeAllocator*)((byte*)tree + 12), _Rootnode);
				DeallocateLayerNode((LayerNodeAllocator*)((byte*)tree + 12), _Rootnode, 1U);
				_Rootnode = node;
			}
		}
		internal static unsafe void InitLayerTree(LayerTree* tree)
		{
			*(LayerTreeNodes._Node**)((byte*)tree + 24) = CreateLayerHeadNode(tree);
			*GetLayerIsNilFlag(*(LayerTreeNodes._Node**)((byte*)tree + 24)) = 1;
			*GetRootSlot(tree) = *(LayerTreeNodes._Node**)((byte*)tree + 24);
			*GetLeftmostLayerSlot(tree) = *(LayerTreeNodes._Node**)((byte*)tree + 24);
			*GetRightmostSlot(tree) = *(LayerTreeNodes._Node**)((byte*)tree + 24);
			*(int*)((byte*)tree + 28) = 0;
		}
		internal static unsafe void RotateLayerLeft(LayerTree* tree, LayerTreeNodes._Node* _Wherenode)
		{
			// This matches RotateNodeLeft, except that the root lives in the head node's parent
			// link, which GetRootSlot returns.
			LayerTreeNodes._Node* pivot = *GetLayerRightLink(_Wherenode);
			*GetLayerRightLink(_Wherenode) = *GetLayerLeftLink(pivot);
			if (*GetLayerIsNilFlag(*GetLayerLeftLink(pivot)) == 0)
			{
				*GetLayerParentLink(*GetLayerLeftLink(pivot)) = _Wherenode;
			}
			*GetLayerParentLink(pivot) = *GetLayerParentLink(_Wherenode);
			if (_Wherenode == *GetRootSlot(tree))
			{
				*GetRootSlot(tree) = pivot;
			}
			else if (_Wherenode == *GetLayerLeftLink(*GetLayerParentLink(_Wherenode)))
			{
				*GetLayerLeftLink(*GetLayerParentLink(_Wherenode)) = pivot;
			}
			else
			{
				*GetLayerRightLink(*GetLayerParentLink(_Wherenode)) = pivot;
			}
			*GetLayerLeftLink(pivot) = _Wherenode;
			*GetLayerParentLink(_Wherenode) = pivot;
		}
		internal static unsafe LayerTreeNodes._Node** GetRightmostSlot(LayerTree* tree)
		{
			// The rightmost node is kept in the head node's right link.
			LayerTreeNodes._Node** slot = GetLayerRightLink(*(LayerTreeNodes._Node**)((byte*)tree + 24));
			return slot;
		}
		internal static unsafe void RotateLayerRight(LayerTree* tree, LayerTreeNodes._Node* _Wherenode)
		{
			// This mirrors RotateLayerLeft: the left child rises and its right subtree becomes
			// _Wherenode's left subtree.
			LayerTreeNodes._Node* pivot = *GetLayerLeftLink(_Wherenode);
			*GetLayerLeftLink(_Wherenode) = *GetLayerRightLink(pivot);
			if (*GetLayerIsNilFlag(*GetLayerRightLink(pivot)) == 0)
			{
				*GetLayerParentLink(*GetLayerRightLink(pivot)) = _Wherenode;
			}
			*GetLayerParentLink(pivot) = *GetLayerParentLink(_Wherenode);
			if (_Wherenode == *GetRootSlot(tree))
			{
				*GetRootSlot(tree) = pivot;
			}
			else if (_Wherenode == *GetLayerRightLink(*GetLayerParentLink(_Wherenode)))
			{
				*GetLayerRightLink(*GetLayerParentLink(_Wherenode)) = pivot;
			}
			else
			{
				*GetLayerLeftLink(*GetLayerParentLink(_Wherenode)) = pivot;
			}
			*GetLayerRightLink(pivot) = _Wherenode;
			*GetLayerParentLink(_Wherenode) = pivot;
		}
		[SpecialName]
		internal static unsafe LayerNodeAllocatorBase* AssignLayerNode(LayerNodeAllocatorBase* target, LayerNodeAllocatorBase* source)
		{
			// The target is returned as it was; nothing is read from source.
			return target;
		}
		internal static unsafe void DeallocateLayerNode(LayerNodeAllocator* allocator, LayerTreeNodes._Node* _Ptr, uint count)
		{
			delete((void*)_Ptr);
		}
		internal static unsafe void DestroyLayerSlot(LayerNodeSlotAllocator* allocator, LayerTreeNodes._Node** _Ptr)
		{
			ReleaseNodeSlot3((NativeStd.LayerTreeVal._Node**)_Ptr);
		}
		internal static unsafe LayerTree.const_iterator* ConstIteratorRef(LayerTree.const_iterator* iterator)
		{
			// The iterator is advanced in place and the same iterator is returned.
			IncrementIterator2(iterator);
			LayerTree.const_iterator* result = iterator;
			return result;
		}
		internal static unsafe uint GetMaxLayerNodeCount(LayerNodeAllocatorBase* allocator)
		{
			// This is the fixed ceiling for layer nodes, clamped to at least 1 like the other
			// maximum-count helpers.
			uint maxCount = 1073741823u;
			uint clamped;
			if (0u < maxCount)
			{
				clamped = maxCount;
			}
			else
			{
				clamped = 1u;
			}
			uint result = clamped;
			return result;
		}
		internal static unsafe LayerTreeNodes._Node* AllocateLayerNodes(LayerNodeAllocator* allocator, uint _Count)
		{
			// The storage for _Count layer nodes comes from AllocateLayerNodeArray.
			LayerTreeNodes._Node* result = AllocateLayerNodeArray(_Count, 0);
			return result;
		}
		internal static unsafe void DestroyLayerHeadNode(LayerNodeAllocator* allocator, LayerTreeNodes._Node* _Ptr)
		{
			// The node is handed to DestroyTreeNode under the layer-value node layout.
			DestroyTreeNode((NativeStd.LayerTreeVal._Node*)_Ptr);
		}
	}
