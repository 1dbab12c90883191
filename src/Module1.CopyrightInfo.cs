using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Builds a checked iterator over a vector laid out as ReserveCapacity leaves it: offset 12
	/// holds the first element and offset 16 the end of the used part. A position is accepted when
	/// first &lt;= _Ptr &lt;= end, so an iterator equal to end is valid. For example, with three
	/// 28-byte elements the end lies 84 bytes past first; _Ptr at first+84 passes, but first+112 is
	/// reported.
	/// </summary>
	internal static unsafe NativeStd.DateBase* SetIteratorPointer(NativeStd.DateBase* a, NativeStd.NativeString* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		// The iterator base is reset before any check, so the iterator starts detached from any
		// container.
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
		// The null test comes first, and || short-circuits, so the two offset reads never touch a
		// null container.
		if (_Pvector == null || *(NativeStd.NativeString**)((byte*)_Pvector + 12) > _Ptr || !(_Ptr <= *(NativeStd.NativeString**)((byte*)_Pvector + 16)))
		{
			_invalid_parameter_noinfo();
		}
		// The iterator is linked to its container before the position is stored at offset 4.
		AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pvector);
		*(NativeStd.NativeString**)((byte*)a + 4) = _Ptr;
		return a;
	}

	/// <summary>
	/// Reuses SetIteratorPointer on the same memory, viewed through the value-iterator type, and
	/// returns a for chaining.
	/// </summary>
	internal static unsafe NativeStd.DateValue* SetIteratorPointerReturn(NativeStd.DateValue* a, NativeStd.NativeString* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		SetIteratorPointer((NativeStd.DateBase*)a, _Ptr, _Pvector);
		return a;
	}

	/// <summary>
	/// Positions b on the vector's first element, the pointer at offset 12. b is filled in place
	/// and returned.
	/// </summary>
	internal static unsafe NativeStd.DateValue* GetBeginIterator(NativeStd.EntryVector* a, NativeStd.DateValue* b)
	{
		SetIteratorPointerReturn(b, *(NativeStd.NativeString**)((byte*)a + 12), (NativeStd._Container_base_aux*)a);
		NativeStd.DateValue* result = b;
		return result;
	}

	/// <summary>
	/// The allocator carries no state here, so assigning copies nothing and only a is returned.
	/// </summary>
	internal static unsafe NativeStd.AllocatorHolder* AssignAllocator(NativeStd.AllocatorHolder* a, NativeStd.NameAllocator* b)
	{
		return a;
	}

	internal static unsafe NativeStd.NameAllocator* AssignAllocatorOperator(NativeStd.NameAllocator* a, NativeStd.NameAllocator* b)
	{
		return a;
	}

	/// <summary>
	/// Returns the same allocator pointer; no copy is made.
	/// </summary>
	internal static unsafe NativeStd.NameAllocator* GetAllocator(NativeStd.NameAllocator* a)
	{
		return a;
	}

	/// <summary>
	/// The constant is above zero, so the first branch is always taken and the fallback of 1 is
	/// never reached.
	/// </summary>
	internal static unsafe uint GetMaxSize(NativeStd.NameAllocator* a)
	{
		uint num = 153391689u;
		uint num2;
		if (0u < num)
		{
			num2 = num;
		}
		else
		{
			num2 = 1u;
		}
		uint num3 = num2;
		return num3;
	}

	/// <summary>
	/// The allocator lives at offset 8 of the vector, so the container's limit is simply the
	/// allocator's limit.
	/// </summary>
	internal static unsafe uint GetContainerMaxSize(NativeStd.EntryVector* a)
	{
		uint num = GetMaxSize((NativeStd.NameAllocator*)((byte*)a + 8));
		return num;
	}

	/// <summary>
	/// Reserves room for _Count strings through AllocateArray; the allocator argument a is not
	/// consulted.
	/// </summary>
	internal static unsafe NativeStd.NativeString* AllocateNodes(NativeStd.NameAllocator* a, uint _Count)
	{
		NativeStd.NativeString* ptr = AllocateArray<NativeStd.NativeString>(_Count, null);
		return ptr;
	}

	/// <summary>
	/// All three pointers (first at 12, end at 16, capacity end at 20) are zeroed first, so a zero
	/// request leaves an empty vector. On success, first and end both point at the new block, and
	/// capacity end is first + _Capacity*28. For example, 4 elements give a capacity end 112 bytes
	/// past first, with the vector empty but able to hold four.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReserveCapacity(NativeStd.EntryVector* a, uint _Capacity)
	{
		*(int*)((byte*)a + 12) = 0;
		*(int*)((byte*)a + 16) = 0;
		*(int*)((byte*)a + 20) = 0;
		// A zero request allocates nothing and is the only path that returns false.
		if (_Capacity == 0u)
		{
			return false;
		}
		// Requests above the allocator's maximum go to ThrowLengthError instead of allocating. The pointers
		// stay zeroed, and the method still returns true on that path.
		if (GetContainerMaxSize(a) < _Capacity)
		{
			ThrowLengthError();
		}
		else
		{
			*(NativeStd.NativeString**)((byte*)a + 12) = AllocateNodes((NativeStd.NameAllocator*)((byte*)a + 8), _Capacity);
			*(NativeStd.NativeString**)((byte*)a + 16) = *(NativeStd.NativeString**)((byte*)a + 12);
			*(NativeStd.NativeString**)((byte*)a + 20) = (NativeStd.NativeString*)((byte*)*(NativeStd.NativeString**)((byte*)a + 12) + _Capacity * 28);
		}
		return true;
	}

	/// <summary>
	/// Treats the first int as a flag: any nonzero value counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasCustomDrawTypes(mpl.CustomDrawTypes_t* a)
	{
		bool result = *(int*)a != 0;
		return result;
	}

	/// <summary>
	/// Returns the address of the string storage embedded at offset 32, not a copy.
	/// </summary>
	internal static unsafe NativeStd.zz* GetProductDirStrings(tdb.ProductDir_t* a)
	{
		NativeStd.zz* result = (NativeStd.zz*)((byte*)a + 32);
		return result;
	}

	/// <summary>
	/// Hands over the exception object itself, viewed as its Exception_t base at offset 0.
	/// </summary>
	internal static unsafe void ThrowProductNotFound(tdb.ProductDir_t.ProductNotFound_t* a)
	{
		ThrowException((Globals.Exception_t*)a);
	}

	/// <summary>
	/// Device fields live at fixed offsets. The id is copied with awoz, while model, version and
	/// info go through AccessPointerSlotString slots at 44, 48 and 52.
	/// </summary>
	internal static unsafe void SetDeviceId(usg.DevicesInfoData_t* a, NativeStd.NativeString* aDeviceId)
	{
		CopyNativeStringValue((NativeStd.NativeString*)((byte*)a + 16), aDeviceId);
	}

	internal static unsafe void SetDeviceModel(usg.DevicesInfoData_t* a, NativeStd.NativeString* aDeviceModel)
	{
		AccessPointerSlotString((Globals.PointerSlot*)((byte*)a + 44), aDeviceModel);
	}

	internal static unsafe void SetSoftwareVersion(usg.DevicesInfoData_t* a, NativeStd.NativeString* aSoftwareVersion)
	{
		AccessPointerSlotString((Globals.PointerSlot*)((byte*)a + 48), aSoftwareVersion);
	}

	internal static unsafe void SetDeviceInfo(usg.DevicesInfoData_t* a, NativeStd.NativeString* aDeviceInfo)
	{
		AccessPointerSlotString((Globals.PointerSlot*)((byte*)a + 52), aDeviceInfo);
	}

	/// <summary>
	/// Map fields are written at fixed offsets. Plain values are stored directly, strings go
	/// through awoz or AccessPointerSlotString, and flags through AssignOptionalBoolFlag.
	/// </summary>
	internal static unsafe void SetMapProductId(usg.MapsInfoData_t* a, long aMapProductId)
	{
		*(long*)((byte*)a + 16) = aMapProductId;
	}

	/// <summary>
	/// The family id occupies the four bytes after the 8-byte product id at 16..23.
	/// </summary>
	internal static unsafe void SetFamilyId(usg.MapsInfoData_t* a, int aFamilyId)
	{
		*(int*)((byte*)a + 24) = aFamilyId;
	}

	/// <summary>
	/// The name is copied into storage inlined at offset 28, whereas version, origin and type use
	/// pointer slots.
	/// </summary>
	internal static unsafe void SetMapName(usg.MapsInfoData_t* a, NativeStd.NativeString* aMapName)
	{
		CopyNativeStringValue((NativeStd.NativeString*)((byte*)a + 28), aMapName);
	}

	internal static unsafe void SetMapVersion(usg.MapsInfoData_t* a, NativeStd.NativeString* aVersion)
	{
		AccessPointerSlotString((Globals.PointerSlot*)((byte*)a + 56), aVersion);
	}

	internal static unsafe void SetIsDem(usg.MapsInfoData_t* a, bool* aIsDem)
	{
		AssignOptionalBoolFlag((Globals.NativeFlag2*)((byte*)a + 64), aIsDem);
	}

	internal static unsafe void SetMapOrigin(usg.MapsInfoData_t* a, NativeStd.NativeString* aOrigin)
	{
		AccessPointerSlotString((Globals.PointerSlot*)((byte*)a + 68), aOrigin);
	}

	internal static unsafe void SetMapType(usg.MapsInfoData_t* a, NativeStd.NativeString* aType)
	{
		AccessPointerSlotString((Globals.PointerSlot*)((byte*)a + 72), aType);
	}

	internal static unsafe void SetIsCustomDrawnMap(usg.MapsInfoData_t* a, bool* aIsCustomDrawnMap)
	{
		AssignOptionalBoolFlag((Globals.NativeFlag2*)((byte*)a + 76), aIsCustomDrawnMap);
	}

	/// <summary>
	/// Returns the address of the list embedded at offset 76 of the client, so changes through it
	/// affect the client.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotList* GetBaseStationList(bsm.BaseStationClient_t* a)
	{
		NativeStd.ContactSnapshotList* result = (NativeStd.ContactSnapshotList*)((byte*)a + 76);
		return result;
	}

	/// <summary>
	/// The shared_count sits at offset 4, after the raw object pointer at offset 0 that
	/// GetMapsInfoData reads. Releasing the count leaves offset 0 unchanged.
	/// </summary>
	internal static unsafe void ReleaseMapsInfoPointer(boost.MapsInfoSharedPtr* a)
	{
		ReleaseSharedCount((boost.detail.shared_count*)((byte*)a + 4));
	}

	/// <summary>
	/// Same layout as the maps holder: raw pointer at 0, shared count at 4.
	/// </summary>
	internal static unsafe void ReleaseDevicesInfoPointer(boost.DevicesInfoSharedPtr* a)
	{
		ReleaseSharedCount((boost.detail.shared_count*)((byte*)a + 4));
	}

	/// <summary>
	/// Does nothing unless the IsManagedObjectNotNull/awtf check passes. Otherwise it uses the screen that
	/// Screen.FromRectangle picks for the rectangle, which is the one with the largest overlap or
	/// the nearest one, and passes that screen's full bounds size to StoreMainWindowScreenSize.
	/// </summary>
	internal static void MoveToScreenContaining(Rectangle aScreenBoundsRect)
	{
		Screen screen = null;
		if (!IsManagedObjectNotNull(GetUserDataEditor()))
		{
			return;
		}
		screen = Screen.FromRectangle(aScreenBoundsRect);
		Rectangle bounds = screen.Bounds;
		StoreMainWindowScreenSize(bounds.Width, bounds.Height);
	}

	/// <summary>
	/// Any nonzero first int counts as holding a value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasValue(Globals.aae* a)
	{
		bool result = *(int*)a != 0;
		return result;
	}

	/// <summary>
	/// Begin is the leftmost node, taken from the head node's left link by GetLeftmostNode.
	/// </summary>
	internal static unsafe NativeStd.zv.const_iterator* GetBeginConstIterator(NativeStd.zv* a, NativeStd.zv.const_iterator* b)
	{
		ResetIterator(b, *GetLeftmostNode(a), a);
		NativeStd.zv.const_iterator* result = b;
		return result;
	}

	/// <summary>
	/// The end iterator holds the head node at offset 24 itself, which DereferenceConstIterator
	/// refuses to read through.
	/// </summary>
	internal static unsafe NativeStd.zv.const_iterator* GetEndConstIterator(NativeStd.zv* a, NativeStd.zv.const_iterator* b)
	{
		ResetIterator(b, *(NativeStd.aav._Node**)((byte*)a + 24), a);
		NativeStd.zv.const_iterator* result = b;
		return result;
	}

	internal static unsafe NativeStd.aap* GetIteratorValue(NativeStd.zv.const_iterator* a)
	{
		NativeStd.aap* result = DereferenceConstIterator(a);
		return result;
	}

	/// <summary>
	/// Advances in place and returns the same iterator, so calls chain like a prefix increment.
	/// </summary>
	internal static unsafe NativeStd.zv.const_iterator* IncrementConstIterator5(NativeStd.zv.const_iterator* a)
	{
		AdvanceIterator2(a);
		NativeStd.zv.const_iterator* result = a;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NotEqualConstIterators(NativeStd.zv.const_iterator* a, NativeStd.zv.const_iterator* _Right)
	{
		bool result = !EqualConstIterators(a, _Right);
		return result;
	}

	/// <summary>
	/// The managed object pointer is the first word of the shared pointer.
	/// </summary>
	internal static unsafe usg.MapsInfoData_t* GetMapsInfoData(boost.MapsInfoSharedPtr* a)
	{
		usg.MapsInfoData_t* result = *(usg.MapsInfoData_t**)a;
		return result;
	}

	/// <summary>
	/// The value holder begins with the set itself, so a plain cast yields it.
	/// </summary>
	internal static unsafe NativeStd.CopyrightInfoSet* GetForeachContainer(boost.foreach_detail_.CopyrightForeachValueHolder* a)
	{
		NativeStd.CopyrightInfoSet* result = (NativeStd.CopyrightInfoSet*)a;
		return result;
	}

	internal static unsafe usg.DevicesInfoData_t* GetDevicesInfoData(boost.DevicesInfoSharedPtr* a)
	{
		usg.DevicesInfoData_t* result = *(usg.DevicesInfoData_t**)a;
		return result;
	}

	/// <summary>
	/// The head node at offset 24 is not a real element; its left link leads to the smallest node.
	/// </summary>
	internal static unsafe NativeStd.aav._Node** GetLeftmostNode(NativeStd.zv* a)
	{
		NativeStd.aav._Node** result = GetLeftNode(*(NativeStd.aav._Node**)((byte*)a + 24));
		return result;
	}

	/// <summary>
	/// The node is stored at offset 4 before the null-container check, and the container is adopted
	/// only after that check.
	/// </summary>
	internal static unsafe NativeStd.zv.const_iterator* ResetIterator(NativeStd.zv.const_iterator* a, NativeStd.aav._Node* _Pnode, NativeStd.zv* _Plist)
	{
		ConstructTreeIteratorBase((NativeStd.abj*)a);
		*(NativeStd.aav._Node**)((byte*)a + 4) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
		return a;
	}

	/// <summary>
	/// Two checks guard the read: the iterator must be bound to a container, and it must not sit on
	/// the head node, which stands for end.
	/// </summary>
	internal static unsafe NativeStd.aap* DereferenceConstIterator(NativeStd.zv.const_iterator* a)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		if (*(NativeStd.aav._Node**)((byte*)a + 4) == *(NativeStd.aav._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 24))
		{
			_invalid_parameter_noinfo();
		}
		// Node values start at offset 16, after the left, parent and right links at 0, 4 and 8.
		NativeStd.aap* result = GetNodeValue(*(NativeStd.aav._Node**)((byte*)a + 4));
		return result;
	}

	/// <summary>
	/// Reports through _invalid_parameter_noinfo when a is unbound or the two iterator bases differ
	/// under AreIteratorBasesEqual. Only then are the node pointers at offset 4 compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqualConstIterators(NativeStd.zv.const_iterator* a, NativeStd.zv.const_iterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		bool result = *(NativeStd.aav._Node**)((byte*)a + 4) == *(NativeStd.aav._Node**)((byte*)_Right + 4);
		return result;
	}

	/// <summary>
	/// Moves to the in-order successor. If the right child is real, the successor is the leftmost
	/// node of that subtree. Otherwise the walk climbs until it leaves a left subtree.
	/// </summary>
	internal static unsafe void AdvanceIterator2(NativeStd.zv.const_iterator* a)
	{
		NativeStd.aav._Node** current = (NativeStd.aav._Node**)((byte*)a + 4);
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		// Advancing from a nil node, which is the end position, is reported.
		if (*GetIsNil(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*GetIsNil(*GetRightNode(*current)) == 0)
		{
			*current = GetMinNode(*GetRightNode(*current));
		}
		else
		{
			// Example: root 5, left child 3, and 3's right child 4. From 4, the parent 3 has 4 as
			// its right child, so the walk climbs to 3. The parent of 3 is 5, whose right child is
			// not 3, so the loop stops and current becomes 5. Reaching a nil parent makes the
			// iterator the end position.
			NativeStd.aav._Node* ptr;
			while (true)
			{
				ptr = *GetParentNode(*current);
				if (*GetIsNil(ptr) != 0 || *current != *GetRightNode(ptr))
				{
					break;
				}
				*current = ptr;
			}
			*current = ptr;
		}
	}

	internal static unsafe NativeStd.abj* ConstructTreeIteratorBase(NativeStd.abj* a)
	{
		ConstructIteratorBase((NativeStd.abl*)a);
		return a;
	}

	internal static unsafe NativeStd.abl* ConstructIteratorBase(NativeStd.abl* a)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
		return a;
	}

	/// <summary>
	/// The sentinel flag is one byte at offset 537 of this node layout; nonzero marks a nil node.
	/// </summary>
	internal static unsafe sbyte* GetIsNil(NativeStd.aav._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((byte*)_Pnode + 537);
		return result;
	}

	internal static unsafe NativeStd.aav._Node** GetLeftNode(NativeStd.aav._Node* _Pnode)
	{
		NativeStd.aav._Node** result = (NativeStd.aav._Node**)_Pnode;
		return result;
	}

	internal static unsafe NativeStd.aav._Node** GetParentNode(NativeStd.aav._Node* _Pnode)
	{
		NativeStd.aav._Node** result = (NativeStd.aav._Node**)((byte*)_Pnode + 4);
		return result;
	}

	internal static unsafe NativeStd.aav._Node** GetRightNode(NativeStd.aav._Node* _Pnode)
	{
		NativeStd.aav._Node** result = (NativeStd.aav._Node**)((byte*)_Pnode + 8);
		return result;
	}

	internal static unsafe NativeStd.aap* GetNodeValue(NativeStd.aav._Node* _Pnode)
	{
		NativeStd.aap* result = (NativeStd.aap*)((byte*)_Pnode + 16);
		return result;
	}

	/// <summary>
	/// Follows left links until the next one is nil, so the input must be a real node. The result
	/// is the smallest node of that subtree.
	/// </summary>
	internal static unsafe NativeStd.aav._Node* GetMinNode(NativeStd.aav._Node* _Pnode)
	{
		while (*GetIsNil(*GetLeftNode(_Pnode)) == 0)
		{
			_Pnode = *GetLeftNode(_Pnode);
		}
		NativeStd.aav._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Assignment copies nothing and returns the target.
	/// </summary>
	internal static unsafe NativeStd.NativeValue* AssignNativeValue(NativeStd.NativeValue* a, NativeStd.NativeValue* b)
	{
		return a;
	}

	/// <summary>
	/// This helper and the following foreach helpers all return null. They carry no data, so only
	/// their result types matter to callers.
	/// </summary>
	internal static unsafe boost.CopyrightForeachIsArray* ForeachIsArray(NativeStd.CopyrightInfoSet* a)
	{
		boost.CopyrightForeachIsArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.CopyrightForeachNotArray* ForeachNot(boost.CopyrightForeachIsArray* a)
	{
		boost.mpl.CopyrightForeachNotArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* ForeachIsRvalue(NativeStd.CopyrightInfoSet* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.CopyrightForeachIsRvalueCheck* ForeachAnd(boost.mpl.CopyrightForeachNotArray* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.CopyrightForeachIsRvalueCheck* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.abv* ForeachIsLightweightProxy(NativeStd.CopyrightInfoSet** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.abv* result = null;
		return result;
	}

	internal static unsafe boost.mpl.abw* ForeachNotProxy(boost.@foreach.abv* a)
	{
		boost.mpl.abw* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.abx* ForeachIsNoncopyable(NativeStd.CopyrightInfoSet** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.abx* result = null;
		return result;
	}

	internal static unsafe boost.mpl.CopyrightForeachLightweightProxyCheck* ForeachOr(boost.mpl.abw* a, boost.@foreach.abx* b)
	{
		boost.mpl.CopyrightForeachLightweightProxyCheck* result = null;
		return result;
	}

	internal static unsafe boost.mpl.CopyrightForeachShouldCopy* ForeachAndAll(boost.mpl.CopyrightForeachIsRvalueCheck* a, boost.mpl.CopyrightForeachLightweightProxyCheck* b)
	{
		boost.mpl.CopyrightForeachShouldCopy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* ForeachEncodeType(NativeStd.CopyrightInfoSet* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.CopyrightForeachTypeTag* ForeachTypeTag(NativeStd.CopyrightInfoSet* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.CopyrightForeachTypeTag* result = null;
		return result;
	}

	/// <summary>
	/// The cursor and end holders store the iterator at offset 0, so they are reinterpreted
	/// directly. The tag argument is unused.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.CopyrightForeachTypeTag* tag)
	{
		bool result = EqualCopyrightIterators(GetAutoAnyIterator(cur), GetAutoAnyIterator(end));
		return result;
	}

	/// <summary>
	/// Advances the cursor's iterator in place through the checked successor walk.
	/// </summary>
	internal static unsafe void ForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.CopyrightForeachTypeTag* tag)
	{
		IncrementCopyrightIterator(GetAutoAnyIterator(cur));
	}

	/// <summary>
	/// Reads through GetCopyrightInfo, so an unbound or end iterator is reported rather than read.
	/// </summary>
	internal static unsafe tdb.Copyright_t.CopyrightInfo_t* ForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.CopyrightForeachTypeTag* tag)
	{
		tdb.Copyright_t.CopyrightInfo_t* result = GetCopyrightInfo(GetAutoAnyIterator(cur));
		return result;
	}

	internal static unsafe tdb.Copyright_t.CopyrightInfo_t* GetCopyrightInfo(NativeStd.eu.const_iterator* a)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		if (*(NativeStd.CopyrightTreeNodes._Node**)((byte*)a + 4) == *(NativeStd.CopyrightTreeNodes._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 24))
		{
			_invalid_parameter_noinfo();
		}
		tdb.Copyright_t.CopyrightInfo_t* result = GetNodeCopyrightInfo(*(NativeStd.CopyrightTreeNodes._Node**)((byte*)a + 4));
		return result;
	}

	/// <summary>
	/// Copies the set pointer, not the set, into the first word of the holder.
	/// </summary>
	internal static unsafe boost.foreach_detail_.CopyrightForeachPointerHolder* StoreContainerPointer(boost.foreach_detail_.CopyrightForeachPointerHolder* a, NativeStd.CopyrightInfoSet** t)
	{
		*(NativeStd.CopyrightInfoSet**)a = *t;
		return a;
	}

	/// <summary>
	/// Stores the locale pointer that FoldCase later reads, so this must run before any folding.
	/// </summary>
	internal static unsafe boost.algorithm.detail.zx* SetLocaleHolder(boost.algorithm.detail.zx* a, NativeStd.locale* Loc)
	{
		*(NativeStd.locale**)a = Loc;
		return a;
	}

	/// <summary>
	/// Neither argument is read, and a is returned unchanged.
	/// </summary>
	internal static unsafe boost.detail.sp_any_pointer* InitAnyPointer(boost.detail.sp_any_pointer* a, boost.MapsInfoSharedPtr* b)
	{
		return a;
	}

	internal static unsafe boost.detail.sp_any_pointer* InitAnyPointer(boost.detail.sp_any_pointer* a, usg.MapsInfoData_t* b)
	{
		return a;
	}

	/// <summary>
	/// The holder's first word holds the set pointer.
	/// </summary>
	internal static unsafe NativeStd.CopyrightInfoSet** GetContainerHolder(boost.foreach_detail_.auto_any_base* a)
	{
		NativeStd.CopyrightInfoSet** result = (NativeStd.CopyrightInfoSet**)a;
		return result;
	}

	internal static unsafe NativeStd.CopyrightInfoSet* PassContainer(NativeStd.CopyrightInfoSet* t)
	{
		NativeStd.CopyrightInfoSet* result = t;
		return result;
	}

	/// <summary>
	/// Treats the set as the tree type eu and fills a in place with its begin position.
	/// </summary>
	internal static unsafe NativeStd.eu.const_iterator* BeginCopyrightIterator(NativeStd.eu.const_iterator* a, NativeStd.CopyrightInfoSet* r)
	{
		GetContainerBegin(a, r);
		NativeStd.eu.const_iterator* result = a;
		return result;
	}

	internal static unsafe NativeStd.eu.const_iterator* EndCopyrightIterator(NativeStd.eu.const_iterator* a, NativeStd.CopyrightInfoSet* r)
	{
		GetContainerEnd(a, r);
		NativeStd.eu.const_iterator* result = a;
		return result;
	}

	internal static unsafe NativeStd.eu.const_iterator* GetAutoAnyIterator(boost.foreach_detail_.auto_any_base* a)
	{
		NativeStd.eu.const_iterator* result = (NativeStd.eu.const_iterator*)a;
		return result;
	}

	internal static unsafe boost.detail.sp_any_pointer* InitAnyPointer(boost.detail.sp_any_pointer* a, boost.DevicesInfoSharedPtr* b)
	{
		return a;
	}

	internal static unsafe boost.detail.sp_any_pointer* InitAnyPointer(boost.detail.sp_any_pointer* a, usg.DevicesInfoData_t* b)
	{
		return a;
	}

	/// <summary>
	/// Hands the held maps-info pointer at offset 12 of the counted block to DeleteMapsInfoData. The counted block
	/// owns that pointer, not the caller.
	/// </summary>
	internal static unsafe void DisposeHeldPointer(boost.detail.MapsInfoCountedImpl* a)
	{
		DeleteMapsInfoData(*(usg.MapsInfoData_t**)((byte*)a + 12));
	}

	/// <summary>
	/// Returns null for any requested type, so no deleter is exposed through this call.
	/// </summary>
	internal static unsafe void* GetDeleter(boost.detail.MapsInfoCountedImpl* a, type_info* b)
	{
		void* result = null;
		return result;
	}

	/// <summary>
	/// Returns v unchanged; the int argument is ignored.
	/// </summary>
	internal static unsafe NativeStd.CopyrightInfoSet* PassThroughContainer(NativeStd.CopyrightInfoSet* v, int unused)
	{
		NativeStd.CopyrightInfoSet* result = v;
		return result;
	}

	/// <summary>
	/// Stores the set pointer in the first word; GetAnyPointer reads the same word back.
	/// </summary>
	internal static unsafe boost.detail.CopyrightForeachAddressRef* SetAnyPointer(boost.detail.CopyrightForeachAddressRef* a, NativeStd.CopyrightInfoSet* v)
	{
		*(NativeStd.CopyrightInfoSet**)a = v;
		return a;
	}

	internal static unsafe NativeStd.CopyrightInfoSet* GetAnyPointer(boost.detail.CopyrightForeachAddressRef* a)
	{
		NativeStd.CopyrightInfoSet* result = *(NativeStd.CopyrightInfoSet**)a;
		return result;
	}

	/// <summary>
	/// Devices-info counterpart of the maps disposal above, using the pointer at offset 12 and DeleteDevicesInfoData.
	/// </summary>
	internal static unsafe void DisposeHeldPointer(boost.detail.DevicesInfoCountedImpl* a)
	{
		DeleteDevicesInfoData(*(usg.DevicesInfoData_t**)((byte*)a + 12));
	}

	internal static unsafe void* GetDeleter(boost.detail.DevicesInfoCountedImpl* a, type_info* b)
	{
		void* result = null;
		return result;
	}

	/// <summary>
	/// Tears down the counted-base part at offset 0 of the implementation.
	/// </summary>
	internal static unsafe void DestroyCountedBase(boost.detail.MapsInfoCountedImpl* a)
	{
		DestroySharedCountBase((boost.detail.sp_counted_base*)a);
	}

	internal static unsafe void DestroyCountedBase(boost.detail.DevicesInfoCountedImpl* a)
	{
		DestroySharedCountBase((boost.detail.sp_counted_base*)a);
	}

	internal static unsafe NativeStd.eu.const_iterator* GetContainerBegin(NativeStd.eu.const_iterator* a, NativeStd.CopyrightInfoSet* c)
	{
		GetListBegin((NativeStd.eu*)c, a);
		NativeStd.eu.const_iterator* result = a;
		return result;
	}

	internal static unsafe NativeStd.eu.const_iterator* GetContainerEnd(NativeStd.eu.const_iterator* a, NativeStd.CopyrightInfoSet* c)
	{
		GetListEnd((NativeStd.eu*)c, a);
		NativeStd.eu.const_iterator* result = a;
		return result;
	}

	/// <summary>
	/// Forwards to the range_tag overload, using a default tag.
	/// </summary>
	internal static unsafe boost.NativeStringIteratorRange* InitStringRange(boost.NativeStringIteratorRange* a, NativeStd.NativeString* r, int unused)
	{
		InitStringRange(a, r, default(boost.iterator_range_detail.range_tag));
		boost.NativeStringIteratorRange* result = a;
		return result;
	}

	internal static unsafe NativeStd.zy* CopyRangeBegin(NativeStd.zy* a, boost.NativeStringIteratorRange* r)
	{
		GetRangeBegin(a, r);
		NativeStd.zy* result = a;
		return result;
	}

	internal static unsafe NativeStd.zy* CopyRangeEnd(NativeStd.zy* a, boost.NativeStringIteratorRange* r)
	{
		GetRangeEnd(a, r);
		NativeStd.zy* result = a;
		return result;
	}

	internal static unsafe NativeStd.eu.const_iterator* GetListBegin(NativeStd.eu* a, NativeStd.eu.const_iterator* b)
	{
		ResetConstIterator(b, *GetCopyrightLeftmostNode(a), a);
		NativeStd.eu.const_iterator* result = b;
		return result;
	}

	internal static unsafe NativeStd.eu.const_iterator* GetListEnd(NativeStd.eu* a, NativeStd.eu.const_iterator* b)
	{
		ResetConstIterator(b, *(NativeStd.CopyrightTreeNodes._Node**)((byte*)a + 24), a);
		NativeStd.eu.const_iterator* result = b;
		return result;
	}

	internal static unsafe NativeStd.zy* GetRangeBegin(NativeStd.zy* a, boost.NativeStringIteratorRange* c)
	{
		CopyStringRangeBeginIterator(c, a);
		NativeStd.zy* result = a;
		return result;
	}

	internal static unsafe NativeStd.zy* GetRangeEnd(NativeStd.zy* a, boost.NativeStringIteratorRange* c)
	{
		CopyStringRangeEndIterator(c, a);
		NativeStd.zy* result = a;
		return result;
	}

	/// <summary>
	/// Strips the checked wrapper and returns the raw char pointer at iterator offset 4, via
	/// GetUncheckedBase.
	/// </summary>
	internal static unsafe char* GetCheckedBase(NativeStd.zy* _It)
	{
		NativeStd._Different_checked_iterator_base_type_tag tag = new NativeStd._Different_checked_iterator_base_type_tag();
		char* result = GetUncheckedBase(_It, tag);
		return result;
	}

	/// <summary>
	/// Returns the caller's tag object as given; the two iterators are not read.
	/// </summary>
	internal static unsafe NativeStd.random_access_iterator_tag* GetIteratorCategory(NativeStd.random_access_iterator_tag* a, NativeStd.zy* b, NativeStd.zy* c)
	{
		NativeStd.random_access_iterator_tag* result = a;
		return result;
	}

	/// <summary>
	/// The begin iterator is written at range offset 0 and the end at offset 8, so each iterator
	/// spans 8 bytes.
	/// </summary>
	internal static unsafe boost.NativeStringIteratorRange* InitStringRange(boost.NativeStringIteratorRange* a, NativeStd.NativeString* r, boost.iterator_range_detail.range_tag unused)
	{
		MakeNativeStringBeginIterator(r, (NativeStd.zy*)a);
		MakeNativeStringEndIterator(r, (NativeStd.zy*)((byte*)a + 8));
		return a;
	}

	internal static unsafe char* GetUncheckedBase(NativeStd.zy* _It, NativeStd._Different_checked_iterator_base_type_tag unused)
	{
		char* result = GetIteratorPointer(_It);
		return result;
	}

	internal static unsafe char* GetIteratorPointer(NativeStd.zy* a)
	{
		char* result = *(char**)((byte*)a + 4);
		return result;
	}

	/// <summary>
	/// Reads the locale pointer that SetLocaleHolder stored at offset 0 of the holder.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U2)]
	internal static unsafe char FoldCase(boost.algorithm.detail.zx* a, [MarshalAs(UnmanagedType.U2)] char Ch)
	{
		char result = FoldCaseChar(Ch, *(NativeStd.locale**)a);
		return result;
	}

	/// <summary>
	/// Lowercases through the locale's ctype facet, so the result depends on the locale passed in.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U2)]
	internal static unsafe char FoldCaseChar([MarshalAs(UnmanagedType.U2)] char _Ch, NativeStd.locale* _Loc)
	{
		char result = ToLowerByCtypeFacet(GetLocaleCtypeFacet(_Loc), _Ch);
		return result;
	}

	/// <summary>
	/// Fills a with the string's begin iterator via StoreBeginIterator, then returns a.
	/// </summary>
	internal static unsafe NativeStd.zy* MakeBeginIterator(NativeStd.zy* a, NativeStd.NativeString* r)
	{
		StoreBeginIterator(a, r);
		NativeStd.zy* result = a;
		return result;
	}

	internal static unsafe NativeStd.zy* MakeEndIterator(NativeStd.zy* a, NativeStd.NativeString* r)
	{
		StoreEndIterator(a, r);
		NativeStd.zy* result = a;
		return result;
	}

	internal static unsafe NativeStd.zy* StoreBeginIterator(NativeStd.zy* a, NativeStd.NativeString* c)
	{
		MakeNativeStringBeginIterator(c, a);
		NativeStd.zy* result = a;
		return result;
	}

	internal static unsafe NativeStd.zy* StoreEndIterator(NativeStd.zy* a, NativeStd.NativeString* c)
	{
		MakeNativeStringEndIterator(c, a);
		NativeStd.zy* result = a;
		return result;
	}

	/// <summary>
	/// The iterator counts as bound when its first int is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIteratorBound(NativeStd._Iterator_base_secure* a)
	{
		bool result = *(int*)a != 0;
		return result;
	}

	/// <summary>
	/// Passes _Off unchanged to the checked advance and returns the same iterator.
	/// </summary>
	internal static unsafe NativeStd.zy* OffsetIterator(NativeStd.zy* a, int _Off)
	{
		AdvanceCheckedStringIterator((NativeStd.dm*)a, _Off);
		NativeStd.zy* result = a;
		return result;
	}

	internal static unsafe tdb.Copyright_t.CopyrightInfo_t* GetNodeCopyrightInfo(NativeStd.CopyrightTreeNodes._Node* _Pnode)
	{
		tdb.Copyright_t.CopyrightInfo_t* result = (tdb.Copyright_t.CopyrightInfo_t*)((byte*)_Pnode + 12);
		return result;
	}

	internal static unsafe NativeStd.CopyrightTreeIteratorRoot* ConstructListIteratorBase(NativeStd.CopyrightTreeIteratorRoot* a)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe NativeStd.CopyrightTreeIteratorBase* ConstructListIterator(NativeStd.CopyrightTreeIteratorBase* a)
	{
		ConstructListIteratorBase((NativeStd.CopyrightTreeIteratorRoot*)a);
		return a;
	}

	/// <summary>
	/// Follows the same order as ResetIterator: reset the base, store the node, check the
	/// container, then adopt it.
	/// </summary>
	internal static unsafe NativeStd.eu.const_iterator* ResetConstIterator(NativeStd.eu.const_iterator* a, NativeStd.CopyrightTreeNodes._Node* _Pnode, NativeStd.eu* _Plist)
	{
		ConstructListIterator((NativeStd.CopyrightTreeIteratorBase*)a);
		*(NativeStd.CopyrightTreeNodes._Node**)((byte*)a + 4) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
		return a;
	}

	internal static unsafe NativeStd.CopyrightTreeNodes._Node** GetCopyrightLeftmostNode(NativeStd.eu* a)
	{
		NativeStd.CopyrightTreeNodes._Node** result = GetCopyrightLeftNode(*(NativeStd.CopyrightTreeNodes._Node**)((byte*)a + 24));
		return result;
	}

	internal static unsafe NativeStd.CopyrightTreeNodes._Node** GetCopyrightLeftNode(NativeStd.CopyrightTreeNodes._Node* _Pnode)
	{
		NativeStd.CopyrightTreeNodes._Node** result = (NativeStd.CopyrightTreeNodes._Node**)_Pnode;
		return result;
	}

	internal static unsafe NativeStd.CopyrightTreeNodes._Node* GetCopyrightMinNode(NativeStd.CopyrightTreeNodes._Node* _Pnode)
	{
		while (*GetCopyrightIsNil(*GetCopyrightLeftNode(_Pnode)) == 0)
		{
			_Pnode = *GetCopyrightLeftNode(_Pnode);
		}
		NativeStd.CopyrightTreeNodes._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// In this node layout, the nil flag is the byte at offset 53.
	/// </summary>
	internal static unsafe sbyte* GetCopyrightIsNil(NativeStd.CopyrightTreeNodes._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((byte*)_Pnode + 53);
		return result;
	}

	internal static unsafe NativeStd.CopyrightTreeNodes._Node** GetCopyrightParentNode(NativeStd.CopyrightTreeNodes._Node* _Pnode)
	{
		NativeStd.CopyrightTreeNodes._Node** result = (NativeStd.CopyrightTreeNodes._Node**)((byte*)_Pnode + 4);
		return result;
	}

	internal static unsafe NativeStd.CopyrightTreeNodes._Node** GetCopyrightRightNode(NativeStd.CopyrightTreeNodes._Node* _Pnode)
	{
		NativeStd.CopyrightTreeNodes._Node** result = (NativeStd.CopyrightTreeNodes._Node**)((byte*)_Pnode + 8);
		return result;
	}

	internal static unsafe void AdvanceCopyrightIterator(NativeStd.eu.const_iterator* a)
	{
		NativeStd.CopyrightTreeNodes._Node** current = (NativeStd.CopyrightTreeNodes._Node**)((byte*)a + 4);
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		if (*GetCopyrightIsNil(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*GetCopyrightIsNil(*GetCopyrightRightNode(*current)) == 0)
		{
			*current = GetCopyrightMinNode(*GetCopyrightRightNode(*current));
		}
		else
		{
			NativeStd.CopyrightTreeNodes._Node* ptr;
			while (true)
			{
				ptr = *GetCopyrightParentNode(*current);
				if (*GetCopyrightIsNil(ptr) != 0 || *current != *GetCopyrightRightNode(ptr))
				{
					break;
				}
				*current = ptr;
			}
			*current = ptr;
		}
	}

	internal static unsafe NativeStd.eu.const_iterator* IncrementCopyrightIterator(NativeStd.eu.const_iterator* a)
	{
		AdvanceCopyrightIterator(a);
		NativeStd.eu.const_iterator* result = a;
		return result;
	}

	/// <summary>
	/// Reports an unbound or mismatched pair first, then compares the node pointers held at offset
	/// 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqualCopyrightIterators(NativeStd.eu.const_iterator* a, NativeStd.eu.const_iterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		bool result = *(NativeStd.CopyrightTreeNodes._Node**)((byte*)a + 4) == *(NativeStd.CopyrightTreeNodes._Node**)((byte*)_Right + 4);
		return result;
	}

	/// <summary>
	/// Takes three pointer values and does nothing with them.
	/// </summary>
	internal static void IgnoreAnyPointers(boost.detail.sp_any_pointer a, boost.detail.sp_any_pointer b, boost.detail.sp_any_pointer c)
	{
	}

	/// <summary>
	/// Only stores the value in the slot at offset 96; nothing is written to the registry yet.
	/// </summary>
	internal static unsafe void SetRegistryValue(win.RegistryNodeA* a, NativeStd.NativeString* aValue)
	{
		AssignPointerSlot((Globals.PointerSlot*)((byte*)a + 96), aValue);
	}

	internal static unsafe void WriteRegistryString(win.RegKey_t* a, NativeStd.NativeString* aName, NativeStd.NativeString* aString)
	{
		SetRegKeyStringValue(a, aName, aString);
	}

	/// <summary>
	/// Writes only when the slot at 96 holds a value. The key sits at offset 4 and the value name
	/// at offset 68.
	/// </summary>
	internal static unsafe void ApplyRegistryValue(win.RegistryNodeA* a)
	{
		if (HasPointerSlot((Globals.PointerSlot*)((byte*)a + 96)))
		{
			WriteRegistryString((win.RegKey_t*)((byte*)a + 4), (NativeStd.NativeString*)((byte*)a + 68), AccessPointerSlotString((Globals.PointerSlot*)((byte*)a + 96)));
		}
	}

	/// <summary>
	/// The value must be stored before applying. Otherwise ApplyRegistryValue would write the
	/// previous slot content, or nothing if the slot is empty.
	/// </summary>
	internal static unsafe void SetAndApplyRegistryValue(win.RegistryNodeA* a, NativeStd.NativeString* aValue)
	{
		SetRegistryValue(a, aValue);
		ApplyRegistryValue(a);
	}

	/// <summary>
	/// A nonzero byte at offset 440 counts as found.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGeocacheFound(gdb.GeocacheData_t* a)
	{
		bool result = *((byte*)a + 440) != 0;
		return result;
	}

	/// <summary>
	/// Returns the address of the flags at offset 452, for use with HasValue.
	/// </summary>
	internal static unsafe Globals.aae* GetWaypointFlags(gdb.Waypoint_t* a)
	{
		Globals.aae* result = (Globals.aae*)((byte*)a + 452);
		return result;
	}

	internal static unsafe gdb.WaypointType_t* GetWaypointType(gdb.WaypointId_t* a)
	{
		gdb.WaypointType_t* result = (gdb.WaypointType_t*)((byte*)a + 60);
		return result;
	}

	/// <summary>
	/// Reads the first int of the type record as the enum value.
	/// </summary>
	internal static unsafe gdb.WaypointType_t.Type_t GetWaypointTypeValue(gdb.WaypointType_t* a)
	{
		gdb.WaypointType_t.Type_t result = (gdb.WaypointType_t.Type_t)(*(int*)a);
		return result;
	}

	/// <summary>
	/// Begin is the leftmost node, bound to the tree a.
	/// </summary>
	internal static unsafe NativeStd.EnTree.const_iterator* GetTreeBegin(NativeStd.EnTree* a, NativeStd.EnTree.const_iterator* b)
	{
		ConstructConstIterator(b, *TreeLeftmost(a), a);
		NativeStd.EnTree.const_iterator* result = b;
		return result;
	}

	/// <summary>
	/// The holder is the tree itself at offset 0, so the cast reaches the same memory.
	/// </summary>
	internal static unsafe NativeStd.EnTree.const_iterator* InitListIterator(mat.WaypointMapHolder* a, NativeStd.EnTree.const_iterator* b)
	{
		GetTreeBegin((NativeStd.EnTree*)a, b);
		NativeStd.EnTree.const_iterator* result = b;
		return result;
	}

	/// <summary>
	/// The waypoint map sits at database offset 24.
	/// </summary>
	internal static unsafe NativeStd.EnTree.const_iterator* GetWaypointBegin(gdb.Database_t* a, NativeStd.EnTree.const_iterator* b)
	{
		InitListIterator((mat.WaypointMapHolder*)((byte*)a + 24), b);
		NativeStd.EnTree.const_iterator* result = b;
		return result;
	}

	/// <summary>
	/// Reads the element count at container offset 28 as an unsigned value. The other GetCount
	/// overloads read the same offset.
	/// </summary>
	internal static unsafe uint GetCount(NativeStd.VisitList* a)
	{
		uint result = (uint)(*(int*)((byte*)a + 28));
		return result;
	}

	/// <summary>
	/// The visit list sits at database offset 536.
	/// </summary>
	internal static unsafe uint GetVisitCount(gdb.Database_t* a)
	{
		uint result = GetCount((NativeStd.VisitList*)((byte*)a + 536));
		return result;
	}

	internal static unsafe uint GetCount(NativeStd.KmlMap* a)
	{
		uint result = (uint)(*(int*)((byte*)a + 28));
		return result;
	}

	internal static unsafe uint GetCount(mat.KmlMapHolder* a)
	{
		uint result = GetCount((NativeStd.KmlMap*)a);
		return result;
	}

	/// <summary>
	/// The KML map is at database offset 280; its holder and the map share an address.
	/// </summary>
	internal static unsafe uint GetKmlCount(gdb.Database_t* a)
	{
		uint result = GetCount((mat.KmlMapHolder*)((byte*)a + 280));
		return result;
	}

	internal static unsafe uint GetCount(NativeStd.KeyedMap* a)
	{
		uint result = (uint)(*(int*)((byte*)a + 28));
		return result;
	}

	internal static unsafe uint GetCount(mat.KeyedMapHolder* a)
	{
		uint result = GetCount((NativeStd.KeyedMap*)a);
		return result;
	}

	/// <summary>
	/// The keyed map sits at database offset 344.
	/// </summary>
	internal static unsafe uint GetKeyedCount(gdb.Database_t* a)
	{
		uint result = GetCount((mat.KeyedMapHolder*)((byte*)a + 344));
		return result;
	}

	internal static unsafe uint GetCount(NativeStd.LinkedSet* a)
	{
		uint result = (uint)(*(int*)((byte*)a + 28));
		return result;
	}

	internal static unsafe uint GetCount(mat.MaterialMap* a)
	{
		uint result = GetCount((NativeStd.LinkedSet*)a);
		return result;
	}

	/// <summary>
	/// The material map sits at database offset 216.
	/// </summary>
	internal static unsafe uint GetMaterialCount(gdb.Database_t* a)
	{
		uint result = GetCount((mat.MaterialMap*)((byte*)a + 216));
		return result;
	}

	internal static unsafe uint GetCount(NativeStd.RouteList* a)
	{
		uint result = (uint)(*(int*)((byte*)a + 28));
		return result;
	}

	internal static unsafe uint GetCount(mat.MatrixBase2* a)
	{
		uint result = GetCount((NativeStd.RouteList*)a);
		return result;
	}

	/// <summary>
	/// The route list sits at database offset 152.
	/// </summary>
	internal static unsafe uint GetRouteCount(gdb.Database_t* a)
	{
		uint result = GetCount((mat.MatrixBase2*)((byte*)a + 152));
		return result;
	}

	/// <summary>
	/// A shared count with no counted base (an empty pointer) is left alone, so releasing an empty
	/// holder is a no-op. Otherwise ReleaseSharedCountUse handles the release.
	/// </summary>
	internal static unsafe void ReleaseSharedCount(boost.detail.shared_count* a)
	{
		if (*(boost.detail.sp_counted_base**)a != null)
		{
			ReleaseSharedCountUse(*(boost.detail.sp_counted_base**)a);
		}
	}

	internal static unsafe NativeStd.NativeString* GetCopyrightText(tdb.Copyright_t.CopyrightInfo_t* a)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((byte*)a + 8);
		return result;
	}

	/// <summary>
	/// Clears the flag byte and always returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ResetFlag(bool* b)
	{
		*(sbyte*)b = 0;
		bool result = false;
		return result;
	}

	/// <summary>
	/// Always returns false, without reading a.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ForeachAlwaysFalse(boost.foreach_detail_.auto_any_base* a)
	{
		bool result = false;
		return result;
	}

	internal static unsafe tdb.Copyright_t* GetProductCopyright(tdb.Product_t* a)
	{
		tdb.Copyright_t* result = (tdb.Copyright_t*)((byte*)a + 236);
		return result;
	}

	internal static unsafe NativeStd.CopyrightInfoSet* GetCopyrightList(tdb.Copyright_t* a)
	{
		NativeStd.CopyrightInfoSet* result = (NativeStd.CopyrightInfoSet*)((byte*)a + 4);
		return result;
	}

	/// <summary>
	/// A nonzero byte at product offset 440 counts as active.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsProductActive(tdb.Product_t* a)
	{
		bool result = *((byte*)a + 440) != 0;
		return result;
	}
}
