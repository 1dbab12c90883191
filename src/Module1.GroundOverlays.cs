/*
 * Raw-pointer helpers reach into native ground-overlay, route, waypoint and track containers, plus
 * a few managed transfer and data-store shims. Red-black tree walks and checked vector access
 * share one pattern: bind an iterator to a node or element and its owning container, then call
 * _invalid_parameter_noinfo before a detached or out-of-range position is read. Owned native
 * objects sit in one-pointer holder slots that are deleted and nulled on release. Managed
 * DataDevice_t objects are reached through GCHandles whose IntPtr sits in a TransferHost slot. The
 * ground-overlay map lives 408 bytes into a gdb.Database_t, and the database-level iterator
 * helpers go through that offset.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns the first pointer unchanged; the iterator argument is not read.
    /// </summary>
    internal static unsafe NativeStd.bidirectional_iterator_tag* PassThroughBidirIterator(NativeStd.bidirectional_iterator_tag* a, NativeStd.JnxOverlayMap.iterator* b)
    {
        NativeStd.bidirectional_iterator_tag* tag_bidirectional_iterator_tag2 = a;
        return tag_bidirectional_iterator_tag2;
    }

    /// <summary>
    /// Returns its argument unchanged, so callers get the same holder address back.
    /// </summary>
    internal static unsafe NativeStd.IteratorTagHolder* ForwardBejPointer(NativeStd.IteratorTagHolder* a)
    {
        NativeStd.IteratorTagHolder* tVar2 = a;
        return tVar2;
    }

    /// <summary>
    /// Returns the pointer as given; the integer argument does not move it, so any b yields a.
    /// </summary>
    internal static unsafe NativeStd.IteratorTagHolder* OffsetBejPointer(NativeStd.IteratorTagHolder* a, int b)
    {
        NativeStd.IteratorTagHolder* tVar2 = a;
        return tVar2;
    }

    internal static unsafe NativeStd.IteratorTagHolderAlt* ForwardBekPointer(NativeStd.IteratorTagHolderAlt* a)
    {
        NativeStd.IteratorTagHolderAlt* tVar2 = a;
        return tVar2;
    }

    /// <summary>
    /// Like OffsetBejPointer for the other holder type: b is not read and a comes back as is.
    /// </summary>
    internal static unsafe NativeStd.IteratorTagHolderAlt* OffsetBekPointer(NativeStd.IteratorTagHolderAlt* a, int b)
    {
        NativeStd.IteratorTagHolderAlt* tVar2 = a;
        return tVar2;
    }

    /// <summary>
    /// Hands back v untouched; _foo is not read.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayDataIdSet* ForwardJvPointer(NativeStd.KmlOverlayDataIdSet* v, int _foo)
    {
        NativeStd.KmlOverlayDataIdSet* tVar2 = v;
        return tVar2;
    }

    /// <summary>
    /// Writes v into the first pointer-sized slot of the handle, so LoadJvFromHandle on the same
    /// handle returns v. The handle address is returned.
    /// </summary>
    internal static unsafe boost.detail.KmlOverlayDataIdSetPointer* StoreJvIntoHandle(boost.detail.KmlOverlayDataIdSetPointer* a, NativeStd.KmlOverlayDataIdSet* v)
    {
        *(NativeStd.KmlOverlayDataIdSet**) a = v;
        return a;
    }

    /// <summary>
    /// Reads back the pointer stored by StoreJvIntoHandle. Nothing checks that the slot was ever
    /// written.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayDataIdSet* LoadJvFromHandle(boost.detail.KmlOverlayDataIdSetPointer* a)
    {
        NativeStd.KmlOverlayDataIdSet* tVar = *(NativeStd.KmlOverlayDataIdSet**) a;
        return tVar;
    }

    /// <summary>
    /// Returns v unchanged; _foo is not read.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayDataIdSet* ForwardJwPointer(NativeStd.JnxOverlayDataIdSet* v, int _foo)
    {
        NativeStd.JnxOverlayDataIdSet* tVar2 = v;
        return tVar2;
    }

    /// <summary>
    /// Stores v in the handle's first slot, pairing with LoadJwFromHandle.
    /// </summary>
    internal static unsafe boost.detail.JnxOverlayDataIdSetPointer* StoreJwIntoHandle(boost.detail.JnxOverlayDataIdSetPointer* a, NativeStd.JnxOverlayDataIdSet* v)
    {
        *(NativeStd.JnxOverlayDataIdSet**) a = v;
        return a;
    }

    /// <summary>
    /// Returns whatever pointer occupies the handle's first slot.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayDataIdSet* LoadJwFromHandle(boost.detail.JnxOverlayDataIdSetPointer* a)
    {
        NativeStd.JnxOverlayDataIdSet* tVar = *(NativeStd.JnxOverlayDataIdSet**) a;
        return tVar;
    }

    /// <summary>
    /// Resets the iterator's base part, then nulls the node pointer at offset 4. Afterwards the
    /// iterator refers to no node.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.const_iterator* ResetEqConstIterator(NativeStd.KmlOverlayMap.const_iterator* a)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*) a);
        *(void**) ((byte*) a + 4) = null;
        return a;
    }

    /// <summary>
    /// Same reset as ResetEqConstIterator for the Jnx map's const iterator: base initialised, node
    /// pointer at offset 4 nulled.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.const_iterator* ResetErConstIterator(NativeStd.JnxOverlayMap.const_iterator* a)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*) a);
        *(void**) ((byte*) a + 4) = null;
        return a;
    }

    /// <summary>
    /// Treats the id set c as a KmlOverlayMap and lets InitKmlOverlayEnd fill iterator a. The same
    /// storage is reused as a const iterator.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* AssignEqIterator(NativeStd.KmlOverlayMap.iterator* a, NativeStd.KmlOverlayDataIdSet* c)
    {
        InitKmlOverlayEnd((NativeStd.KmlOverlayMap*) c, (global::NativeStd.KmlOverlayMap.const_iterator*)(a));
        return a;
    }

    /// <summary>
    /// Fills a through InitKmlOverlayBegin on c, the counterpart of AssignEqIterator.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* RelinkEqIterator(NativeStd.KmlOverlayMap.iterator* a, NativeStd.KmlOverlayDataIdSet* c)
    {
        InitKmlOverlayBegin((NativeStd.KmlOverlayMap*) c, (global::NativeStd.KmlOverlayMap.const_iterator*)(a));
        return a;
    }

    /// <summary>
    /// Fills the Jnx iterator through InitJnxOverlayEnd, with the id set c reinterpreted as the
    /// map.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.iterator* AssignErIterator(NativeStd.JnxOverlayMap.iterator* a, NativeStd.JnxOverlayDataIdSet* c)
    {
        InitJnxOverlayEnd((NativeStd.JnxOverlayMap*) c, (global::NativeStd.JnxOverlayMap.const_iterator*)(a));
        return a;
    }

    /// <summary>
    /// Fills the Jnx iterator through InitJnxOverlayBegin on c.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.iterator* RelinkErIterator(NativeStd.JnxOverlayMap.iterator* a, NativeStd.JnxOverlayDataIdSet* c)
    {
        InitJnxOverlayBegin((NativeStd.JnxOverlayMap*) c, (global::NativeStd.JnxOverlayMap.const_iterator*)(a));
        return a;
    }

    /// <summary>
    /// Tears down the LookAt object by destroying it as a GlobalStateUnit. No memory is freed here.
    /// </summary>
    internal static unsafe void DestroyLookAtType(gdb.KmlGroundOverlay_t.LookAtType_t* a)
    {
        DestroyGlobalStateUnit((Globals.GlobalStateUnit*) a);
    }

    /// <summary>
    /// Always runs the teardown. Memory is freed only when bit 0 of b is set: b = 1 destroys and
    /// deletes, b = 0 or 2 only destroys. The original address is returned either way.
    /// </summary>
    internal static unsafe void* DeleteLookAtType(gdb.KmlGroundOverlay_t.LookAtType_t* a, uint b)
    {
        DestroyLookAtType(a);
        if ((b & 1u) != 0u) {
            delete((void*) a);
        }
        return (void*) a;
    }

    /// <summary>
    /// Deletes the owned LookAt object with flag 1 when the slot is non-null, then clears the slot.
    /// A later release finds null and does nothing.
    /// </summary>
    internal static unsafe void ReleaseLookAtHandle(Globals.LookAtHolder* a)
    {
        gdb.KmlGroundOverlay_t.LookAtType_t* tVar = *(gdb.KmlGroundOverlay_t.LookAtType_t**) a;
        if (tVar != null) {
            DeleteLookAtType(tVar, 1);
        }
        *(void**) a = null;
    }

    /// <summary>
    /// Forwards to ReleaseLookAtHandle, so disposing and releasing behave the same.
    /// </summary>
    internal static unsafe void DisposeLookAtHandle(Globals.LookAtHolder* a)
    {
        ReleaseLookAtHandle(a);
    }

    /// <summary>
    /// Calls delete on the stored pointer with no typed teardown first, then nulls the slot.
    /// </summary>
    internal static unsafe void ReleaseRawHandle(Globals.RawPointerHolder* a)
    {
        delete(*(void**) a);
        *(void**) a = null;
    }

    internal static unsafe void DisposeRawHandle(Globals.RawPointerHolder* a)
    {
        ReleaseRawHandle(a);
    }

    /// <summary>
    /// Runs DestroyIconType, then frees the memory only if bit 0 of b is set. The address is
    /// returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteIconType(gdb.KmlGroundOverlay_t.Icon_t* a, uint b)
    {
        DestroyIconType(a);
        if ((b & 1u) != 0u) {
            delete((void*) a);
        }
        return (void*) a;
    }

    /// <summary>
    /// Deletes a non-null Icon_t with flag 1, then nulls the holder slot.
    /// </summary>
    internal static unsafe void ReleaseIconHandle(Globals.IconHolder* a)
    {
        gdb.KmlGroundOverlay_t.Icon_t* tVar = *(gdb.KmlGroundOverlay_t.Icon_t**) a;
        if (tVar != null) {
            DeleteIconType(tVar, 1);
        }
        *(void**) a = null;
    }

    internal static unsafe void DisposeIconHandle(Globals.IconHolder* a)
    {
        ReleaseIconHandle(a);
    }

    /// <summary>
    /// Deletes the raw pointer in the slot and nulls it, as ReleaseRawHandle does for its holder
    /// type.
    /// </summary>
    internal static unsafe void ReleasePlainHandle(Globals.PlainPointerHolder* a)
    {
        delete(*(void**) a);
        *(void**) a = null;
    }

    internal static unsafe void DisposePlainHandle(Globals.PlainPointerHolder* a)
    {
        ReleasePlainHandle(a);
    }

    internal static unsafe void DestroyDegreesBox(gdb.KmlGroundOverlay_t.DegreesBox_t* a)
    {
    }

    /// <summary>
    /// DestroyDegreesBox has no body, so only bit 0 of b changes anything: set means delete, clear
    /// means nothing happens.
    /// </summary>
    internal static unsafe void* DeleteDegreesBox(gdb.KmlGroundOverlay_t.DegreesBox_t* a, uint b)
    {
        DestroyDegreesBox(a);
        if ((b & 1u) != 0u) {
            delete((void*) a);
        }
        return (void*) a;
    }

    /// <summary>
    /// Deletes a non-null DegreesBox_t with flag 1 and clears the slot afterwards.
    /// </summary>
    internal static unsafe void ReleaseDegreesBoxHandle(Globals.DegreesBoxHolder* a)
    {
        gdb.KmlGroundOverlay_t.DegreesBox_t* tVar = *(gdb.KmlGroundOverlay_t.DegreesBox_t**) a;
        if (tVar != null) {
            DeleteDegreesBox(tVar, 1);
        }
        *(void**) a = null;
    }

    internal static unsafe void DisposeDegreesBoxHandle(Globals.DegreesBoxHolder* a)
    {
        ReleaseDegreesBoxHandle(a);
    }

    internal static unsafe NativeStd.NativeMoveAdapter* IdentityYgPointer(NativeStd.NativeMoveAdapter* a)
    {
        return a;
    }

    /// <summary>
    /// True unless the int at offset 276 is 2, 3 or 4. For example, a value of 5 or 0 gives true,
    /// and 3 gives false.
    /// </summary>
    internal static unsafe bool IsJnxOverlayPlainType(gdb.JnxOverlayData_t* a)
    {
        int tVar;
        if (*(int*) ((byte*) a + 276) != 2 && *(int*) ((byte*) a + 276) != 3 && *(int*) ((byte*) a + 276) != 4) {
            tVar = 1;
        }
        else {
            tVar = 0;
        }
        return tVar != 0;
    }

    /// <summary>
    /// True when the int at offset 80 is non-zero.
    /// </summary>
    internal static unsafe bool HasKmlOverlayFlag(gdb.KmlOverlayData_t* a)
    {
        int tVar;
        if (*(int*) ((byte*) a + 80) != 0) {
            tVar = 1;
        }
        else {
            tVar = 0;
        }
        return tVar != 0;
    }

    /// <summary>
    /// With the offset-80 value at zero, the result is true whatever offset 84 holds. Otherwise the
    /// byte at offset 84 decides: 0 gives false, any other value gives true.
    /// </summary>
    internal static unsafe bool IsKmlOverlayVisible(gdb.KmlOverlayData_t* a)
    {
        bool flag;
        if (!HasKmlOverlayFlag(a)) {
            flag = true;
        }
        else {
            flag = *((byte*) a + 84) != 0;
        }
        return flag;
    }

    /// <summary>
    /// The iterator must be attached to a container. Its node, at offset 4, must differ from the
    /// node pointer at offset 24 of that container. _invalid_parameter_noinfo is called before the
    /// key is read if either check fails.
    /// </summary>
    internal static unsafe gdb.KmlGroundOverlayId_t* GetKmlGroundOverlayIdAt(NativeStd.RouteTree.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) a)) {
            _invalid_parameter_noinfo();
        }
        if (*(void**) ((byte*) a + 4) == *(void**) ((byte*) GetIteratorContainer((NativeStd._Iterator_base_aux*) a) + 24)) {
            _invalid_parameter_noinfo();
        }
        gdb.KmlGroundOverlayId_t* tVar5 = GetKmlGroundOverlayId((global::NativeStd.RouteTreeNodeBase._Node*)(*(NativeStd.RouteTree._Node**) ((byte*) a + 4)));
        return tVar5;
    }

    /// <summary>
    /// Returns the address of the link stored 4 bytes into the node, not the linked node, so
    /// callers may read or overwrite it.
    /// </summary>
    internal static unsafe NativeStd.GroundOverlayTree._Node** GetNodeRightLink(NativeStd.GroundOverlayTree._Node* _Pnode)
    {
        return (NativeStd.GroundOverlayTree._Node**) ((byte*) _Pnode + 4);
    }

    /// <summary>
    /// Reads the node stored at offset 24 of the list, then returns the address of that node's
    /// offset-4 link. FindLowerBoundNode starts its walk from there.
    /// </summary>
    internal static unsafe NativeStd.GroundOverlayTree._Node** GetTreeHeadLink(NativeStd.BlockList* a)
    {
        return GetNodeRightLink(*(NativeStd.GroundOverlayTree._Node**) ((byte*) a + 24));
    }

    /// <summary>
    /// The byte at offset 241 marks a nil node. Tree walks stop when it is non-zero.
    /// </summary>
    internal static unsafe sbyte* GetNodeIsNilFlag(NativeStd.GroundOverlayTree._Node* _Pnode)
    {
        return (sbyte*) ((byte*) _Pnode + 241);
    }

    internal static unsafe NativeStd.GroundOverlayTree._Node** GetNodeLeftLink(NativeStd.GroundOverlayTree._Node* _Pnode)
    {
        return (NativeStd.GroundOverlayTree._Node**) ((byte*) _Pnode + 8);
    }

    /// <summary>
    /// Starts from the node behind GetTreeHeadLink, with the candidate set to the offset-24 node.
    /// At each non-nil node, a key less than _Keyval sends the walk along the offset-8 link.
    /// Otherwise the node becomes the candidate and the walk follows the offset-0 link. The last
    /// candidate is returned. If no node qualifies, the result is the offset-24 node, the same
    /// pointer the dereference checks refuse.
    /// </summary>
    internal static unsafe NativeStd.GroundOverlayTree._Node* FindLowerBoundNode(NativeStd.BlockList* a, gdb.KmlGroundOverlayId_t* _Keyval)
    {
        NativeStd.GroundOverlayTree._Node* tVar = *(GetTreeHeadLink(a));
        NativeStd.GroundOverlayTree._Node* tVar2 = *(NativeStd.GroundOverlayTree._Node**) ((byte*) a + 24);
        while (*(GetNodeIsNilFlag(tVar)) == 0) {
            if (CompareKmlGroundOverlayIds((NativeStd.GroundOverlayKeyCompare*) ((byte*) a + 8), GetNodeKey(tVar), _Keyval)) {
                tVar = *(GetNodeLeftLink(tVar));
            }
            else {
                tVar2 = tVar;
                tVar = *(GetNodeRootLink(tVar));
            }
        }
        return tVar2;
    }

    /// <summary>
    /// Binds b to the node found by FindLowerBoundNode and to container a, so the result can be
    /// compared and dereferenced with the checked helpers.
    /// </summary>
    internal static unsafe NativeStd.BlockList.const_iterator* LowerBoundIterator(NativeStd.BlockList* a, NativeStd.BlockList.const_iterator* b, gdb.KmlGroundOverlayId_t* _Keyval)
    {
        BindIteratorToNode(b, FindLowerBoundNode(a, _Keyval), a);
        return b;
    }

    /// <summary>
    /// Both iterators must share a container, and a must be attached; otherwise
    /// _invalid_parameter_noinfo is called. Equality is then just identity of the node pointers at
    /// offset 4.
    /// </summary>
    internal static unsafe bool ConstIteratorsEqual(NativeStd.BlockList.const_iterator* a, NativeStd.BlockList.const_iterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*) a, (NativeStd._Iterator_base_aux*) _Right)) {
            _invalid_parameter_noinfo();
        }
        int tVar;
        if (*(void**) ((byte*) a + 4) == *(void**) ((byte*) _Right + 4)) {
            tVar = 1;
        }
        else {
            tVar = 0;
        }
        return tVar != 0;
    }

    /// <summary>
    /// Orders two ids by viewing each as an IlBuffer and using IsIlBufferLess. The tree comparator
    /// rests entirely on this ordering.
    /// </summary>
    internal static unsafe bool KmlGroundOverlayIdLess(gdb.KmlGroundOverlayId_t* a, gdb.KmlGroundOverlayId_t* rhs)
    {
        bool flag2;
        flag2 = IsIlBufferLess((NativeStd.IlBuffer*) a, (NativeStd.IlBuffer*) rhs);
        return flag2;
    }

    internal static unsafe bool KmlGroundOverlayIdLessThan(gdb.KmlGroundOverlayId_t* lhs, gdb.KmlGroundOverlayId_t* rhs)
    {
        bool flag3;
        flag3 = KmlGroundOverlayIdLess(lhs, rhs);
        return flag3;
    }

    /// <summary>
    /// The comparator object a is not read; the order comes from KmlGroundOverlayIdLessThan alone.
    /// </summary>
    internal static unsafe bool CompareKmlGroundOverlayIds(NativeStd.GroundOverlayKeyCompare* a, gdb.KmlGroundOverlayId_t* _Left, gdb.KmlGroundOverlayId_t* _Right)
    {
        bool flag = KmlGroundOverlayIdLessThan(_Left, _Right);
        return flag;
    }

    /// <summary>
    /// The key sits at the very start of the stored value, so the value address doubles as the key
    /// address.
    /// </summary>
    internal static unsafe gdb.KmlGroundOverlayId_t* GetKeyFromValueRef(NativeStd.BlockEntry* _Val)
    {
        return (gdb.KmlGroundOverlayId_t*) _Val;
    }

    /// <summary>
    /// A node's value begins 16 bytes into it. GetNodeKey relies on this.
    /// </summary>
    internal static unsafe NativeStd.BlockEntry* GetNodeValueAddress(NativeStd.GroundOverlayTree._Node* _Pnode)
    {
        return (NativeStd.BlockEntry*) ((byte*) _Pnode + 16);
    }

    internal static unsafe gdb.KmlGroundOverlayId_t* GetNodeKey(NativeStd.GroundOverlayTree._Node* _Pnode)
    {
        gdb.KmlGroundOverlayId_t* tid2;
        tid2 = GetKeyFromValueRef(GetNodeValueAddress(_Pnode));
        return tid2;
    }

    /// <summary>
    /// Returns the node pointer at offset 4 with no container or range check.
    /// </summary>
    internal static unsafe NativeStd.GroundOverlayTree._Node* GetIteratorNode(NativeStd.BlockList.const_iterator* a)
    {
        return *(NativeStd.GroundOverlayTree._Node**) ((byte*) a + 4);
    }

    /// <summary>
    /// Positions b with FindBlockListIterator on the map viewed as a BlockList. No element is added
    /// here, and b is returned for chaining.
    /// </summary>
    internal static unsafe NativeStd.BlockList.const_iterator* InsertAtMatIterator(mat.GroundOverlayMap* a, NativeStd.BlockList.const_iterator* b, gdb.KmlGroundOverlayId_t* aKey)
    {
        FindBlockListIterator((NativeStd.BlockList*) a, b, aKey);
        return b;
    }

    /// <summary>
    /// The ground-overlay map lives 408 bytes into the database. The head and root helpers below
    /// use the same offset.
    /// </summary>
    internal static unsafe NativeStd.BlockList.const_iterator* InsertIntoDatabaseOverlays(gdb.Database_t* a, NativeStd.BlockList.const_iterator* b, gdb.KmlGroundOverlayId_t* key)
    {
        InsertAtMatIterator((mat.GroundOverlayMap*) ((byte*) a + 408), b, key);
        return b;
    }

    /// <summary>
    /// Binds b to the node pointer stored at offset 24 of the tree.
    /// </summary>
    internal static unsafe NativeStd.RouteTree.const_iterator* FindEkIteratorFirst(NativeStd.RouteTree* a, NativeStd.RouteTree.const_iterator* b)
    {
        InitTreeConstIterator((global::NativeStd.TreeContainer.const_iterator*)(b), (global::NativeStd.TreeNodes._Node*)(*(NativeStd.RouteTree._Node**) ((byte*) a + 24)), (global::NativeStd.TreeContainer*)(a));
        return b;
    }

    /// <summary>
    /// The overlay data record is used directly as a RouteTree, so its start must hold the tree's
    /// layout.
    /// </summary>
    internal static unsafe NativeStd.RouteTree.const_iterator* FindOverlayFirstIterator(gdb.KmlOverlayData_t* a, NativeStd.RouteTree.const_iterator* b)
    {
        FindEkIteratorFirst((NativeStd.RouteTree*) a, b);
        return b;
    }

    /// <summary>
    /// Binds b to the node read through GetTreeRightLink, the other end from FindEkIteratorFirst.
    /// </summary>
    internal static unsafe NativeStd.RouteTree.const_iterator* FindEkIteratorLast(NativeStd.RouteTree* a, NativeStd.RouteTree.const_iterator* b)
    {
        InitTreeConstIterator(b, *(GetTreeRightLink(a)), a);
        return b;
    }

    internal static unsafe NativeStd.RouteTree.const_iterator* FindOverlayLastIterator(gdb.KmlOverlayData_t* a, NativeStd.RouteTree.const_iterator* b)
    {
        FindEkIteratorLast((NativeStd.RouteTree*) a, b);
        return b;
    }

    /// <summary>
    /// Reads the float at offset 176. No range or unit is enforced.
    /// </summary>
    internal static unsafe float GetGroundOverlayRotation(gdb.KmlGroundOverlay_t* a)
    {
        return *(float*) ((byte*) a + 176);
    }

    /// <summary>
    /// Reads the float at offset 172 with no clamping.
    /// </summary>
    internal static unsafe float GetGroundOverlayOpacity(gdb.KmlGroundOverlay_t* a)
    {
        return *(float*) ((byte*) a + 172);
    }

    /// <summary>
    /// Counts elements by treating the overlay data record as a RouteTree.
    /// </summary>
    internal static unsafe uint GetOverlayDataCount(gdb.KmlOverlayData_t* a)
    {
        return GetElementCount((NativeStd.RouteTree*) a);
    }

    /// <summary>
    /// Binds b to the node at offset 24 of the list, the same node FindLowerBoundNode returns when
    /// nothing matches.
    /// </summary>
    internal static unsafe NativeStd.BlockList.const_iterator* SetIteratorToBelHead(NativeStd.BlockList* a, NativeStd.BlockList.const_iterator* b)
    {
        BindIteratorToNode(b, *(NativeStd.GroundOverlayTree._Node**) ((byte*) a + 24), a);
        return b;
    }

    internal static unsafe NativeStd.BlockList.const_iterator* SetIteratorToMatHead(mat.GroundOverlayMap* a, NativeStd.BlockList.const_iterator* b)
    {
        SetIteratorToBelHead((NativeStd.BlockList*) a, b);
        return b;
    }

    internal static unsafe NativeStd.BlockList.const_iterator* SetIteratorToDatabaseHead(gdb.Database_t* a, NativeStd.BlockList.const_iterator* b)
    {
        SetIteratorToMatHead((mat.GroundOverlayMap*) ((byte*) a + 408), b);
        return b;
    }

    /// <summary>
    /// Resets only the auxiliary base, leaving any node pointer alone.
    /// </summary>
    internal static unsafe NativeStd.BlockListIteratorRoot* ResetIteratorBase(NativeStd.BlockListIteratorRoot* a)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*) a);
        return a;
    }

    internal static unsafe NativeStd.BlockListIteratorBase* ResetIteratorWrapper(NativeStd.BlockListIteratorBase* a)
    {
        ResetIteratorBase((NativeStd.BlockListIteratorRoot*) a);
        return a;
    }

    /// <summary>
    /// Resets the iterator, stores the node at offset 4 and attaches it to _Plist. The node is
    /// written before the null check on _Plist, and that check runs before AdoptContainer.
    /// </summary>
    internal static unsafe NativeStd.BlockList.const_iterator* BindIteratorToNode(NativeStd.BlockList.const_iterator* a, NativeStd.GroundOverlayTree._Node* _Pnode, NativeStd.BlockList* _Plist)
    {
        ResetIteratorWrapper((NativeStd.BlockListIteratorBase*) a);
        *(NativeStd.GroundOverlayTree._Node**) ((byte*) a + 4) = _Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*) a, (NativeStd._Container_base_aux*) _Plist);
        return a;
    }

    /// <summary>
    /// The link at offset 0 is the node's first field, so the node address itself is the link
    /// address.
    /// </summary>
    internal static unsafe NativeStd.GroundOverlayTree._Node** GetNodeRootLink(NativeStd.GroundOverlayTree._Node* _Pnode)
    {
        return (NativeStd.GroundOverlayTree._Node**) _Pnode;
    }

    /// <summary>
    /// Returns the offset-0 link of the node held at offset 24, the start point for
    /// SetIteratorToTreeRoot.
    /// </summary>
    internal static unsafe NativeStd.GroundOverlayTree._Node** GetTreeRootLink(NativeStd.BlockList* a)
    {
        return GetNodeRootLink(*(NativeStd.GroundOverlayTree._Node**) ((byte*) a + 24));
    }

    internal static unsafe NativeStd.BlockList.const_iterator* SetIteratorToTreeRoot(NativeStd.BlockList* a, NativeStd.BlockList.const_iterator* b)
    {
        BindIteratorToNode(b, *(GetTreeRootLink(a)), a);
        return b;
    }

    /// <summary>
    /// Reinterprets the map as the BlockList it wraps and binds b to that tree's root link.
    /// </summary>
    internal static unsafe NativeStd.BlockList.const_iterator* SetMatIteratorToRoot(mat.GroundOverlayMap* a, NativeStd.BlockList.const_iterator* b)
    {
        SetIteratorToTreeRoot((NativeStd.BlockList*) a, b);
        return b;
    }

    /// <summary>
    /// Goes through the map at offset 408 of the database, as the other database-level iterator
    /// helpers do.
    /// </summary>
    internal static unsafe NativeStd.BlockList.const_iterator* SetDatabaseIteratorToRoot(gdb.Database_t* a, NativeStd.BlockList.const_iterator* b)
    {
        SetMatIteratorToRoot((mat.GroundOverlayMap*) ((byte*) a + 408), b);
        return b;
    }

    /// <summary>
    /// Capability-set counterpart of LowerBoundIterator: binds b to FindCapabilityLowerBound's node
    /// within a.
    /// </summary>
    internal static unsafe NativeStd.CapabilitySet.const_iterator* FindEtIterator(NativeStd.CapabilitySet* a, NativeStd.CapabilitySet.const_iterator* b, gdx.Capability_t* _Keyval)
    {
        BindEtIteratorToNode(b, FindCapabilityLowerBound(a, _Keyval), a);
        return b;
    }

    /// <summary>
    /// Binds b to the node pointer stored at offset 24 of the capability set.
    /// </summary>
    internal static unsafe NativeStd.CapabilitySet.const_iterator* SetEtIteratorToHead(NativeStd.CapabilitySet* a, NativeStd.CapabilitySet.const_iterator* b)
    {
        BindEtIteratorToNode(b, *(NativeStd.CapabilitySet._Node**) ((byte*) a + 24), a);
        return b;
    }

    /// <summary>
    /// Returns the value behind aBig; the other two parameters are not read.
    /// </summary>
    internal static unsafe uint ReadUintValue(uint* aBig, sbyte* __unnamed001, ushort __unnamed002)
    {
        return *aBig;
    }

    /// <summary>
    /// Must run before ComputeGxiValue, which divides the value stored here. For example, FactorA =
    /// 3 and FactorB = 4 give DoubledProduct = 24.
    /// </summary>
    internal static void ComputeGxfValue()
    {
        DoubledProduct = 2.0 * FactorA * FactorB;
    }

    /// <summary>
    /// Uses DoubledProduct from ComputeGxfValue, so the order of the two calls matters. With 24 and
    /// Divisor = 8 the result is 3. Since these are doubles, a zero Divisor gives an infinity or
    /// NaN rather than an exception.
    /// </summary>
    internal static void ComputeGxiValue()
    {
        ScaledQuotient = DoubledProduct / Divisor;
    }

    /// <summary>
    /// The transfer is started with the int stored at offset 152 of the DataTransfer_t as an extra
    /// argument.
    /// </summary>
    internal static unsafe void StartGpsTransfer(bc.DataTransfer_t* a, gdb.Database_t* aDatabase, gdx.XferDirection_t aXferDirection)
    {
        BeginGpsDataTransfer((gdx.GpsDataTransfer_t*) a, *(int*) ((byte*) a + 152), aDatabase, aXferDirection);
    }

    /// <summary>
    /// The progress control is reused if the data device behind the GCHandle at offset 140 already
    /// has one; otherwise a new one is built. It is then stored through the slot at offset 72. The
    /// base transfer starts only after that, so it always finds a control in place.
    /// </summary>
    internal static unsafe void EnsureProgressControl(bc.DataTransfer_t* a, gdx.XferDirection_t aXferDirection)
    {
        if (ReadDataDeviceTarget((TransferHost*) ((byte*) a + 140)).ProgressControl != null) {
            ReadDataDeviceTarget((TransferHost*) ((byte*) a + 140)).ProgressControl.Reset();
        }
        else {
            bc.DataTransfer_t* datatransferPtr1;
            // The abort interface handed to the new control is the sub-object 68 bytes into the
            // transfer, or null for a null transfer.
            if (a != null) {
                datatransferPtr1 = (bc.DataTransfer_t*) ((byte*) a + 68);
            }
            else {
                datatransferPtr1 = null;
            }
            // The data device itself serves as the control's listener, so progress notifications
            // go back to the device that owns UIEvents.
            ReadDataDeviceTarget((TransferHost*) ((byte*) a + 140)).ProgressControl = new Native.ProgressControl_t(ReadDataDeviceTarget((TransferHost*) ((byte*) a + 140)).UIEvents, (Native.AbortIntf_t*) datatransferPtr1, (Native.ProgressControl_t.Listener_t) GetDataDeviceTarget((TransferHost*) ((byte*) a + 140)));
        }
        SetGcTarget((ProgressHandle*) ((byte*) a + 72), ReadDataDeviceTarget((TransferHost*) ((byte*) a + 140)).ProgressControl);
        StartGpsDataTransferBase((bc.GpsDataTransfer_t*) a, aXferDirection);
    }

    /// <summary>
    /// A GCHandle keeps the managed device alive and locatable from native memory. Only the
    /// handle's IntPtr is stored in the slot, and it must be freed with FreeDataDeviceHandle.
    /// </summary>
    internal static unsafe TransferHost* AllocDataDeviceHandle(TransferHost* a, bc.DataDevice_t t)
    {
        IntPtr handle = (IntPtr) GCHandle.Alloc(t);
        *(void**) a = handle.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeDataDeviceHandle(TransferHost* a)
    {
        // Rebuilds the GCHandle from the stored IntPtr and frees it. Nulling the slot means a
        // stale value cannot be turned back into a handle.
        GCHandle handle = (GCHandle) new IntPtr(*(void**) a);
        handle.Free();
        *(void**) a = null;
    }

    [DebuggerStepThrough]
    internal static unsafe TransferHost* SetDataDeviceTarget(TransferHost* a, bc.DataDevice_t t)
    {
        TransferHost* xpPtr;
        // Swaps the object behind the existing handle without allocating a new one, so anything
        // holding the same IntPtr sees the new device.
        GCHandle handle2 = (GCHandle) new IntPtr(*(void**) a);
        handle2.Target = t;
        xpPtr = a;
        return xpPtr;
    }

    /// <summary>
    /// Recovers the device through the stored handle. A null Target casts to null, and a target of
    /// another type fails the cast.
    /// </summary>
    internal static unsafe bc.DataDevice_t GetDataDeviceTarget(TransferHost* a)
    {
        bc.DataDevice_t t;
        GCHandle handle3 = (GCHandle) new IntPtr(*(void**) a);
        t = (bc.DataDevice_t) handle3.Target;
        return t;
    }

    /// <summary>
    /// Does the same lookup as GetDataDeviceTarget, returning the object behind the GCHandle in the
    /// slot.
    /// </summary>
    internal static unsafe bc.DataDevice_t ReadDataDeviceTarget(TransferHost* a)
    {
        bc.DataDevice_t t;
        GCHandle handle4 = (GCHandle) new IntPtr(*(void**) a);
        t = (bc.DataDevice_t) handle4.Target;
        return t;
    }

    /// <summary>
    /// Elements are 40 bytes, held between the pointers at offsets 12 and 16. For example, begin
    /// 1000 and end 1120 give (1120 − 1000) / 40 = 3 elements.
    /// </summary>
    internal static unsafe uint GetVectorSize(NativeStd.NativeRecord* a)
    {
        return (uint) ((*(int*) ((byte*) a + 16) - *(int*) ((byte*) a + 12)) / 40);
    }

    internal static unsafe bool IsVectorEmpty(NativeStd.NativeRecord* a)
    {
        return GetVectorSize(a) == 0;
    }

    /// <summary>
    /// _Pos must be below the element count or _invalid_parameter_noinfo is called. The address is
    /// begin + _Pos × 40, so _Pos 2 on a begin of 1000 gives 1080.
    /// </summary>
    internal static unsafe NativeStd.ElementNode* GetVectorElementAt(NativeStd.NativeRecord* a, uint _Pos)
    {
        if (_Pos >= GetVectorSize(a)) {
            _invalid_parameter_noinfo();
        }
        return (NativeStd.ElementNode*) (*(byte**) ((byte*) a + 12) + (int) (_Pos * 40u));
    }

    /// <summary>
    /// Returns the gfi database pointer stored 4 bytes into the track buffer.
    /// </summary>
    internal static unsafe gfi.Database_t* GetGfiDatabase(Globals.GloTrackBuffer* a)
    {
        return *(gfi.Database_t**) ((byte*) a + 4);
    }

    /// <summary>
    /// Binds b to the first element, the pointer at offset 12, with the vector itself as container.
    /// </summary>
    internal static unsafe NativeStd.TrackIterator* MakeVectorBeginIterator(NativeStd.NativeRecord* a, NativeStd.TrackIterator* b)
    {
        BindIteratorToVectorPtr(b, *(NativeStd.ElementNode**) ((byte*) a + 12), (NativeStd._Container_base_aux*) a);
        return b;
    }

    internal static unsafe NativeStd.ElementNode* GetIteratorPointer(NativeStd.TrackIterator* a)
    {
        NativeStd.ElementNode* tVar = GetCheckedIteratorPointer((NativeStd.TrackIteratorBase*) a);
        return tVar;
    }

    internal static unsafe NativeStd.TrackIterator* BindIteratorToVectorPtr(NativeStd.TrackIterator* a, NativeStd.ElementNode* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        SetCheckedIteratorPointer((NativeStd.TrackIteratorBase*) a, _Ptr, _Pvector);
        return a;
    }

    /// <summary>
    /// The iterator must be attached, and its pointer must be below the value at offset 16 of its
    /// container. An iterator at end therefore cannot be dereferenced.
    /// </summary>
    internal static unsafe NativeStd.ElementNode* GetCheckedIteratorPointer(NativeStd.TrackIteratorBase* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) a)) {
            _invalid_parameter_noinfo();
        }
        if (*(uint*) ((byte*) a + 4) >= *(uint*) ((byte*) GetIteratorContainer((NativeStd._Iterator_base_aux*) a) + 16)) {
            _invalid_parameter_noinfo();
        }
        return *(NativeStd.ElementNode**) ((byte*) a + 4);
    }

    /// <summary>
    /// Accepts any pointer from the begin pointer at offset 12 up to and including the end pointer
    /// at offset 16, so an end iterator is valid to create. Out-of-range or containerless input
    /// calls _invalid_parameter_noinfo before the container is adopted and the pointer stored.
    /// </summary>
    internal static unsafe NativeStd.TrackIteratorBase* SetCheckedIteratorPointer(NativeStd.TrackIteratorBase* a, NativeStd.ElementNode* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        ResetCheckedIterator((NativeStd.CheckedIteratorBase*) a);
        if ((_Pvector == null) || (*(byte**) ((byte*) _Pvector + 12) > (byte*) _Ptr) || ((byte*) _Ptr > *(byte**) ((byte*) _Pvector + 16))) {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*) a, _Pvector);
        *(NativeStd.ElementNode**) ((byte*) a + 4) = _Ptr;
        return a;
    }

    internal static unsafe NativeStd.CheckedIteratorBase* ResetCheckedIterator(NativeStd.CheckedIteratorBase* a)
    {
        ResetVectorIterator((NativeStd.CheckedIteratorRoot*) a);
        return a;
    }

    internal static unsafe NativeStd.CheckedIteratorRoot* ResetVectorIterator(NativeStd.CheckedIteratorRoot* a)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*) a);
        return a;
    }

    /// <summary>
    /// Both singleton getters return the shared Instance from Native.Singleton_t, so every caller
    /// works on one object.
    /// </summary>
    internal static bc.DefaultSymbolImageList_t GetDefaultSymbolImageList()
    {
        bc.DefaultSymbolImageList_t tid2 = Native.Singleton_t<bc.DefaultSymbolImageList_t>.Instance;
        return tid2;
    }

    internal static bc.DelayedBinding_t GetDelayedBinding()
    {
        bc.DelayedBinding_t tid2 = Native.Singleton_t<bc.DelayedBinding_t>.Instance;
        return tid2;
    }

    /// <summary>
    /// With HalfTurnDivisor = 60, the result is 3. A zero divisor gives an infinity, because the
    /// division is done in doubles.
    /// </summary>
    internal static void ComputeGynValue()
    {
        HalfTurnRatio = 180.0 / HalfTurnDivisor;
    }

    /// <summary>
    /// Reads the int behind the timer state at offset 208 of the display settings.
    /// </summary>
    internal static unsafe int GetDisplaySettingsValue(map.DisplaySettings_t* a)
    {
        int tVar = *(GetTimerStateValue((win.TimerState*) ((byte*) a + 208)));
        return tVar;
    }

    /// <summary>
    /// Binds b to the node reached through GetBgoHeadLink, the offset-0 link of the node at offset
    /// 24.
    /// </summary>
    internal static unsafe NativeStd.ValueTree.const_iterator* BindBgoIteratorToHead(NativeStd.ValueTree* a, NativeStd.ValueTree.const_iterator* b)
    {
        BindBgoIteratorToNode(b, *(GetBgoHeadLink(a)), a);
        return b;
    }

    /// <summary>
    /// Binds b to the node stored at offset 24 of the value tree, the node GetBgoNodeValue refuses
    /// to dereference.
    /// </summary>
    internal static unsafe NativeStd.ValueTree.const_iterator* BindBgoIteratorToRoot(NativeStd.ValueTree* a, NativeStd.ValueTree.const_iterator* b)
    {
        BindBgoIteratorToNode(b, *(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 24), a);
        return b;
    }

    internal static unsafe NativeStd.ValueTreeEntry* GetBgoIteratorTarget(NativeStd.ValueTree.const_iterator* a)
    {
        NativeStd.ValueTreeEntry* tVar;
        tVar = GetBgoNodeValue(a);
        return tVar;
    }

    /// <summary>
    /// Moves the iterator in place through IncrementBgoIterator and returns the same iterator.
    /// </summary>
    internal static unsafe NativeStd.ValueTree.const_iterator* AdvanceBgoIterator(NativeStd.ValueTree.const_iterator* a)
    {
        IncrementBgoIterator(a);
        return a;
    }

    /// <summary>
    /// Negates BgoIteratorsEqual, so the same container checks run here too.
    /// </summary>
    internal static unsafe bool BgoIteratorsNotEqual(NativeStd.ValueTree.const_iterator* a, NativeStd.ValueTree.const_iterator* _Right)
    {
        int tVar;
        if (!BgoIteratorsEqual(a, _Right)) {
            tVar = 1;
        }
        else {
            tVar = 0;
        }
        return tVar != 0;
    }

    internal static unsafe NativeStd.ValueTreeNodes._Node** GetBgoHeadLink(NativeStd.ValueTree* a)
    {
        return GetBgqRootLink(*(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 24));
    }

    /// <summary>
    /// Same steps as BindIteratorToNode: reset, store the node at offset 4, check the container for
    /// null, then adopt it.
    /// </summary>
    internal static unsafe NativeStd.ValueTree.const_iterator* BindBgoIteratorToNode(NativeStd.ValueTree.const_iterator* a, NativeStd.ValueTreeNodes._Node* _Pnode, NativeStd.ValueTree* _Plist)
    {
        ResetBgrIterator((NativeStd.ValueTreeIteratorBase*) a);
        *(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4) = _Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*) a, (NativeStd._Container_base_aux*) _Plist);
        return a;
    }

    /// <summary>
    /// The iterator must be attached and must not sit on the container's offset-24 node.
    /// _invalid_parameter_noinfo is called before the value, 12 bytes into the node, is returned.
    /// </summary>
    internal static unsafe NativeStd.ValueTreeEntry* GetBgoNodeValue(NativeStd.ValueTree.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) a)) {
            _invalid_parameter_noinfo();
        }
        if (*(void**) ((byte*) a + 4) == *(void**) ((byte*) GetIteratorContainer((NativeStd._Iterator_base_aux*) a) + 24)) {
            _invalid_parameter_noinfo();
        }
        return GetBgqValueAddress(*(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4));
    }

    /// <summary>
    /// Iterators are comparable only when a is attached and both share a container. The result is
    /// then identity of the node pointers.
    /// </summary>
    internal static unsafe bool BgoIteratorsEqual(NativeStd.ValueTree.const_iterator* a, NativeStd.ValueTree.const_iterator* _Right)
    {
        int tVar;
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*) a, (NativeStd._Iterator_base_aux*) _Right)) {
            _invalid_parameter_noinfo();
        }
        if (*(void**) ((byte*) a + 4) == *(void**) ((byte*) _Right + 4)) {
            tVar = 1;
        }
        else {
            tVar = 0;
        }
        return tVar != 0;
    }

    /// <summary>
    /// Stepping from a nil node calls _invalid_parameter_noinfo. If the offset-8 child is not nil,
    /// the iterator moves to the leftmost node of that subtree by offset-0 links. Otherwise it
    /// climbs by offset-4 links while it is its parent's offset-8 child, stopping at the first
    /// parent it is not, or at a nil parent.
    /// </summary>
    internal static unsafe void IncrementBgoIterator(NativeStd.ValueTree.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) a)) {
            _invalid_parameter_noinfo();
        }
        if (*(GetBgqNodeIsNil(*(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4))) != 0) {
            _invalid_parameter_noinfo();
        }
        else {
            if (*(GetBgqNodeIsNil(*(GetBgqRightLink(*(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4))))) == 0) {
                *(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4) = GetBgqMinimumNode(*(GetBgqRightLink(*(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4))));
            }
            else {
                NativeStd.ValueTreeNodes._Node* _Ptr;
                do {
                    _Ptr = *(GetBgqLeftLink(*(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4)));
                    if ((*(GetBgqNodeIsNil(_Ptr)) != 0) || (*(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4) != *(GetBgqRightLink(_Ptr)))) {
                        break;
                    }
                    *(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4) = _Ptr;
                }
                while (true);
                *(NativeStd.ValueTreeNodes._Node**) ((byte*) a + 4) = _Ptr;
            }
        }
    }

    /// <summary>
    /// A chain of casts that ends in InitIteratorBaseAux. Only the base is reset, not the node
    /// pointer.
    /// </summary>
    internal static unsafe NativeStd.ValueTreeIteratorBase* ResetBgrIterator(NativeStd.ValueTreeIteratorBase* a)
    {
        ResetBgsIterator((NativeStd.ValueTreeIteratorRoot*) a);
        return a;
    }

    internal static unsafe NativeStd.ValueTreeIteratorRoot* ResetBgsIterator(NativeStd.ValueTreeIteratorRoot* a)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*) a);
        return a;
    }

    /// <summary>
    /// The byte at offset 45 is the nil marker for this tree's nodes.
    /// </summary>
    internal static unsafe sbyte* GetBgqNodeIsNil(NativeStd.ValueTreeNodes._Node* _Pnode)
    {
        return (sbyte*) ((byte*) _Pnode + 45);
    }

    internal static unsafe NativeStd.ValueTreeNodes._Node** GetBgqRootLink(NativeStd.ValueTreeNodes._Node* _Pnode)
    {
        return (NativeStd.ValueTreeNodes._Node**) _Pnode;
    }

    internal static unsafe NativeStd.ValueTreeNodes._Node** GetBgqLeftLink(NativeStd.ValueTreeNodes._Node* _Pnode)
    {
        return (NativeStd.ValueTreeNodes._Node**) ((byte*) _Pnode + 4);
    }

    internal static unsafe NativeStd.ValueTreeNodes._Node** GetBgqRightLink(NativeStd.ValueTreeNodes._Node* _Pnode)
    {
        return (NativeStd.ValueTreeNodes._Node**) ((byte*) _Pnode + 8);
    }

    /// <summary>
    /// A node's value starts 12 bytes in, after the three links.
    /// </summary>
    internal static unsafe NativeStd.ValueTreeEntry* GetBgqValueAddress(NativeStd.ValueTreeNodes._Node* _Pnode)
    {
        return (NativeStd.ValueTreeEntry*) ((byte*) _Pnode + 12);
    }

    /// <summary>
    /// Follows offset-0 links until the next node is nil, returning the last non-nil node. Passing
    /// a nil node is not guarded.
    /// </summary>
    internal static unsafe NativeStd.ValueTreeNodes._Node* GetBgqMinimumNode(NativeStd.ValueTreeNodes._Node* _Pnode)
    {
        while (*(GetBgqNodeIsNil(*(GetBgqRootLink(_Pnode)))) == 0) {
            _Pnode = *(GetBgqRootLink(_Pnode));
        }
        return _Pnode;
    }

    /// <summary>
    /// The device is found through the GCHandle 8 bytes into the store. Both overloads delegate to
    /// SaveToDataDevice.
    /// </summary>
    internal static unsafe void SaveDeviceDataStore(bc.DeviceDataStore_t* a, gdb.Database_t* aDatabase, bool aCompleteTransaction)
    {
        SaveToDataDevice(GetDataDeviceTarget((TransferHost*) ((byte*) a + 8)), aDatabase, aCompleteTransaction);
    }

    internal static unsafe void SaveDeviceDataStore(bc.DeviceDataStore_t* a, gdb.Database_t* aDatabase, gfi.Database_t* aReferenceListDB, bool aCompleteTransaction)
    {
        SaveToDataDevice(GetDataDeviceTarget((TransferHost*) ((byte*) a + 8)), aDatabase, aReferenceListDB, aCompleteTransaction);
    }

    /// <summary>
    /// Flushes the store by treating it as its DatabaseDataStore_t base.
    /// </summary>
    internal static unsafe void ReleaseJournaledDatabaseStore(bc.JournaledDatabaseDataStore_t* a)
    {
        FlushDatabaseStore((bc.DatabaseDataStore_t*) a);
    }

    /// <summary>
    /// The journaled store keeps its device handle at offset 12 rather than 8, so these overloads
    /// use that offset.
    /// </summary>
    internal static unsafe void SaveJournaledDeviceStore(bc.JournaledDeviceDataStore_t* a, gdb.Database_t* aDatabase, bool aCompleteTransaction)
    {
        SaveToDataDevice(GetDataDeviceTarget((TransferHost*) ((byte*) a + 12)), aDatabase, aCompleteTransaction);
    }

    internal static unsafe void SaveJournaledDeviceStore(bc.JournaledDeviceDataStore_t* a, gdb.Database_t* aDatabase, gfi.Database_t* aReferenceListDB, bool aCompleteTransaction)
    {
        SaveToDataDevice(GetDataDeviceTarget((TransferHost*) ((byte*) a + 12)), aDatabase, aReferenceListDB, aCompleteTransaction);
    }

    /// <summary>
    /// Track deletion goes through the DatabaseDataStore_t view of the journaled store.
    /// </summary>
    internal static unsafe void DeleteJournaledTrack(bc.JournaledDeviceDataStore_t* a, gdb.TrackId_t* aId)
    {
        DeleteTrackFromStore((bc.DatabaseDataStore_t*) a, aId);
    }

    /// <summary>
    /// Copies b's storage into a through AssignTrackIdStorage and returns a for chaining.
    /// </summary>
    internal static unsafe NativeStd.TrackIdSet* AssignTrackIdSet(NativeStd.TrackIdSet* a, NativeStd.TrackIdSet* b)
    {
        AssignTrackIdStorage((NativeStd.TrackIdStorage*) a, (NativeStd.TrackIdStorage*) b);
        return a;
    }

    internal static unsafe void DestroyTrackIdSet(NativeStd.TrackIdSet* a)
    {
        ClearTrackIdStorage((NativeStd.TrackIdStorage*) a);
    }

    /// <summary>
    /// Binds b to the node at GetEeRootLink, the waypoint tree's counterpart of
    /// SetIteratorToBelHead.
    /// </summary>
    internal static unsafe NativeStd.SetContainerE.const_iterator* SetEeIteratorToHead(NativeStd.SetContainerE* a, NativeStd.SetContainerE.const_iterator* b)
    {
        BindEeIteratorToNode(b, *(GetEeRootLink(a)), a);
        return b;
    }

    internal static unsafe NativeStd.SetContainerE.const_iterator* SetEeIteratorToRoot(NativeStd.SetContainerE* a, NativeStd.SetContainerE.const_iterator* b)
    {
        BindEeIteratorToNode(b, *(NativeStd.WaypointIdTree._Node**) ((byte*) a + 24), a);
        return b;
    }

    /// <summary>
    /// The same attached-and-not-at-offset-24 checks as the other tree dereferences run before the
    /// waypoint key is read.
    /// </summary>
    internal static unsafe gdb.WaypointId_t* GetWaypointIdAt(NativeStd.SetContainerE.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) a)) {
            _invalid_parameter_noinfo();
        }
        gdb.WaypointId_t* tVar3;
        if (*(void**) ((byte*) a + 4) == *(void**) ((byte*) GetIteratorContainer((NativeStd._Iterator_base_aux*) a) + 24)) {
            _invalid_parameter_noinfo();
        }
        tVar3 = GetWaypointNodeKey(*(NativeStd.WaypointIdTree._Node**) ((byte*) a + 4));
        return tVar3;
    }

    internal static unsafe gdb.WaypointId_t* GetWaypointIdValue(NativeStd.SetContainerE.const_iterator* a)
    {
        gdb.WaypointId_t* tid;
        tid = GetWaypointIdAt(a);
        return tid;
    }

    /// <summary>
    /// A chain of casts that ends in ReleaseContainerBase. Each level adds no work of its own.
    /// </summary>
    internal static unsafe void ResetBgwStorage(NativeStd.TrackIdStorageWrapper* a)
    {
        ResetBgxStorage((NativeStd.TrackIdStorageBase*) a);
    }

    internal static unsafe void ResetBgxStorage(NativeStd.TrackIdStorageBase* a)
    {
        ResetBgyStorage((NativeStd.TrackIdStorageCore*) a);
    }

    internal static unsafe void ResetBgyStorage(NativeStd.TrackIdStorageCore* a)
    {
        ResetBgzStorage((NativeStd.TrackIdStorageRoot*) a);
    }

    internal static unsafe void ResetBgzStorage(NativeStd.TrackIdStorageRoot* a)
    {
        ReleaseContainerBase((NativeStd._Container_base_aux*) a);
    }

    /// <summary>
    /// Reads the node's key and passes it through IdentityWaypointId, so the key address comes back
    /// unchanged.
    /// </summary>
    internal static unsafe gdb.WaypointId_t* GetWaypointIdFromNode(NativeStd.WaypointIdTree._Node* _Pnode)
    {
        gdb.WaypointId_t* tid2;
        tid2 = IdentityWaypointId(GetWaypointNodeKey(_Pnode));
        return tid2;
    }

    internal static unsafe gdb.WaypointId_t* IdentityWaypointId(gdb.WaypointId_t* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the swap operator at offset 20 of the storage into b.
    /// </summary>
    internal static unsafe NativeStd.SwapOperator* CopyTrackIdStorageSwapOperator(NativeStd.TrackIdStorage* a, NativeStd.SwapOperator* b)
    {
        CopySwapOperator(b, (NativeStd.SwapOperator*) ((byte*) a + 20));
        return b;
    }

    /// <summary>
    /// Returns b; the storage argument a is not read.
    /// </summary>
    internal static unsafe NativeStd.TrackMapCompare* IdentityUfPointer(NativeStd.TrackIdStorage* a, NativeStd.TrackMapCompare* b)
    {
        return b;
    }
}
