/*
 * Gives a rendering module checked iterators over a native linked list of plot info elements,
 * handles that own a text entity through a pointer at byte offset 204, and foreach-style cursor
 * helpers for KML overlay, JNX overlay and track id sets. It also draws list items with GDI+:
 * leader lines, a rounded progress bar with a moving highlight band, and dotted tree connectors.
 * Iterators are bound to a container with InitIteratorNode, then advanced and read; both steps
 * report a bad parameter when the iterator has no container or already sits on the list's end
 * node. The drawing methods take the drawing area by ref, and the tree methods shift it right one
 * indent per level so later drawing starts past the connectors. Native structures are read through
 * raw 4-byte offsets, so the pointer fields assume a 32-bit layout.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using bc;
using gdb;
using Globals;
using mpl;
using ActiveData_t = gdb.ActiveData_t;

internal partial class Module1
{
	/// <summary>
	/// Native routine that takes an IlBuffer pointer; SuppressUnmanagedCodeSecurity skips the
	/// runtime's security stack walk on each call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyIlBuffer(NativeStd.IlBuffer* p0);



	/// <summary>
	/// Standard C memset: writes the low byte of p1 into p2 bytes starting at p0 and returns p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memset(void* p0, int p1, uint p2);

	/// <summary>
	/// Appends one "name: value" line at the box's current selection, which is normally the end
	/// after earlier appends. Setting SelectionFont before SelectedText makes the inserted text
	/// take that font.
	/// </summary>
	internal static void AppendLabeledValue(RichTextBox aTextBox, string aName, string aValue)
	{
		// The name part is bold, built from the box's own font so size and family match.
		aTextBox.SelectionFont = new System.Drawing.Font(aTextBox.Font, System.Drawing.FontStyle.Bold);
		aTextBox.SelectedText = aName + ": ";
		// Switch back to the box's base font so the value and later text are not bold.
		aTextBox.SelectionFont = aTextBox.Font;
		aTextBox.SelectedText = aValue + Environment.NewLine;
	}

	/// <summary>
	/// Clears exactly 40 bytes and returns the same pointer so a caller can zero and use a block in
	/// one expression.
	/// </summary>
	internal static unsafe RawBlock40* ZeroBuffer40(RawBlock40* buffer)
	{
		FillMemory(buffer, 0, 40u);
		return buffer;
	}

	/// <summary>
	/// The entity pointer is stored as a 4-byte int at byte offset 204 of the handle; zero means no
	/// entity.
	/// </summary>
	internal static unsafe TextEntity_t* GetTextEntity(TextEntityHandle* handle)
	{
		TextEntity_t* result = (TextEntity_t*)*(int*)((nint)handle + 204);
		return result;
	}

	/// <summary>
	/// Releases the entity only when the offset-204 slot is non-zero, passing the slot at +4, the
	/// address of the pointer field at +204 and the workspace at +12 to ReleaseTextEntity.
	/// </summary>
	internal static unsafe TextEntityHandle* ResetTextEntity(TextEntityHandle* handle)
	{
		if (*(int*)((nint)handle + 204) != 0)
		{
			ReleaseTextEntity((EntityHandleSlot*)((nint)handle + 4), (TextEntity_t**)((nint)handle + 204), (TextEntityWorkspace_t*)((nint)handle + 12));
		}

		TextEntityHandle* result = handle;
		return result;
	}

	/// <summary>
	/// The list keeps its end node pointer at offset 20. This binds the iterator to the node linked
	/// from that end node, which is the same link AdvanceIterator follows, so the result is the
	/// first position reached when stepping past the end node.
	/// </summary>
	internal static unsafe NativeStd.PlotInfoList.ListIterator* InitIteratorFromLast(NativeStd.PlotInfoList* list, NativeStd.PlotInfoList.ListIterator* iterator)
	{
		InitIteratorNode(iterator, (NativeStd.PlotInfoListNodes._Node*)*(int*)GetHeadLinkPtr((NativeStd.PlotInfoListNod._Node*)*(int*)((nint)list + 20)), list);
		NativeStd.PlotInfoList.ListIterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Binds the iterator to the end node at offset 20 itself; AdvanceIterator and
	/// DereferenceIterator treat this position as end, so it serves as the loop's stop value.
	/// </summary>
	internal static unsafe NativeStd.PlotInfoList.ListIterator* InitIteratorFromFirst(NativeStd.PlotInfoList* list, NativeStd.PlotInfoList.ListIterator* iterator)
	{
		InitIteratorNode(iterator, (NativeStd.PlotInfoListNodes._Node*)*(int*)((nint)list + 20), list);
		NativeStd.PlotInfoList.ListIterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Goes through DereferenceIterator, so the same unbound and at-end checks apply.
	/// </summary>
	internal static unsafe NativeStd.PlotInfoElement* GetIteratorValue(NativeStd.PlotInfoList.ListIterator* iterator)
	{
		NativeStd.PlotInfoElement* result = DereferenceIterator(iterator);
		return result;
	}

	/// <summary>
	/// Moves the iterator one node forward in place and returns it. Two checks come first: the
	/// iterator must be bound to a container, and it must not already be on that container's end
	/// node at offset 20. Only after both does the node pointer at +4 get replaced by the link read
	/// from the current node.
	/// </summary>
	internal static unsafe NativeStd.PlotInfoList.ListIterator* AdvanceIterator(NativeStd.PlotInfoList.ListIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}

		// Stepping from the end node is reported as an invalid parameter instead of wrapping
		// around the list.
		if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
		{
			_invalid_parameter_noinfo();
		}

		*(int*)((nint)iterator + 4) = *(int*)GetHeadLinkPtr((NativeStd.PlotInfoListNod._Node*)*(int*)((nint)iterator + 4));
		NativeStd.PlotInfoList.ListIterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Negates EqualIterators, so mismatched containers are reported the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NotEqualIterators(NativeStd.PlotInfoList.ListIterator* iterator, NativeStd.PlotInfoList.ListIterator* _Right)
	{
		bool result = !EqualIterators(iterator, _Right);
		return result;
	}

	/// <summary>
	/// Zeroes the slot's first 4-byte field and returns the slot for chaining.
	/// </summary>
	internal static unsafe EntityHandleSlot* ResetHandle(EntityHandleSlot* slot)
	{
		*(int*)slot = 0;
		return slot;
	}

	/// <summary>
	/// Destroys the owned entity with flag 1, which makes DestroyTextEntity also delete its
	/// storage. The slot is then zeroed in every case, so GetTextEntity returns null and
	/// ResetTextEntity skips the release afterwards.
	/// </summary>
	internal static unsafe void DetachTextEntity(TextEntityHandle* handle)
	{
		TextEntity_t* entity = (TextEntity_t*)*(int*)((nint)handle + 204);
		if (entity != null)
		{
			DestroyTextEntity(entity, 1u);
		}

		*(int*)((nint)handle + 204) = 0;
	}

	/// <summary>
	/// Order matters: the base part is reset first so the previous container binding is cleared,
	/// the node goes into the field at +4, and only then is the list checked and adopted. A null
	/// list is reported as an invalid parameter before AdoptContainer runs.
	/// </summary>
	internal static unsafe NativeStd.PlotInfoList.ListIterator* InitIteratorNode(NativeStd.PlotInfoList.ListIterator* iterator, NativeStd.PlotInfoListNodes._Node* _Pnode, NativeStd.PlotInfoList* _Plist)
	{
		ResetIteratorDerived((NativeStd.ListIteratorBase*)iterator);
		*(int*)((nint)iterator + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}

		AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
		return iterator;
	}

	/// <summary>
	/// Applies the same two checks as AdvanceIterator, then returns the element address inside the
	/// current node.
	/// </summary>
	internal static unsafe NativeStd.PlotInfoElement* DereferenceIterator(NativeStd.PlotInfoList.ListIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}

		if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
		{
			_invalid_parameter_noinfo();
		}

		NativeStd.PlotInfoElement* result = GetNodeValueAddress2((NativeStd.PlotInfoListNodes._Node*)*(int*)((nint)iterator + 4));
		return result;
	}

	/// <summary>
	/// Both iterators must belong to the same container, and the left one must be bound. If so,
	/// equality reduces to comparing the node pointers at +4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqualIterators(NativeStd.PlotInfoList.ListIterator* iterator, NativeStd.PlotInfoList.ListIterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}

		bool result = *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
		return result;
	}

	/// <summary>
	/// Releases the entity's contents through FreeTextEntity. Bit 0 of flags also deletes the
	/// entity's own storage, so 1 frees everything and 0 releases the contents only. The given
	/// address is returned either way.
	/// </summary>
	internal static unsafe void* DestroyTextEntity(TextEntity_t* entity, uint flags)
	{
		FreeTextEntity(entity);
		if ((flags & 1u) != 0)
		{
			delete(entity);
		}

		void* result = entity;
		return result;
	}

	/// <summary>
	/// Resetting goes ResetIteratorDerived, then ResetIteratorBase, then InitIteratorBaseAux; each
	/// layer returns the same pointer.
	/// </summary>
	internal static unsafe NativeStd.ListIteratorBase* ResetIteratorDerived(NativeStd.ListIteratorBase* iterator)
	{
		ResetIteratorBase((NativeStd.ListIteratorCore*)iterator);
		return iterator;
	}

	/// <summary>
	/// Treats the start of the entity as an IlBuffer and releases that buffer.
	/// </summary>
	internal static unsafe void FreeTextEntity(TextEntity_t* entity)
	{
		ReleaseIlBuffer((NativeStd.IlBuffer*)entity);
	}

	internal static unsafe NativeStd.ListIteratorCore* ResetIteratorBase(NativeStd.ListIteratorCore* iterator)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// Each node's element payload starts 8 bytes after the node's start.
	/// </summary>
	internal static unsafe NativeStd.PlotInfoElement* GetNodeValueAddress2(NativeStd.PlotInfoListNodes._Node* _Pnode)
	{
		NativeStd.PlotInfoElement* result = (NativeStd.PlotInfoElement*)((nint)_Pnode + 8);
		return result;
	}

	/// <summary>
	/// Handles are compared only by their offset-204 entity pointer, so two handles with no entity
	/// count as equal whatever their other fields hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NotEqualEntities(TextEntityHandle* lhs, TextEntityHandle* rhs)
	{
		bool result = !EqualEntities(lhs, rhs);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqualEntities(TextEntityHandle* lhs, TextEntityHandle* rhs)
	{
		bool result = SameTextEntityHandle(lhs, rhs);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SameTextEntityHandle(TextEntityHandle* lhs, TextEntityHandle* rhs)
	{
		bool result = *(int*)((nint)lhs + 204) == *(int*)((nint)rhs + 204);
		return result;
	}

	/// <summary>
	/// Carries no data: the argument is ignored and the result is always null; only the pointer
	/// type separates the KML overlay set from the other set kinds.
	/// </summary>
	internal static unsafe boost.mpl.EndSentinelSeed* NullSequenceBegin(NativeStd.KmlOverlayDataIdSet* sequence)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.KmlOverlayTypeTag* NullSequenceEnd(NativeStd.KmlOverlayDataIdSet* sequence, boost.mpl.EndSentinelSeed* seed)
	{
		boost.foreach_detail_.KmlOverlayTypeTag* result = null;
		return result;
	}

	/// <summary>
	/// The cursor storage is reinterpreted as a KML overlay const_iterator; the loop is finished
	/// when the current cursor equals the end cursor.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsForeachDoneA(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.KmlOverlayTypeTag* tag)
	{
		bool result = KmlOverlayIteratorsEqual(ConstIteratorFromCursorA(cur), ConstIteratorFromCursorA(end));
		return result;
	}

	/// <summary>
	/// Increments the iterator held in the cursor storage in place.
	/// </summary>
	internal static unsafe void AdvanceForeachA(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.KmlOverlayTypeTag* tag)
	{
		IncrementKmlOverlayIterator(ConstIteratorFromCursorA(cur));
	}

	/// <summary>
	/// Reads the KML overlay id at the cursor's current position; the cursor must not be at end.
	/// </summary>
	internal static unsafe gdb.KmlOverlayDataId_t* GetForeachKmlId(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.KmlOverlayTypeTag* tag)
	{
		gdb.KmlOverlayDataId_t* result = KmlOverlayDataIdOf(ConstIteratorFromCursorA(cur));
		return result;
	}

	/// <summary>
	/// Null marker for the JNX overlay set, mirroring the KML pair above.
	/// </summary>
	internal static unsafe boost.mpl.EndSentinelSeed* NullSequenceBeginW(NativeStd.JnxOverlayDataIdSet* sequence)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.JnxOverlayTypeTag* NullSequenceEndW(NativeStd.JnxOverlayDataIdSet* sequence, boost.mpl.EndSentinelSeed* seed)
	{
		boost.foreach_detail_.JnxOverlayTypeTag* result = null;
		return result;
	}

	/// <summary>
	/// Same end test as IsForeachDoneA, but over JNX overlay const_iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsForeachDoneB(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.JnxOverlayTypeTag* tag)
	{
		bool result = JnxOverlayIteratorsEqual(ConstIteratorFromCursorB(cur), ConstIteratorFromCursorB(end));
		return result;
	}

	/// <summary>
	/// Increments the JNX iterator held in the cursor storage in place.
	/// </summary>
	internal static unsafe void AdvanceForeachB(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.JnxOverlayTypeTag* tag)
	{
		IncrementJnxOverlayIterator(ConstIteratorFromCursorB(cur));
	}

	/// <summary>
	/// Reads the JNX overlay id at the current position.
	/// </summary>
	internal static unsafe gdb.JnxOverlayDataId_t* GetForeachJnxId(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.JnxOverlayTypeTag* tag)
	{
		gdb.JnxOverlayDataId_t* result = GetSetConstValue(ConstIteratorFromCursorB(cur));
		return result;
	}

	/// <summary>
	/// Copies the 4-byte set pointer that set points to into the cursor's first word.
	/// </summary>
	internal static unsafe boost.foreach_detail_.KmlOverlayCursor* AssignForeachCursorA(boost.foreach_detail_.KmlOverlayCursor* cursor, NativeStd.KmlOverlayDataIdSet** set)
	{
		*(int*)cursor = *(int*)set;
		return cursor;
	}

	internal static unsafe boost.foreach_detail_.JnxOverlayCursor* AssignForeachCursorB(boost.foreach_detail_.JnxOverlayCursor* cursor, NativeStd.JnxOverlayDataIdSet** set)
	{
		*(int*)cursor = *(int*)set;
		return cursor;
	}

	/// <summary>
	/// Reinterprets the cursor storage as a pointer to the held set pointer; no data is moved.
	/// </summary>
	internal static unsafe NativeStd.KmlOverlayDataIdSet** CursorAsPointerA(boost.foreach_detail_.auto_any_base* cursor)
	{
		NativeStd.KmlOverlayDataIdSet** result = (NativeStd.KmlOverlayDataIdSet**)cursor;
		return result;
	}

	internal static unsafe NativeStd.KmlOverlayDataIdSet* IdentityCursorA(NativeStd.KmlOverlayDataIdSet* set)
	{
		NativeStd.KmlOverlayDataIdSet* result = set;
		return result;
	}

	/// <summary>
	/// Positions the iterator at the end of set through AdvanceConstIteratorC, which calls
	/// InitKmlOverlayEnd and treats the set as a KmlOverlayMap.
	/// </summary>
	internal static unsafe NativeStd.KmlOverlayMap.const_iterator* AdvanceConstIteratorA(NativeStd.KmlOverlayMap.const_iterator* iterator, NativeStd.KmlOverlayDataIdSet* set)
	{
		AdvanceConstIteratorC(iterator, set);
		NativeStd.KmlOverlayMap.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Positions the iterator at the beginning of set through InitKmlOverlayBegin.
	/// </summary>
	internal static unsafe NativeStd.KmlOverlayMap.const_iterator* RetreatConstIteratorA(NativeStd.KmlOverlayMap.const_iterator* iterator, NativeStd.KmlOverlayDataIdSet* set)
	{
		RetreatConstIteratorC(iterator, set);
		NativeStd.KmlOverlayMap.const_iterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.KmlOverlayMap.const_iterator* ConstIteratorFromCursorA(boost.foreach_detail_.auto_any_base* cursor)
	{
		NativeStd.KmlOverlayMap.const_iterator* result = (NativeStd.KmlOverlayMap.const_iterator*)cursor;
		return result;
	}

	internal static unsafe NativeStd.JnxOverlayDataIdSet** CursorAsPointerB(boost.foreach_detail_.auto_any_base* cursor)
	{
		NativeStd.JnxOverlayDataIdSet** result = (NativeStd.JnxOverlayDataIdSet**)cursor;
		return result;
	}

	internal static unsafe NativeStd.JnxOverlayDataIdSet* IdentityCursorB(NativeStd.JnxOverlayDataIdSet* set)
	{
		NativeStd.JnxOverlayDataIdSet* result = set;
		return result;
	}

	/// <summary>
	/// JNX version: goes through InitJnxOverlayEnd, so the iterator ends up at the end of the set.
	/// </summary>
	internal static unsafe NativeStd.JnxOverlayMap.const_iterator* AdvanceConstIteratorB(NativeStd.JnxOverlayMap.const_iterator* iterator, NativeStd.JnxOverlayDataIdSet* set)
	{
		AdvanceConstIteratorD(iterator, set);
		NativeStd.JnxOverlayMap.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// JNX version: goes through InitJnxOverlayBegin, so the iterator ends up at the beginning.
	/// </summary>
	internal static unsafe NativeStd.JnxOverlayMap.const_iterator* RetreatConstIteratorB(NativeStd.JnxOverlayMap.const_iterator* iterator, NativeStd.JnxOverlayDataIdSet* set)
	{
		RetreatConstIteratorD(iterator, set);
		NativeStd.JnxOverlayMap.const_iterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.JnxOverlayMap.const_iterator* ConstIteratorFromCursorB(boost.foreach_detail_.auto_any_base* cursor)
	{
		NativeStd.JnxOverlayMap.const_iterator* result = (NativeStd.JnxOverlayMap.const_iterator*)cursor;
		return result;
	}

	/// <summary>
	/// The int argument is ignored; the set pointer is returned as given.
	/// </summary>
	internal static unsafe NativeStd.KmlOverlayDataIdSet* IdentityIntCursorA(NativeStd.KmlOverlayDataIdSet* set, int tag)
	{
		NativeStd.KmlOverlayDataIdSet* result = set;
		return result;
	}

	/// <summary>
	/// Stores the set pointer itself, not a value it points to, as a 4-byte int in the cursor.
	/// </summary>
	internal static unsafe boost.detail.KmlOverlayPlainCursor* AssignPlainCursorA(boost.detail.KmlOverlayPlainCursor* cursor, NativeStd.KmlOverlayDataIdSet* set)
	{
		*(int*)cursor = (int)set;
		return cursor;
	}

	/// <summary>
	/// Reads back the pointer written by AssignPlainCursorA.
	/// </summary>
	internal static unsafe NativeStd.KmlOverlayDataIdSet* ReadPlainCursorA(boost.detail.KmlOverlayPlainCursor* cursor)
	{
		NativeStd.KmlOverlayDataIdSet* result = (NativeStd.KmlOverlayDataIdSet*)*(int*)cursor;
		return result;
	}

	internal static unsafe NativeStd.JnxOverlayDataIdSet* IdentityIntCursorB(NativeStd.JnxOverlayDataIdSet* set, int tag)
	{
		NativeStd.JnxOverlayDataIdSet* result = set;
		return result;
	}

	internal static unsafe boost.detail.JnxOverlayPlainCursor* AssignPlainCursorB(boost.detail.JnxOverlayPlainCursor* cursor, NativeStd.JnxOverlayDataIdSet* set)
	{
		*(int*)cursor = (int)set;
		return cursor;
	}

	internal static unsafe NativeStd.JnxOverlayDataIdSet* ReadPlainCursorB(boost.detail.JnxOverlayPlainCursor* cursor)
	{
		NativeStd.JnxOverlayDataIdSet* result = (NativeStd.JnxOverlayDataIdSet*)*(int*)cursor;
		return result;
	}

	/// <summary>
	/// End-of-set initialisation for KML overlays; the set pointer is reinterpreted as the map type
	/// InitKmlOverlayEnd expects.
	/// </summary>
	internal static unsafe NativeStd.KmlOverlayMap.const_iterator* AdvanceConstIteratorC(NativeStd.KmlOverlayMap.const_iterator* iterator, NativeStd.KmlOverlayDataIdSet* set)
	{
		InitKmlOverlayEnd((NativeStd.KmlOverlayMap*)set, iterator);
		NativeStd.KmlOverlayMap.const_iterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.KmlOverlayMap.const_iterator* RetreatConstIteratorC(NativeStd.KmlOverlayMap.const_iterator* iterator, NativeStd.KmlOverlayDataIdSet* set)
	{
		InitKmlOverlayBegin((NativeStd.KmlOverlayMap*)set, iterator);
		NativeStd.KmlOverlayMap.const_iterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.JnxOverlayMap.const_iterator* AdvanceConstIteratorD(NativeStd.JnxOverlayMap.const_iterator* iterator, NativeStd.JnxOverlayDataIdSet* set)
	{
		InitJnxOverlayEnd((NativeStd.JnxOverlayMap*)set, iterator);
		NativeStd.JnxOverlayMap.const_iterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.JnxOverlayMap.const_iterator* RetreatConstIteratorD(NativeStd.JnxOverlayMap.const_iterator* iterator, NativeStd.JnxOverlayDataIdSet* set)
	{
		InitJnxOverlayBegin((NativeStd.JnxOverlayMap*)set, iterator);
		NativeStd.JnxOverlayMap.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Reinterprets the rvalue holder as the set it wraps; no copy is made.
	/// </summary>
	internal static unsafe NativeStd.TrackIdSet* CastToSequenceBase(boost.foreach_detail_.TrackIdSetRvalue* holder)
	{
		NativeStd.TrackIdSet* result = (NativeStd.TrackIdSet*)holder;
		return result;
	}

	/// <summary>
	/// This group of type markers, down to NullMplDjz, carries no data: each returns null and
	/// ignores its arguments, so only the returned pointer types matter.
	/// </summary>
	internal static unsafe boost.TrackIdSetCheck* NullSequenceHandle(NativeStd.TrackIdSet* set)
	{
		boost.TrackIdSetCheck* result = null;
		return result;
	}

	internal static unsafe boost.mpl.NotArrayCheck* NullMplHandle(boost.TrackIdSetCheck* check)
	{
		boost.mpl.NotArrayCheck* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* NullMplAbt(NativeStd.TrackIdSet* set, int tag)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.AndCheck* NullMplDju(boost.mpl.NotArrayCheck* check, boost.mpl.ForeachMarker* marker)
	{
		boost.mpl.AndCheck* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.IsLightweightProxy* NullForeachDjv(NativeStd.TrackIdSet** set, boost_foreach_argument_dependent_lookup_hack hack)
	{
		boost.@foreach.IsLightweightProxy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.NotProxyCheck* NullMplDjw(boost.@foreach.IsLightweightProxy* check)
	{
		boost.mpl.NotProxyCheck* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.IsNoncopyable* NullForeachDjx(NativeStd.TrackIdSet** set, boost_foreach_argument_dependent_lookup_hack hack)
	{
		boost.@foreach.IsNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.mpl.OrCheck* NullMplDjy(boost.mpl.NotProxyCheck* left, boost.@foreach.IsNoncopyable* right)
	{
		boost.mpl.OrCheck* result = null;
		return result;
	}

	internal static unsafe boost.mpl.AndResultCheck* NullMplDjz(boost.mpl.AndCheck* left, boost.mpl.OrCheck* right)
	{
		boost.mpl.AndResultCheck* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* NullSequenceBeginC(NativeStd.TrackIdSet* sequence)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.TrackIdTypeTag* NullSequenceEndC(NativeStd.TrackIdSet* sequence, boost.mpl.EndSentinelSeed* seed)
	{
		boost.foreach_detail_.TrackIdTypeTag* result = null;
		return result;
	}

	/// <summary>
	/// Track id version of the end test, comparing the cursor storage read as tree const_iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsForeachDoneC(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.TrackIdTypeTag* tag)
	{
		bool result = TrackIdIteratorsEqual(ConstIteratorFromCursorC(cur), ConstIteratorFromCursorC(end));
		return result;
	}

	/// <summary>
	/// The same cursor bytes are incremented through the sorted-set iterator type.
	/// </summary>
	internal static unsafe void AdvanceForeachC(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.TrackIdTypeTag* tag)
	{
		IncrementTrackIdIterator((NativeStd.TrackIdSortedSet.iterator*)ConstIteratorFromCursorC(cur));
	}

	/// <summary>
	/// The same cursor bytes are read through the list const_iterator type to get the current track
	/// id.
	/// </summary>
	internal static unsafe gdb.TrackId_t* GetForeachTrackId(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.TrackIdTypeTag* tag)
	{
		gdb.TrackId_t* result = GetTrackIdFromConstIterator((NativeStd.TrackIdList.const_iterator*)ConstIteratorFromCursorC(cur));
		return result;
	}

	/// <summary>
	/// Copies the held track set pointer into the cursor, as AssignForeachCursorA does for KML
	/// sets.
	/// </summary>
	internal static unsafe boost.foreach_detail_.TrackIdCursor* AssignForeachCursorC(boost.foreach_detail_.TrackIdCursor* cursor, NativeStd.TrackIdSet** set)
	{
		*(int*)cursor = *(int*)set;
		return cursor;
	}

	internal static unsafe NativeStd.TrackIdSet** CursorAsPointerC(boost.foreach_detail_.auto_any_base* cursor)
	{
		NativeStd.TrackIdSet** result = (NativeStd.TrackIdSet**)cursor;
		return result;
	}

	internal static unsafe NativeStd.TrackIdSet* IdentityCursorC(NativeStd.TrackIdSet* set)
	{
		NativeStd.TrackIdSet* result = set;
		return result;
	}

	/// <summary>
	/// Binds the iterator to the tree's leftmost node through AdvanceIteratorRange and
	/// RebindIteratorToFirst.
	/// </summary>
	internal static unsafe NativeStd.TrackIdTree.const_iterator* AdvanceConstIteratorE(NativeStd.TrackIdTree.const_iterator* iterator, NativeStd.TrackIdSet* set)
	{
		AdvanceIteratorRange(iterator, set);
		NativeStd.TrackIdTree.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Binds the iterator to the node pointer stored at byte offset 24 of the tree, through
	/// RetreatIteratorRange and RebindIteratorToLast.
	/// </summary>
	internal static unsafe NativeStd.TrackIdTree.const_iterator* RetreatConstIteratorE(NativeStd.TrackIdTree.const_iterator* iterator, NativeStd.TrackIdSet* set)
	{
		RetreatIteratorRange(iterator, set);
		NativeStd.TrackIdTree.const_iterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.TrackIdTree.const_iterator* ConstIteratorFromCursorC(boost.foreach_detail_.auto_any_base* cursor)
	{
		NativeStd.TrackIdTree.const_iterator* result = (NativeStd.TrackIdTree.const_iterator*)cursor;
		return result;
	}

	internal static unsafe NativeStd.TrackIdSet* IdentityIntCursorC(NativeStd.TrackIdSet* set, int tag)
	{
		NativeStd.TrackIdSet* result = set;
		return result;
	}

	internal static unsafe boost.detail.TrackIdPlainCursor* AssignPlainCursorC(boost.detail.TrackIdPlainCursor* cursor, NativeStd.TrackIdSet* set)
	{
		*(int*)cursor = (int)set;
		return cursor;
	}

	internal static unsafe NativeStd.TrackIdSet* ReadPlainCursorC(boost.detail.TrackIdPlainCursor* cursor)
	{
		NativeStd.TrackIdSet* result = (NativeStd.TrackIdSet*)*(int*)cursor;
		return result;
	}

	internal static unsafe NativeStd.TrackIdTree.const_iterator* AdvanceIteratorRange(NativeStd.TrackIdTree.const_iterator* iterator, NativeStd.TrackIdSet* set)
	{
		RebindIteratorToFirst((NativeStd.TrackIdTree*)set, iterator);
		NativeStd.TrackIdTree.const_iterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.TrackIdTree.const_iterator* RetreatIteratorRange(NativeStd.TrackIdTree.const_iterator* iterator, NativeStd.TrackIdSet* set)
	{
		RebindIteratorToLast((NativeStd.TrackIdTree*)set, iterator);
		NativeStd.TrackIdTree.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// GetTrackIdTreeLeftmost returns the address of a pointer field; its 4-byte value is the node
	/// used.
	/// </summary>
	internal static unsafe NativeStd.TrackIdTree.const_iterator* RebindIteratorToFirst(NativeStd.TrackIdTree* tree, NativeStd.TrackIdTree.const_iterator* iterator)
	{
		InitTrackIdIteratorNode(iterator, *(int*)GetTrackIdTreeLeftmost(tree), tree);
		NativeStd.TrackIdTree.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Uses the node pointer stored at byte offset 24 of the tree.
	/// </summary>
	internal static unsafe NativeStd.TrackIdTree.const_iterator* RebindIteratorToLast(NativeStd.TrackIdTree* tree, NativeStd.TrackIdTree.const_iterator* iterator)
	{
		InitTrackIdIteratorNode(iterator, *(int*)((nint)tree + 24), tree);
		NativeStd.TrackIdTree.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Computed in double arithmetic, so an AngleDivisor of zero gives infinity or NaN rather than
	/// an exception. For example, ScaleNumerator 360 and AngleDivisor 90 give 360 / 180 = 2.0. Both
	/// this method and ComputeAngleStep must be called again after AngleDivisor changes.
	/// </summary>
	internal static void ComputeScaleFactor3()
	{
		ScaleFactor3 = ScaleNumerator / (2.0 * AngleDivisor);
	}

	/// <summary>
	/// For example, AngleDivisor 4 gives a step of 45.
	/// </summary>
	internal static void ComputeAngleStep()
	{
		AngleStep = 180.0 / AngleDivisor;
	}

	/// <summary>
	/// True only for instances of ListFolderTag_t or types derived from it; a null group gives
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsListFolderTag(DisplayGroup_t aGroup)
	{
		ListFolderTag_t listFolderTag = null;
		listFolderTag = aGroup as ListFolderTag_t;
		bool result = listFolderTag != null;
		return result;
	}

	/// <summary>
	/// The dataset argument is not read; the database comes from the global selection.
	/// </summary>
	internal static unsafe Database_t* GetDisplayDatabase(GdbRenderDataset_t* dataset)
	{
		Database_t* result = GetSelection().DisplayDatabase();
		return result;
	}

	internal static unsafe SelectionIntf_t* GetSelectionInterface(GdbRenderDataset_t* dataset)
	{
		SelectionIntf_t* result = GetSelection().SelectionIntf();
		return result;
	}

	internal static unsafe map.SubselectionIntf_t* GetSubselectionInterface(GdbRenderDataset_t* dataset)
	{
		map.SubselectionIntf_t* result = (map.SubselectionIntf_t*)GetSubselection();
		return result;
	}

	/// <summary>
	/// The dataset argument is not read; the data comes from the global active data instance.
	/// </summary>
	internal static unsafe ActiveData_t* GetActiveData(GdbRenderDataset_t* dataset)
	{
		ActiveData_t* result = GetActiveDataInstance().ActiveData();
		return result;
	}

	/// <summary>
	/// The filter argument is not read. The result is true exactly when the waypoint's type is
	/// rejected by IsValidWaypointType.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PassesWaypointFilter(UserWaypointFilter_t* filter, WaypointId_t* aWaypointId)
	{
		bool result = !IsValidWaypointType(GetWaypointType(aWaypointId));
		return result;
	}

	/// <summary>
	/// Also the pen colour for DrawLeaderLine.
	/// </summary>
	internal static Color GetTrackBackgroundColor()
	{
		Color result = Color.FromArgb(178, 193, 224);
		return result;
	}

	internal static Color GetDarkBlueColor()
	{
		Color result = Color.FromArgb(0, 51, 153);
		return result;
	}

	/// <summary>
	/// Progress bar outline colour when the item has no error.
	/// </summary>
	internal static Color GetPaleGreenColor()
	{
		Color result = Color.FromArgb(205, 255, 205);
		return result;
	}

	/// <summary>
	/// Progress bar fill colour when the item has no error.
	/// </summary>
	internal static Color GetGreenColor()
	{
		Color result = Color.FromArgb(11, 183, 39);
		return result;
	}

	/// <summary>
	/// Highlight band colour in DrawProgressGradient when the item is neither focused-selected nor
	/// in error.
	/// </summary>
	internal static Color GetLightGreenColor()
	{
		Color result = Color.FromArgb(148, 243, 154);
		return result;
	}

	/// <summary>
	/// Builds a closed rounded rectangle from four 3x3 corner arcs, clockwise from the top-left.
	/// The right and bottom arcs are pulled in by the corner size plus a 1-unit inset, so the
	/// figure stays one unit inside aRight and aBottom. Example: (0, 0, 100, 10) puts the right
	/// arcs at x = 96 and the bottom arcs at y = 6, so the figure spans 0..99 by 0..9. When the
	/// width is under 4, the right-hand arcs start left of the left-hand ones.
	/// </summary>
	internal static GraphicsPath BuildRoundedRectPath(float aLeft, float aTop, float aRight, float aBottom)
	{
		float cornerSize;
		GraphicsPath graphicsPath = null;
		cornerSize = 3f;
		float inset = 1f;
		graphicsPath = new GraphicsPath();
		graphicsPath.AddArc(aLeft, aTop, cornerSize, cornerSize, 180f, 90f);
		graphicsPath.AddArc((float)((double)aRight - (double)cornerSize - (double)inset), aTop, cornerSize, cornerSize, 270f, 90f);
		graphicsPath.AddArc((float)((double)aRight - (double)cornerSize - (double)inset), (float)((double)aBottom - (double)cornerSize - (double)inset), cornerSize, cornerSize, 0f, 90f);
		graphicsPath.AddArc(aLeft, (float)((double)aBottom - (double)cornerSize - (double)inset), cornerSize, cornerSize, 90f, 90f);
		graphicsPath.CloseFigure();
		GraphicsPath result = graphicsPath;
		return result;
	}

	/// <summary>
	/// Keeps the left edge and scales only the width by aWidthPercentage. Example: width 200 at 25
	/// gives a right edge at X + 50; 100 gives the full outline.
	/// </summary>
	internal static GraphicsPath BuildRoundedRectPath(ref RectangleF aProgressPath, int aWidthPercentage)
	{
		GraphicsPath result;
		float width = (float)((double)aProgressPath.Width * (float)aWidthPercentage / 100.0);
		result = BuildRoundedRectPath(aProgressPath.X, aProgressPath.Y, (float)((double)aProgressPath.X + (double)width), (float)((double)aProgressPath.Y + (double)aProgressPath.Height));
		return result;
	}

	/// <summary>
	/// Draws a horizontal line from LeaderLineMargin right of the text to LeaderLineMargin before
	/// the area's right edge, one pen width above the text's vertical middle.
	/// </summary>
	internal static void DrawLeaderLine(Graphics aGraphics, ref RectangleF aDrawingArea, ref RectangleF aTextBounds)
	{
		Pen pen = null;
		float penWidth = 1f;
		PointF lineStart = new PointF((float)((double)aTextBounds.Right + (float)LeaderLineMargin), (float)((double)aTextBounds.Y + (double)aTextBounds.Height / 2.0 - (double)penWidth));
		PointF lineEnd = new PointF((float)((double)aDrawingArea.Right - (float)LeaderLineMargin), lineStart.Y);
		pen = new Pen(GetTrackBackgroundColor(), penWidth);
		// When the text leaves no room between the margins, nothing is drawn, but the pen is still
		// disposed below.
		if (lineStart.X < lineEnd.X)
		{
			aGraphics.DrawLine(pen, lineStart, lineEnd);
		}

		pen.Dispose();
	}

	/// <summary>
	/// Overlays a 25-unit highlight band whose right edge sits at HighlightProgressValue / Maximum
	/// of the bar width: fade-in over [h-25, h-15], solid glow over [h-15, h-10], fade-out over
	/// [h-10, h]. Each piece is clipped to the filled part, DisplayValue / Maximum of the width.
	/// The divisions are in float, so a zero Maximum does not throw here.
	/// </summary>
	internal static void DrawProgressGradient(Graphics aGraphics, ref RectangleF aProgressBounds, RenderUtilItem_t aItem)
	{
		Color progressColor;
		Color transparentColor;
		RectangleF progressRect;
		RectangleF fadeOutRect;
		RectangleF fadeInRect;
		RectangleF glowRect;
		SizeF glowSize = new SizeF(5f, ProgressBarHeight);
		// (25 - 5) / 2 gives each fade a width of 10.
		SizeF fadeSize = new SizeF((float)((25.0 - (double)glowSize.Width) / 2.0), glowSize.Height);
		float highlightOffset = (float)((double)aProgressBounds.Width * (float)aItem.ProgressControl.HighlightProgressValue / (float)aItem.ProgressControl.Maximum);
		float progressWidth = (float)((double)aProgressBounds.Width * (float)aItem.ProgressControl.DisplayValue / (float)aItem.ProgressControl.Maximum);
		PointF fadeOutLocation = new PointF((float)((double)aProgressBounds.X + (double)highlightOffset - (double)fadeSize.Width), aProgressBounds.Y);
		PointF glowLocation = fadeOutLocation;
		glowLocation.X = (float)((double)glowLocation.X - (double)glowSize.Width);
		PointF fadeInLocation = glowLocation;
		fadeInLocation.X = (float)((double)fadeInLocation.X - (double)fadeSize.Width);
		glowRect = new RectangleF(glowLocation, glowSize);
		fadeInRect = new RectangleF(fadeInLocation, fadeSize);
		fadeOutRect = new RectangleF(fadeOutLocation, fadeSize);
		progressRect = new RectangleF(aProgressBounds.X, aProgressBounds.Y, progressWidth, aProgressBounds.Height);
		// Clipping example: width 200, Maximum 100, highlight 50, display 40 give h = 100 and a
		// filled width of 80. The fade-in shrinks to [75, 80], and the glow and fade-out become
		// empty and are skipped.
		glowRect = RectangleF.Intersect(glowRect, progressRect);
		fadeInRect = RectangleF.Intersect(fadeInRect, progressRect);
		fadeOutRect = RectangleF.Intersect(fadeOutRect, progressRect);
		// A focused selected item draws white, an error draws red, anything else draws light
		// green; the glow colour below follows the same rule.
		if (aItem.IsSelected && aItem.HasFocus)
		{
			progressColor = Color.White;
		}
		else if (aItem.ProgressControl.Error)
		{
			progressColor = Color.Red;
		}
		else
		{
			progressColor = GetLightGreenColor();
		}

		// Same colour at alpha 0, so the gradients fade to invisible instead of to black.
		transparentColor = Color.FromArgb(0, progressColor.R, progressColor.G, progressColor.B);
		if (!glowRect.IsEmpty)
		{
			Color glowColor;
			if (aItem.IsSelected && aItem.HasFocus)
			{
				glowColor = Color.White;
			}
			else if (aItem.ProgressControl.Error)
			{
				glowColor = Color.Red;
			}
			else
			{
				glowColor = GetLightGreenColor();
			}

			SolidBrush solidBrush = new SolidBrush(glowColor);
			aGraphics.FillRectangle(solidBrush, glowRect);
			solidBrush.Dispose();
		}

		if (!fadeInRect.IsEmpty)
		{
			// The gradient points differ only in x, so the fade runs left to right: transparent at
			// the left edge, full colour at the right.
			PointF gradientEnd = new PointF(fadeInRect.Right, 0f);
			PointF gradientStart = new PointF(fadeInRect.X, 0f);
			LinearGradientBrush fadeInBrush = new LinearGradientBrush(gradientStart, gradientEnd, transparentColor, progressColor);
			aGraphics.FillRectangle(fadeInBrush, fadeInRect);
			fadeInBrush.Dispose();
		}

		if (!fadeOutRect.IsEmpty)
		{
			PointF gradientEnd = new PointF(fadeOutRect.Right, 0f);
			PointF gradientStart = new PointF(fadeOutRect.X, 0f);
			// Reversed colours: full colour on the left fading to transparent at the band's right
			// edge.
			LinearGradientBrush fadeOutBrush = new LinearGradientBrush(gradientStart, gradientEnd, progressColor, transparentColor);
			aGraphics.FillRectangle(fadeOutBrush, fadeOutRect);
			fadeOutBrush.Dispose();
		}
	}

	/// <summary>
	/// Places the bar ProgressBarTopMargin below the text, inset by the left and right margins and
	/// ProgressBarHeight tall. The drawing order is fill, then highlight band, then outline last so
	/// the outline stays on top.
	/// </summary>
	internal static void DrawProgressBar(Graphics aGraphics, ref RectangleF aDrawingArea, ref RectangleF aTextBounds, RenderUtilItem_t aItem)
	{
		GraphicsPath progressPath;
		GraphicsPath outlinePath;
		Brush brush;
		Pen pen = null;
		int percentage;
		RectangleF rect = aDrawingArea;
		rect.X = (float)((double)rect.X + (float)ProgressBarLeftMargin);
		rect.Y = (float)((double)aTextBounds.Bottom + (float)ProgressBarTopMargin);
		rect.Width = (float)((double)rect.Width - (float)(ProgressBarLeftMargin + ProgressBarRightMargin));
		rect.Height = ProgressBarHeight;
		Color outlineColor;
		// An error switches the outline to pink and the fill to red.
		if (aItem.ProgressControl.Error)
		{
			outlineColor = Color.Pink;
		}
		else
		{
			outlineColor = GetPaleGreenColor();
		}

		pen = new Pen(outlineColor, 1f);
		Color fillColor;
		if (aItem.ProgressControl.Error)
		{
			fillColor = Color.Red;
		}
		else
		{
			fillColor = GetGreenColor();
		}

		brush = new SolidBrush(fillColor);
		// Integer arithmetic that truncates, e.g. 37 of 120 gives 3700 / 120 = 30; Maximum must be
		// non-zero or the division throws.
		percentage = aItem.ProgressControl.DisplayValue * 100 / aItem.ProgressControl.Maximum;
		outlinePath = BuildRoundedRectPath(ref rect, 100);
		progressPath = BuildRoundedRectPath(ref rect, percentage);
		aGraphics.FillPath(brush, progressPath);
		DrawProgressGradient(aGraphics, ref rect, aItem);
		aGraphics.DrawPath(pen, outlinePath);
		pen.Dispose();
		brush.Dispose();
		outlinePath.Dispose();
		progressPath.Dispose();
	}

	/// <summary>
	/// Recurses to the root first, so the outermost ancestor's column is drawn leftmost. Each level
	/// that is not its parent's last child gets a full-height dotted vertical line centred in a
	/// column BranchIndentWidth wide. Every level shifts aDrawingArea right by one column, whether
	/// or not it drew a line.
	/// </summary>
	internal static void DrawTreeConnectors(Graphics aGraphics, ref RectangleF aDrawingArea, RenderUtilItem_t aItem)
	{
		// Recursion stops at a null item or at eNone, so ancestors above an eNone item get no
		// column and no indent.
		if (aItem == null || aItem.BranchStyle == RenderUtilItem_t.BranchStyle_t.eNone)
		{
			return;
		}

		DrawTreeConnectors(aGraphics, ref aDrawingArea, aItem.Parent);
		if (!aItem.IsLastChild)
		{
			float penWidth = 1f;
			// Centres the 1-unit line in its column; for example, an indent of 16 gives an offset
			// of (16 - 1) / 2 = 7.5.
			float lineOffset = (float)(((double)BranchIndentWidth - (double)penWidth) / 2.0);
			PointF lineTop = new PointF((float)((double)aDrawingArea.X + (double)lineOffset), aDrawingArea.Y);
			PointF lineBottom = new PointF(lineTop.X, aDrawingArea.Bottom);
			Pen pen = new Pen(Color.Gray, penWidth);
			try
			{
				pen.DashStyle = DashStyle.Dot;
				aGraphics.DrawLine(pen, lineTop, lineBottom);
			}
			finally
			{
				pen.Dispose();
			}
		}

		aDrawingArea.X = (float)((double)aDrawingArea.X + (float)BranchIndentWidth);
		aDrawingArea.Width = (float)((double)aDrawingArea.Width - (float)BranchIndentWidth);
	}

	/// <summary>
	/// Draws ancestor columns through DrawTreeConnectors on the parent, then this item's own
	/// connector in the next column. It then draws the glyph and shifts the area past the column,
	/// so the caller's later drawing starts after the branch.
	/// </summary>
	internal static void DrawBranchLine(Graphics aGraphics, ref RectangleF aDrawingArea, RenderUtilItem_t aItem)
	{
		DrawTreeConnectors(aGraphics, ref aDrawingArea, aItem.Parent);
		float penWidth = 1f;
		float lineOffset = (float)(((double)BranchIndentWidth - (double)penWidth) / 2.0);
		PointF topPoint = new PointF((float)((double)aDrawingArea.X + (double)lineOffset), aDrawingArea.Y);
		PointF middlePoint = new PointF(topPoint.X, (float)((double)topPoint.Y + (double)aDrawingArea.Height / 2.0));
		PointF bottomPoint = new PointF(topPoint.X, aDrawingArea.Bottom);
		PointF branchEnd = new PointF((float)((double)aDrawingArea.X + (float)BranchIndentWidth), middlePoint.Y);
		Pen pen = new Pen(Color.Gray, penWidth);
		try
		{
			pen.DashStyle = DashStyle.Dot;
			// eTopToMiddle ends the vertical at the row's middle, eTopToBottom runs it full
			// height, and eMiddleToBottom starts it at the middle. Any other style, eNone
			// included, draws no vertical segment.
			switch (aItem.BranchStyle)
			{
				case RenderUtilItem_t.BranchStyle_t.eTopToMiddle:
					aGraphics.DrawLine(pen, topPoint, middlePoint);
					break;
				case RenderUtilItem_t.BranchStyle_t.eTopToBottom:
					aGraphics.DrawLine(pen, topPoint, bottomPoint);
					break;
				case RenderUtilItem_t.BranchStyle_t.eMiddleToBottom:
					aGraphics.DrawLine(pen, middlePoint, bottomPoint);
					break;
			}

			// The horizontal stub from the middle to the next column's start is drawn for every
			// style.
			aGraphics.DrawLine(pen, middlePoint, branchEnd);
			if (aItem.Glyph != RenderUtilItem_t.Glyph_t.eNone)
			{
				aItem.DrawGlyph(aGraphics);
			}

			aDrawingArea.X = (float)((double)aDrawingArea.X + (float)BranchIndentWidth);
			aDrawingArea.Width = (float)((double)aDrawingArea.Width - (float)BranchIndentWidth);
		}
		finally
		{
			pen.Dispose();
		}
	}
}
