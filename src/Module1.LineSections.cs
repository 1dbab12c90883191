/*
 * Provides the checked iterators and teardown routines for several containers that live in native
 * memory: pointer vectors of Clickable_t and LineSection_t, double vectors, block vectors,
 * protocol vectors, and two node trees. Each vector keeps three pointers: used elements run from
 * first to last, and capacity runs from first to end. Every iterator is first bound to its
 * container through AdoptContainer. After that, each compare, dereference and increment re-checks
 * the binding and the position, and calls _invalid_parameter_noinfo when a check fails. Alongside
 * these, parameterless methods fill static double fields from other static inputs, and some
 * results feed later ones, so their call order matters.
 */
using System.Runtime.InteropServices;
using NativeStd;
using Clickable_t = map.Clickable_t;
using LineSection_t = gdb.RouteLine_t.LineSection_t;

internal partial class Module1
{
    /// <summary>
    /// Releases the element range and then the whole block, then clears the three pointers so that
    /// a later call finds first null and frees nothing. The count passed on is capacity, not size:
    /// with last at first+3 and end at first+8, FreeStorage receives 8.
    /// </summary>
    internal static unsafe void ResetContainer(VectorStorage* a)
    {
        if (a->first != null)
        {
            // Elements are released before the block that holds them is deleted; reversing these
            // two calls would touch freed memory.
            FreeRange(a, a->first, a->last);
            FreeStorage(&a->data, a->first, (uint) (a->end - a->first));
        }
        a->first = null;
        a->last = null;
        a->end = null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(ListIteratorBase3* a, ListIteratorBase3* _Right)
    {
        // Iterators may only be compared when the left one is bound and both belong to the same
        // container base. Otherwise the invalid-parameter handler runs before the raw positions
        // are compared.
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)) || !AreIteratorBasesEqual((_Iterator_base_aux*) a, (_Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return a->_Ptr == _Right->_Ptr;
    }

    /// <summary>
    /// Builds the iterator in the caller's storage and returns that same pointer, so the call can
    /// be used inside an expression.
    /// </summary>
    internal static unsafe IteratorHolder2* CreateIterator(IteratorHolder2* a, Clickable_t** _Ptr, _Container_base_aux* _Pvector)
    {
        InitIterator((ListIteratorBase3*) a, _Ptr, _Pvector);
        return a;
    }

    internal static unsafe void DisposeAdapter(LineSectionAdapter* a)
    {
        // Reinterprets the adapter as its base type, so this relies on the adapter's memory
        // starting with the base layout.
        DestroyLineSectionAdapterBase((LineSectionAdapterBase*) a);
    }

    internal static unsafe LineSectionIterator* GetBeginIterator(LineSectionVector* a, LineSectionIterator* _Result)
    {
        // The begin position is first. For a vector with no allocation, first and last are both
        // null, so begin and end compare equal and the range check in InitLineSectionBase still
        // passes.
        InitLineSectionIterator(_Result, a->first, (_Container_base_aux*) a);
        return _Result;
    }

    internal static unsafe LineSectionIterator* GetEndIterator(LineSectionVector* a, LineSectionIterator* _Result)
    {
        // The end position is last, one past the final used element. It may be compared but not
        // dereferenced.
        InitLineSectionIterator(_Result, a->last, (_Container_base_aux*) a);
        return _Result;
    }

    /// <summary>
    /// Follows the same free-then-clear pattern as ResetContainer, applied to the LineSection_t
    /// vector.
    /// </summary>
    internal static unsafe void ClearLineSections(LineSectionVector* a)
    {
        if (a->first != null)
        {
            FreeLineSectionRange(a, a->first, a->last);
            FreeLineSectionStorage(&a->data, a->first, (uint) (a->end - a->first));
        }
        a->first = null;
        a->last = null;
        a->end = null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(LineSectionIteratorBase* a, LineSectionIteratorBase* _Right)
    {
        // Negates the fully checked equality, so iterators bound to different vectors still reach
        // the invalid-parameter handler instead of simply comparing unequal.
        return !LineSectionIteratorEquals(a, _Right);
    }

    internal static unsafe void FreeRange(VectorStorage* a, Clickable_t** _First, Clickable_t** _Last)
    {
        // The elements are raw pointers and DeallocateChunk has an empty body, so the Clickable_t
        // objects they point to are left untouched; only the pointer block is freed, by
        // FreeStorage.
        DeallocateChunk(_First, _Last, &a->data, default(_Scalar_ptr_iterator_tag));
    }

    internal static unsafe void FreeStorage(VectorAllocator2* a, Clickable_t** _Ptr, uint __unnamed001)
    {
        // Deletes the block by its start address alone; the allocator and count arguments do not
        // take part.
        @delete((void*) _Ptr);
    }

    internal static unsafe ListIteratorBase3* InitIterator(ListIteratorBase3* a, Clickable_t** _Ptr, _Container_base_aux* _Pvector)
    {
        // The auxiliary part is reset before binding, so the iterator starts out attached to no
        // container.
        ResetIteratorWrapper((ClickableIteratorAux*) a);
        VectorStorage* vector = (VectorStorage*) _Pvector;
        // Valid positions run from first to last inclusive, so the end position is accepted. With
        // first at p and last at p+2, p+2 passes and p+3 fails, and a null container fails as
        // well.
        if (_Pvector == null || vector->first > _Ptr || _Ptr > vector->last)
        {
            _invalid_parameter_noinfo();
        }
        // The container is attached before the pointer is stored, so later checks can find the
        // container through GetIteratorContainer.
        AdoptContainer((_Iterator_base_aux*) a, _Pvector);
        a->_Ptr = _Ptr;
        return a;
    }

    internal static unsafe LineSection_t** GetCurrentLineSection(LineSectionIterator* a)
    {
        // Returns the address of the element slot, not the LineSection_t itself. Dereferencing the
        // end position goes to the invalid-parameter handler.
        LineSection_t** section = GetLineSectionPointer((LineSectionIteratorBase*) a);
        return section;
    }

    internal static unsafe LineSectionIterator* AdvanceLineSectionIterator(LineSectionIterator* a)
    {
        // Prefix-style advance that changes the iterator in place and returns it for chaining.
        IncrementLineSectionBase((LineSectionIteratorBase*) a);
        return a;
    }

    internal static unsafe ClickableIteratorAux* ResetIteratorWrapper(ClickableIteratorAux* a)
    {
        // Part of a chain of reinterpreting casts that ends in InitIteratorAux on the shared
        // iterator base.
        ResetIteratorBase((ClickableIteratorAuxBase*) a);
        return a;
    }

    internal static unsafe ClickableIteratorAuxBase* ResetIteratorBase(ClickableIteratorAuxBase* a)
    {
        InitIteratorAux((NativeStd.TreeIteratorBaseAux*)((_Iterator_base_aux*) a));
        return a;
    }

    internal static unsafe void FreeLineSectionRange(LineSectionVector* a, LineSection_t** _First, LineSection_t** _Last)
    {
        // As with the Clickable_t range, DeallocateLineSectionChunk has an empty body, so the
        // LineSection_t objects pointed to are not destroyed here.
        DeallocateLineSectionChunk(_First, _Last, &a->data, default(_Scalar_ptr_iterator_tag));
    }

    internal static unsafe void FreeLineSectionStorage(LineSectionAllocator* a, LineSection_t** _Ptr, uint __unnamed001)
    {
        // Frees the pointer block through @delete, using only its start address.
        @delete((void*) _Ptr);
    }

    internal static unsafe LineSection_t** GetLineSectionPointer(LineSectionIteratorBase* a)
    {
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)))
        {
            _invalid_parameter_noinfo();
        }
        // A position at or past last has no element. With last at p+2, p+1 is readable and p+2,
        // the end position, is rejected.
        if (a->_Ptr >= ((LineSectionVector*) GetIteratorContainer((_Iterator_base_aux*) a))->last)
        {
            _invalid_parameter_noinfo();
        }
        return a->_Ptr;
    }

    internal static unsafe LineSectionIteratorBase* IncrementLineSectionBase(LineSectionIteratorBase* a)
    {
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)))
        {
            _invalid_parameter_noinfo();
        }
        // The same bound applies before moving: stepping from last-1 to last is allowed, but
        // stepping forward from last is rejected.
        if (a->_Ptr >= ((LineSectionVector*) GetIteratorContainer((_Iterator_base_aux*) a))->last)
        {
            _invalid_parameter_noinfo();
        }
        // Pointer increment moves by one LineSection_t* slot, not by one byte.
        a->_Ptr++;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LineSectionIteratorEquals(LineSectionIteratorBase* a, LineSectionIteratorBase* _Right)
    {
        // Same rule as IteratorEquals: the left operand must be bound and both operands must share
        // a container before their positions are compared.
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)) || !AreIteratorBasesEqual((_Iterator_base_aux*) a, (_Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return a->_Ptr == _Right->_Ptr;
    }

    internal static unsafe LineSectionIterator* InitLineSectionIterator(LineSectionIterator* _Result, LineSection_t** _Ptr, _Container_base_aux* _Pvector)
    {
        // Thin wrapper that lets the derived iterator type reuse the base initialiser and return
        // itself.
        InitLineSectionBase((LineSectionIteratorBase*) _Result, _Ptr, _Pvector);
        return _Result;
    }

    internal static unsafe LineSectionIteratorBase* InitLineSectionBase(LineSectionIteratorBase* a, LineSection_t** _Ptr, _Container_base_aux* _Pvector)
    {
        ResetLineSectionAux((LineSectionIteratorAux*) a);
        LineSectionVector* vector = (LineSectionVector*) _Pvector;
        // Range rule from first to last inclusive, matching InitIterator. The begin and end
        // positions of an empty allocated vector both pass.
        if (_Pvector == null || vector->first > _Ptr || _Ptr > vector->last)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*) a, _Pvector);
        a->_Ptr = _Ptr;
        return a;
    }

    internal static unsafe LineSectionIteratorAux* ResetLineSectionAux(LineSectionIteratorAux* a)
    {
        ResetLineSectionAuxBase((LineSectionIteratorAuxBase*) a);
        return a;
    }

    /// <summary>
    /// End of the reset chain: only the generic iterator bookkeeping is initialised, and _Ptr is
    /// set later by the caller.
    /// </summary>
    internal static unsafe LineSectionIteratorAuxBase* ResetLineSectionAuxBase(LineSectionIteratorAuxBase* a)
    {
        InitIteratorAux((NativeStd.TreeIteratorBaseAux*)((_Iterator_base_aux*) a));
        return a;
    }

    internal static unsafe _Scalar_ptr_iterator_tag ScalarTagOfClickable(Clickable_t*** _Obj, Clickable_t*** _First2)
    {
        // The tag is an empty marker used to pick overloads. Neither argument affects the returned
        // value.
        _Scalar_ptr_iterator_tag _Result = default(_Scalar_ptr_iterator_tag);
        return _Result;
    }

    internal static unsafe void DeallocateChunk(Clickable_t** _First, Clickable_t** _Last, VectorAllocator2* _Al, _Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe LineSection_t** GetUncheckedPointer(LineSection_t*** _It)
    {
        // Forwards with the unchanged-type tag, which resolves to the overload that simply reads
        // *_It.
        LineSection_t** _Result = GetUncheckedPointer(_It, default(_Unchanged_checked_iterator_base_type_tag));
        return _Result;
    }

    internal static unsafe random_access_iterator_tag* ReturnRandomAccessTag(random_access_iterator_tag* _Result, LineSection_t*** _It1, LineSection_t*** _It2)
    {
        // Returns the caller's storage unchanged; the two iterator arguments have no effect on it.
        random_access_iterator_tag* tag = _Result;
        return tag;
    }

    internal static unsafe _Scalar_ptr_iterator_tag ScalarTagOfLineSection(LineSection_t*** _Obj, LineSection_t*** _First2)
    {
        _Scalar_ptr_iterator_tag _Result = default(_Scalar_ptr_iterator_tag);
        return _Result;
    }

    internal static unsafe LineSection_t** MoveLineSectionRange(LineSection_t** _First, LineSection_t** _Last, LineSection_t** _Dest, random_access_iterator_tag __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        // The element count comes from pointer subtraction, so a reversed range gives a negative
        // number. In that case nothing is copied, and the returned pointer lies before _Dest.
        int num = (int) (_Last - _First);
        LineSection_t** t = _Dest + num;
        if (num > 0)
        {
            // memmove_s copies correctly even when the source and destination overlap. For 3
            // elements it moves 3 * sizeof(LineSection_t*) bytes, and the destination size passed
            // equals the source size.
            memmove_s((void*) _Dest, (uint) (num * sizeof(LineSection_t*)), (void*) _First, (uint) (num * sizeof(LineSection_t*)));
        }
        // Returns one past the last written slot: for 3 elements, _Dest+3.
        return t;
    }

    internal static unsafe void DeallocateLineSectionChunk(LineSection_t** _First, LineSection_t** _Last, LineSectionAllocator* _Al, _Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe LineSection_t** GetUncheckedPointer(LineSection_t*** _It, _Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        // Strips the iterator wrapper by reading the stored pointer directly, with no range check.
        LineSection_t** _Result = *_It;
        return _Result;
    }

    internal static unsafe Globals.Vector2* GetWaypointPayload(gdb.RouteWaypoint_t* Waypoint)
    {
        // Returns an address 316 bytes into the waypoint, reinterpreted without copying. Writes
        // through the result therefore change the waypoint itself.
        return (Globals.Vector2*) ((byte*) Waypoint + 316);
    }

    internal static void ComputeLurRadians()
    {
        // Stores the angle as a fraction of 180: a FirstAngle of 90 gives 0.5.
        FirstHalfTurnRatio = FirstAngle / 180.0;
    }

    internal static void ComputeLvdRadians()
    {
        // Same form as ComputeLurRadians: a SecondAngle of 45 gives 0.25.
        SecondHalfTurnRatio = SecondAngle / 180.0;
    }

    internal static unsafe geo.UserGrid_t* GetUserGrid(geo.Settings_t* Settings)
    {
        // Returns an address 32 bytes into the settings block as a UserGrid_t pointer, without
        // copying, so the grid shares storage with the settings.
        return (geo.UserGrid_t*) ((byte*) Settings + 32);
    }

    internal static unsafe NativeStd.NodeTree.const_iterator* BeginConstIterator(NativeStd.NodeTree* _Plist, NativeStd.NodeTree.const_iterator* _Result)
    {
        // The begin position is the node held in the head's left link; the end position is the
        // head node itself.
        InitConstIterator(_Result, *GetHeadNodeLink(_Plist), _Plist);
        return _Result;
    }

    internal static unsafe NativeStd.NodeTree.const_iterator* EndConstIterator(NativeStd.NodeTree* _Plist, NativeStd.NodeTree.const_iterator* _Result)
    {
        // The end iterator points at the head node, which DereferenceConstIterator2 refuses to
        // read.
        InitConstIterator(_Result, _Plist->_Myhead, _Plist);
        return _Result;
    }

    internal static unsafe NodeTreeValue* GetConstIteratorItem(NativeStd.NodeTree.const_iterator* _Result)
    {
        // Checked dereference: yields the value stored in the current node, or goes to the handler
        // when the iterator is at end.
        return DereferenceConstIterator2(_Result);
    }

    internal static unsafe NativeStd.NodeTree.const_iterator* IncrementConstIterator2(NativeStd.NodeTree.const_iterator* _Result)
    {
        // Advances in place to the in-order successor and returns the same iterator.
        MoveToNextNode(_Result);
        return _Result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorNotEquals(NativeStd.NodeTree.const_iterator* a, NativeStd.NodeTree.const_iterator* _Right)
    {
        // Negates the checked comparison, so the binding checks still apply.
        return !ConstIteratorEquals(a, _Right);
    }

    internal static unsafe NodeTreeBase._Node** GetHeadNodeLink(NativeStd.NodeTree* _Plist)
    {
        // Reads the head's left link, which BeginConstIterator uses as the first node.
        return GetNodeLeftLink4(_Plist->_Myhead);
    }

    internal static unsafe NativeStd.NodeTree.const_iterator* InitConstIterator(NativeStd.NodeTree.const_iterator* a, NodeTreeBase._Node* _Pnode, NativeStd.NodeTree* _Plist)
    {
        // Unlike the vector initialisers, the node pointer is stored before the container check,
        // and no range check is made on the node.
        ResetConstIteratorBase((NodeTreeIteratorAux*) a);
        a->_Ptr = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*) a, (_Container_base_aux*) _Plist);
        return a;
    }

    /// <summary>
    /// The head node marks the end position and holds no element, so reading it goes to the
    /// invalid-parameter handler.
    /// </summary>
    internal static unsafe NodeTreeValue* DereferenceConstIterator2(NativeStd.NodeTree.const_iterator* _Right)
    {
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) _Right)))
        {
            _invalid_parameter_noinfo();
        }
        if (_Right->_Ptr == ((NativeStd.NodeTree*) GetIteratorContainer((_Iterator_base_aux*) _Right))->_Myhead)
        {
            _invalid_parameter_noinfo();
        }
        return GetNodeValue(_Right->_Ptr);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(NativeStd.NodeTree.const_iterator* a, NativeStd.NodeTree.const_iterator* _Right)
    {
        // Position equality means the same node pointer, once both iterators are confirmed to
        // belong to one tree.
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)) || !AreIteratorBasesEqual((_Iterator_base_aux*) a, (_Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return a->_Ptr == _Right->_Ptr;
    }

    /// <summary>
    /// Moves to the in-order successor. A nil current node (the end position) is rejected. If the
    /// right child is a real node, the successor is that subtree's leftmost node. Otherwise the
    /// walk climbs while the current node is its parent's right child.
    /// </summary>
    internal static unsafe void MoveToNextNode(NativeStd.NodeTree.const_iterator* a)
    {
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)))
        {
            _invalid_parameter_noinfo();
        }
        if (*GetNodeIsNilFlag3(a->_Ptr) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetNodeIsNilFlag3(*GetNodeRightLink4(a->_Ptr)) == 0)
        {
            // A right subtree exists, so the next larger node is its minimum. From a root of 2
            // whose right child is 3 with no left child, the result is 3.
            a->_Ptr = FindMinNode(*GetNodeRightLink4(a->_Ptr));
        }
        else
        {
            NodeTreeBase._Node* _Pnode;
            while (true)
            {
                _Pnode = *GetNodeParentLink2(a->_Ptr);
                // The climb stops at the first parent reached from its left side, or at the nil
                // head. In a tree with root 2, left child 1 and right child 3: from 1 the loop
                // stops at once and moves to 2. From 3 it rises to 2, then meets the head and ends
                // there, which is the end position.
                if (*GetNodeIsNilFlag3(_Pnode) != 0 || a->_Ptr != *GetNodeRightLink4(_Pnode))
                {
                    break;
                }
                a->_Ptr = _Pnode;
            }
            // After the loop, the iterator lands on the ancestor found, or on the head when no
            // larger node exists.
            a->_Ptr = _Pnode;
        }
    }

    internal static unsafe NodeTreeIteratorAux* ResetConstIteratorBase(NodeTreeIteratorAux* a)
    {
        ResetConstIteratorAux((NodeTreeIteratorAuxBase*) a);
        return a;
    }

    internal static unsafe NodeTreeIteratorAuxBase* ResetConstIteratorAux(NodeTreeIteratorAuxBase* a)
    {
        InitIteratorAux((NativeStd.TreeIteratorBaseAux*)((_Iterator_base_aux*) a));
        return a;
    }

    internal static unsafe sbyte* GetNodeIsNilFlag3(NodeTreeBase._Node* _Pnode)
    {
        // These accessors return field addresses rather than values, so callers can also rewrite
        // the links and flags through them.
        return &_Pnode->_Isnil;
    }

    internal static unsafe NodeTreeBase._Node** GetNodeLeftLink4(NodeTreeBase._Node* _Pnode)
    {
        return &_Pnode->_Left;
    }

    internal static unsafe NodeTreeBase._Node** GetNodeParentLink2(NodeTreeBase._Node* _Pnode)
    {
        return &_Pnode->_Parent;
    }

    internal static unsafe NodeTreeBase._Node** GetNodeRightLink4(NodeTreeBase._Node* _Pnode)
    {
        return &_Pnode->_Right;
    }

    internal static unsafe NodeTreeValue* GetNodeValue(NodeTreeBase._Node* _Pnode)
    {
        return (NativeStd.NodeTreeValue*)(&_Pnode->_Myval);
    }

    /// <summary>
    /// Follows left links until the left child is nil. The caller must pass a non-nil node, and the
    /// result is the smallest node in that subtree.
    /// </summary>
    internal static unsafe NodeTreeBase._Node* FindMinNode(NodeTreeBase._Node* _Pnode)
    {
        while (*GetNodeIsNilFlag3(*GetNodeLeftLink4(_Pnode)) == 0)
        {
            _Pnode = *GetNodeLeftLink4(_Pnode);
        }
        return _Pnode;
    }

    internal static void ComputeLvpValue()
    {
        // With Dividend 10 and Divisor 2 the result is 2.5. A Divisor of 0 gives infinity or NaN
        // under double arithmetic, with no exception.
        HalfQuotient = Dividend / (2.0 * Divisor);
    }

    internal static void ComputeLvsValue()
    {
        // A Divisor of 60 gives 3.
        DegreesPerDivisor = 180.0 / Divisor;
    }

    internal static unsafe void SwapContainers(_Container_base_aux* aa, _Container_base_aux* ab)
    {
        // The proxy pointers are exchanged first, so SwapProxyOwners receives them already in
        // their new containers.
        SwapPointers(&aa->_Myproxy, &ab->_Myproxy);
        SwapProxyOwners(aa->_Myproxy, ab->_Myproxy);
    }

    internal static void ComputeLxzValue()
    {
        // Reciprocal of ComputeLxyValue: a BaseAngle of 45 gives 4 here and 0.25 there.
        HalfTurnsPerBaseAngle = 180.0 / BaseAngle;
    }

    internal static void ComputeLxyValue()
    {
        BaseAngleHalfTurns = BaseAngle / 180.0;
    }

    internal static void ComputeLxvValue()
    {
        // Plain product: a ScaleFactor of 3 and a ScaleInput of 2 give 6.
        ScaledInput = ScaleFactor * ScaleInput;
    }

    internal static void ComputeLyeValue()
    {
        // Inverse of the scaling above: an UnscaledInput of 6 with a ScaleFactor of 3 gives 2.
        UnscaledQuotient = UnscaledInput / ScaleFactor;
    }

    internal static void ComputeLybValue()
    {
        SecondScaledInput = ScaleFactor * SecondScaleInput;
    }

    internal static void ComputeLyaValue()
    {
        // The factor is read once and squared: a factor of 3 and an input of 2 give 3 * 3 * 2 =
        // 18.
        double num = ScaleFactor;
        SquaredScaledInput = num * num * SquaredScaleInput;
    }

    internal static unsafe void ThrowCommunicationsError(iol.Exception_t* _Ex_)
    {
        // Reinterprets the exception block as a CommunicationsError_t before passing it on, so the
        // two types must share a layout.
        ThrowCommunicationsErrorCore((Globals.CommunicationsError_t*) _Ex_);
    }

    internal static unsafe void ThrowBadFrame(iol.BadFrame_t* _Ex_)
    {
        // Routes the bad-frame case through the general communications-error path.
        ThrowCommunicationsError((iol.Exception_t*) _Ex_);
    }

    internal static void ComputeLywValue()
    {
        // A FullTurnValue of 720 gives 2 here, and 0.5 from ComputeLyqValue.
        FullTurnFraction = FullTurnValue / 360.0;
    }

    internal static void ComputeLyqValue()
    {
        DegreesPerFullTurnValue = 360.0 / FullTurnValue;
    }

    internal static void ComputeLyvValue()
    {
        // With a FullTurnValue of 360 and a BaseAngle of 90: 360 / 180 = 2.
        FullTurnPerDoubleBase = FullTurnValue / (2.0 * BaseAngle);
    }

    internal static void ComputeLyrValue()
    {
        // With a BaseAngle of 90 and a ProductFactor of 2 the result is 360. ComputeLzaValue reads
        // this field, so this method must run before it.
        DoubleBaseProduct = 2.0 * BaseAngle * ProductFactor;
    }

    internal static void ComputeLzaValue()
    {
        // Uses whatever DoubleBaseProduct holds at the time. Calling this before ComputeLyrValue
        // divides a stale value.
        ProductPerFullTurn = DoubleBaseProduct / FullTurnValue;
    }

    internal static void ComputeLysValue()
    {
        ProductInputPerFactor = ProductInput / ProductFactor;
    }

    internal static unsafe void ReleaseCuoBuffer(TreeHolder* holder)
    {
        // Reinterprets the holder as the tree it contains and destroys that tree.
        DestroyTree((SortedTree*) holder);
    }

    internal static unsafe boost.IdentityA* PassThroughCut(boost.IdentityA* value)
    {
        // Returns the argument unchanged; the other PassThrough methods below do the same for
        // their own types.
        return value;
    }

    internal static unsafe boost.IdentityB* PassThroughCuu(boost.IdentityB* value)
    {
        return value;
    }

    internal static unsafe boost.IdentityC* PassThroughCuv(boost.IdentityC* value)
    {
        return value;
    }

    internal static unsafe boost.IdentityD* PassThroughCuw(boost.IdentityD* value)
    {
        return value;
    }

    internal static unsafe boost.IdentityE* PassThroughCux(boost.IdentityE* value)
    {
        return value;
    }

    internal static unsafe boost.IdentityF* PassThroughCuy(boost.IdentityF* value)
    {
        return value;
    }

    internal static unsafe boost.IdentityG* PassThroughCuz(boost.IdentityG* value)
    {
        return value;
    }

    internal static unsafe boost.IdentityH* PassThroughCva(boost.IdentityH* value)
    {
        return value;
    }

    internal static unsafe boost.IdentityI* PassThroughCvb(boost.IdentityI* value)
    {
        return value;
    }

    internal static unsafe void ResetDzContainer(SortedTree* a)
    {
        // The root is read through the head before any link is overwritten, and all nodes are
        // freed first.
        ReleaseDzTree(a, *GetDzRootLink(a));
        *GetDzRootLink(a) = a->_Myhead;
        // Restores the empty-tree state: the root, leftmost and rightmost links all point back at
        // the head, and the size is 0.
        a->_Mysize = 0;
        *GetDzHeadLink(a) = a->_Myhead;
        *GetDzTailLink(a) = a->_Myhead;
    }

    internal static unsafe SortedTree.const_iterator* IncrementDzConstIteratorBase(SortedTree.const_iterator* _Result)
    {
        // Advances to the in-order successor through the checked walk and returns the same
        // iterator.
        MoveDzConstIteratorNext(_Result);
        return _Result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DzConstIteratorNotEquals(SortedTree.const_iterator* a, SortedTree.const_iterator* _Right)
    {
        return !DzConstIteratorEquals(a, _Right);
    }

    internal static unsafe StandardUnitCore* GetDoubleBegin(DoubleVector* _Pvector, StandardUnitCore* _Result)
    {
        // Begin is _Myfirst and end is _Mylast, both checked against the same vector when built.
        InitDoubleIterator(_Result, _Pvector->_Myfirst, (_Container_base_aux*) _Pvector);
        return _Result;
    }

    internal static unsafe StandardUnitCore* GetDoubleEnd(DoubleVector* _Pvector, StandardUnitCore* _Result)
    {
        InitDoubleIterator(_Result, _Pvector->_Mylast, (_Container_base_aux*) _Pvector);
        return _Result;
    }

    internal static unsafe uint CountDoubleStorage(DoubleVector* _Pvector)
    {
        // Counts used elements, not capacity: with _Myfirst at p and _Mylast at p+3 the result is
        // 3. A vector with no allocation gives 0.
        uint num = (uint) (_Pvector->_Mylast - _Pvector->_Myfirst);
        return num;
    }

    internal static unsafe double* GetDoublePointer(StandardUnitCore* _It)
    {
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) _It)))
        {
            _invalid_parameter_noinfo();
        }
        // Rejects the end position and anything past it before returning the element address.
        if (_It->_Ptr >= ((DoubleVector*) GetIteratorContainer((_Iterator_base_aux*) _It))->_Mylast)
        {
            _invalid_parameter_noinfo();
        }
        return _It->_Ptr;
    }

    internal static unsafe StandardUnitCore* AdvanceDoubleIterator(StandardUnitCore* _It)
    {
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) _It)))
        {
            _invalid_parameter_noinfo();
        }
        // Allows stepping onto _Mylast but not beyond it.
        if (_It->_Ptr >= ((DoubleVector*) GetIteratorContainer((_Iterator_base_aux*) _It))->_Mylast)
        {
            _invalid_parameter_noinfo();
        }
        _It->_Ptr++;
        return _It;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DoubleIteratorNotEquals(StandardUnitCore* a, StandardUnitCore* _Right)
    {
        return !DoubleIteratorEquals(a, _Right);
    }

    internal static unsafe void ResetCvcHolder(PrimaryHolder* a)
    {
        // Releases the store found 4 bytes into the holder.
        ReleasePrimaryStore((Globals.PrimaryStore*) ((byte*) a + 4));
    }

    internal static unsafe void ReleaseCwkHolder(SortedTreeHolder* a)
    {
        // Each step reinterprets the object as the next inner layer, ending at ReleaseCwoBase.
        ReleaseCwkBase((SortedTreeImpl*) a);
    }

    internal static unsafe void ReleaseCwrHolder(SecondaryHolder* a)
    {
        ReleaseSecondaryStore((SecondaryStore*) a);
    }

    internal static unsafe void ReleaseCwtHolder(TertiaryHolder* a)
    {
        ReleaseTertiaryStore((TertiaryStore*) a);
    }

    internal static unsafe void ReleaseCwkBase(SortedTreeImpl* a)
    {
        ReleaseCwlBase((SortedTreeVal*) a);
    }

    internal static unsafe void ReleaseCwlBase(SortedTreeVal* a)
    {
        ReleaseCwmBase((SortedTreeNodes*) a);
    }

    internal static unsafe void ReleaseCwmBase(SortedTreeNodes* a)
    {
        ReleaseCwoBase((SortedTreePtr*) a);
    }

    internal static unsafe PointBlockIterator* GetMyEnd(BlockVector* _Pvector, PointBlockIterator* _Result)
    {
        // Builds the end iterator at _Mylast, bound to this block vector.
        InitializeTrackIterator(_Result, _Pvector->_Mylast, (_Container_base_aux*) _Pvector);
        return _Result;
    }

    internal static unsafe uint CountMyElements(BlockVector* a)
    {
        // Number of used elements, measured in elements rather than bytes.
        return (uint) (a->_Mylast - a->_Myfirst);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveMyElements(BlockVector* a, uint _Capacity)
    {
        // The three pointers are cleared before anything else, so any block they held is not freed
        // by this method.
        a->_Myfirst = null;
        a->_Mylast = null;
        a->_Myend = null;
        if (_Capacity == 0)
        {
            // A request for zero returns false and leaves the vector empty, with no allocation.
            return false;
        }
        // The limit comes from the allocator's maximum element count, not from the current
        // capacity.
        if (GetMyCapacity(a) < _Capacity)
        {
            ThrowLengthError();
        }
        else
        {
            a->_Myfirst = AllocateTrackBlock(&a->_Myalproxy, _Capacity);
            a->_Mylast = a->_Myfirst;
            // For a capacity of 5: _Mylast equals _Myfirst (size 0) and _Myend is _Myfirst+5
            // (capacity 5).
            a->_Myend = a->_Myfirst + _Capacity;
        }
        return true;
    }

    internal static unsafe BlockAllocator3* AssignMx(BlockAllocator3* a, BlockAllocator3* _Right)
    {
        // Assignment copies nothing and returns the left operand; the same holds for AssignMz and
        // AssignTrackpointAllocator.
        return a;
    }

    internal static unsafe SegmentAllocator* AssignMz(SegmentAllocator* a, SegmentAllocator* _Right)
    {
        return a;
    }

    internal static unsafe TreeAllocator* AssignTrackpointAllocator(TreeAllocator* a, TreeAllocator* _Right)
    {
        return a;
    }

    internal static unsafe SortedTree.iterator* GetDzIterator(SortedTree* _Pvector, SortedTree.iterator* _Result)
    {
        // Positions the iterator on the head node, which is the end position of the tree, through
        // the KeyedMap iterator setter.
        SetIteratorNode((NativeStd.KeyedMap.const_iterator*)_Result, (NativeStd.TreeNodeBase2._Node*)(_Pvector->_Myhead), (NativeStd.KeyedMap*)_Pvector);
        return _Result;
    }

    internal static unsafe void ReleaseDzTree(SortedTree* a, SortedTreeVal._Node* _Rootnode)
    {
        // Each pass first recurses into the right subtree, then moves to the left child and frees
        // the node just left. Only right subtrees recurse, and the left spine is handled by the
        // loop. The walk stops at nil nodes.
        for (SortedTreeVal._Node* _Pnode = _Rootnode; *GetNodeIsNilFlag4((NativeStd.TreeNodeTraits._Node*)_Pnode) == 0; _Rootnode = _Pnode)
        {
            ReleaseDzTree(a, (NativeStd.SortedTreeVal._Node*)*GetNodeRightLink5((NativeStd.TreeNodeTraits._Node*)_Pnode));
            // The left link is read before the node is freed, because the link cannot be read
            // afterwards.
            _Pnode = (NativeStd.SortedTreeVal._Node*)(*GetNodeLeftLink5((NativeStd.TreeNodeTraits._Node*)_Pnode));
            // The node's value is destroyed first, and then its storage is returned with a count
            // of 1.
            DestroyNode(&a->_Mypair, (NativeStd.TreeNodeTraits._Node*)_Rootnode);
            DeallocateNode((NativeStd.NodeAllocator4*)(&a->_Mypair), (NativeStd.BrowserContainerC._Node*)_Rootnode, 1);
        }
    }

    internal static unsafe SortedTreeVal._Node** GetDzHeadLink(SortedTree* a)
    {
        // The head's left link, used as the first-node link, is the one ResetDzContainer points
        // back at the head.
        return (NativeStd.SortedTreeVal._Node**)(GetNodeLeftLink5((NativeStd.TreeNodeTraits._Node*)(a->_Myhead)));
    }

    internal static unsafe SortedTreeVal._Node** GetDzTailLink(SortedTree* a)
    {
        return (NativeStd.SortedTreeVal._Node**)(GetNodeRightLink5((NativeStd.TreeNodeTraits._Node*)(a->_Myhead)));
    }

    internal static unsafe SortedTreeVal._Node** GetDzRootLink(SortedTree* a)
    {
        // The head's parent link holds the root, which ReleaseDzTree starts from.
        return (NativeStd.SortedTreeVal._Node**)(GetNodeParentLink3((NativeStd.TreeNodeTraits._Node*)(a->_Myhead)));
    }

    internal static unsafe SortedTree.const_iterator* InitDzConstIterator(SortedTree.const_iterator* _Result, SortedTreeVal._Node* _Pnode, SortedTree* _Plist)
    {
        ResetCwzBase((SortedTreeIteratorAux*) _Result);
        _Result->_Ptr = _Pnode;
        if (_Plist == null)
        {
            // Binding is checked after _Ptr is stored, and no check is made that the node belongs
            // to this tree.
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*) _Result, (_Container_base_aux*) _Plist);
        return _Result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DzConstIteratorEquals(SortedTree.const_iterator* a, SortedTree.const_iterator* _Right)
    {
        // Both iterators must be bound to the same tree before their node pointers are compared.
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)) || !AreIteratorBasesEqual((_Iterator_base_aux*) a, (_Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return a->_Ptr == _Right->_Ptr;
    }

    /// <summary>
    /// Same successor walk as MoveToNextNode, applied to SortedTree nodes: step down the right
    /// subtree when one exists, otherwise climb until arriving from a left child or reaching the
    /// nil head.
    /// </summary>
    internal static unsafe void MoveDzConstIteratorNext(SortedTree.const_iterator* a)
    {
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)))
        {
            _invalid_parameter_noinfo();
        }
        if (*GetNodeIsNilFlag4((NativeStd.TreeNodeTraits._Node*)(a->_Ptr)) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetNodeIsNilFlag4(*GetNodeRightLink5((NativeStd.TreeNodeTraits._Node*)(a->_Ptr))) == 0)
        {
            a->_Ptr = (NativeStd.SortedTreeVal._Node*)(FindLeftmostNode4(*GetNodeRightLink5((NativeStd.TreeNodeTraits._Node*)(a->_Ptr))));
        }
        else
        {
            SortedTreeVal._Node* _Pnode;
            while (true)
            {
                _Pnode = (NativeStd.SortedTreeVal._Node*)(*GetNodeParentLink3((NativeStd.TreeNodeTraits._Node*)(a->_Ptr)));
                if (*GetNodeIsNilFlag4((NativeStd.TreeNodeTraits._Node*)_Pnode) != 0 || a->_Ptr != *GetNodeRightLink5((NativeStd.TreeNodeTraits._Node*)_Pnode))
                {
                    break;
                }
                a->_Ptr = _Pnode;
            }
            a->_Ptr = _Pnode;
        }
    }

    internal static unsafe SortedTreeVal._Node* GetDzNodeCurrent(SortedTree.const_iterator* _Result)
    {
        // Returns the node pointer directly, with none of the binding or end checks that a
        // dereference performs.
        return _Result->_Ptr;
    }

    internal static unsafe void ReleaseCvgHolder(ProtocolVector* a)
    {
        // Frees the protocol elements and their block, then clears the pointers, using the same
        // pattern as ReleaseCuqElements.
        if (a->_Myfirst != null)
        {
            DestroyProtocolRange(a, a->_Myfirst, a->_Mylast);
            DeallocateProtocol(&a->_Myalproxy, a->_Myfirst, (uint) (a->_Myend - a->_Myfirst));
        }
        a->_Myfirst = null;
        a->_Mylast = null;
        a->_Myend = null;
    }

    internal static unsafe ProtocolAllocator* AssignCwc(ProtocolAllocator* a, ProtocolAllocator* _Right)
    {
        // Returns the left allocator without copying from _Right.
        return a;
    }

    internal static unsafe uint CountCuqElements(DoubleVector* _Pvector)
    {
        int num;
        // Returns capacity, not size: with _Myfirst at p, _Mylast at p+2 and _Myend at p+5 the
        // result is 5. A vector with no allocation gives 0.
        if (_Pvector->_Myfirst == null)
        {
            num = 0;
        }
        else
        {
            num = (int) (_Pvector->_Myend - _Pvector->_Myfirst);
        }
        return (uint) num;
    }

    internal static unsafe StandardUnitHolder* GetCuqBeginBytes(DoubleVector* _Pvector, StandardUnitHolder* _Result)
    {
        // Builds a checked iterator of the StandardUnitHolder type at the start of the double
        // vector.
        InitializeDoubleIterator(_Result, _Pvector->_Myfirst, (_Container_base_aux*) _Pvector);
        return _Result;
    }

    internal static unsafe StandardUnitHolder* GetCuqEndBytes(DoubleVector* _Pvector, StandardUnitHolder* _Result)
    {
        InitializeDoubleIterator(_Result, _Pvector->_Mylast, (_Container_base_aux*) _Pvector);
        return _Result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveCuqElements(DoubleVector* _Pvector, uint _Capacity)
    {
        _Pvector->_Myfirst = null;
        _Pvector->_Mylast = null;
        _Pvector->_Myend = null;
        // As in ReserveMyElements, the pointers are cleared before the zero check, so a zero
        // request leaves an empty vector and returns false.
        if (_Capacity == 0)
        {
            return false;
        }
        if (GetMaxElementCount(_Pvector) < _Capacity)
        {
            ThrowLengthError();
        }
        else
        {
            // The new block starts with size 0 and capacity _Capacity.
            _Pvector->_Myfirst = AllocateDoubles(&_Pvector->_Myalproxy, _Capacity);
            _Pvector->_Mylast = _Pvector->_Myfirst;
            _Pvector->_Myend = _Pvector->_Myfirst + _Capacity;
        }
        return true;
    }

    internal static unsafe void ReleaseCuqElements(DoubleVector* a)
    {
        if (a->_Myfirst != null)
        {
            // Destroys the used range before releasing the full block, whose size is given as
            // capacity (_Myend minus _Myfirst).
            DestroyDoubleRange(a, a->_Myfirst, a->_Mylast);
            DeallocateDouble(&a->_Myalproxy, a->_Myfirst, (uint) (a->_Myend - a->_Myfirst));
        }
        a->_Myfirst = null;
        a->_Mylast = null;
        a->_Myend = null;
    }

    internal static unsafe double* CopyDoubleRange(DoubleVector* _Pvector, double* _Ptr, uint _Count, double* _Val)
    {
        // Writes _Count copies of *_Val starting at _Ptr and returns one past the last one
        // written: for a count of 3, _Ptr+3.
        FillDoubles(_Ptr, _Count, _Val, &_Pvector->_Myalproxy);
        return _Ptr + _Count;
    }

    internal static unsafe DoubleAllocator* PassThroughCwg(DoubleAllocator* a)
    {
        // Returns its argument unchanged.
        return a;
    }

    internal static unsafe DoubleAllocator* AssignCwg(DoubleAllocator* a, DoubleAllocator* _Right)
    {
        return a;
    }

    internal static unsafe StandardUnitCore* InitDoubleIterator(StandardUnitCore* a, double* _Ptr, _Container_base_aux* _Pvector)
    {
        ResetCxbBase((DoubleIteratorAux*) a);
        DoubleVector* vector = (DoubleVector*) _Pvector;
        // Positions from _Myfirst to _Mylast inclusive are accepted, so the end iterator can be
        // built while a null vector cannot.
        if (_Pvector == null || vector->_Myfirst > _Ptr || _Ptr > vector->_Mylast)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*) a, _Pvector);
        a->_Ptr = _Ptr;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DoubleIteratorEquals(StandardUnitCore* a, StandardUnitCore* _Right)
    {
        // The same-container rule applies before the double pointers are compared.
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((_Iterator_base_aux*) a)) || !AreIteratorBasesEqual((_Iterator_base_aux*) a, (_Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return a->_Ptr == _Right->_Ptr;
    }

    internal static unsafe SortedTreeIteratorAux* ResetCwzBase(SortedTreeIteratorAux* a)
    {
        // Reset chain for tree iterators, ending in InitIteratorAux.
        ResetCxcBase((SortedTreeIteratorAuxBase*) a);
        return a;
    }

    internal static unsafe DoubleIteratorAux* ResetCxbBase(DoubleIteratorAux* a)
    {
        // Reset chain for double iterators, ending in the same base initialiser.
        ResetCxeBase((DoubleIteratorAuxBase*) a);
        return a;
    }

    internal static unsafe SortedTreeIteratorAuxBase* ResetCxcBase(SortedTreeIteratorAuxBase* a)
    {
        InitIteratorAux((NativeStd.TreeIteratorBaseAux*)((_Iterator_base_aux*) a));
        return a;
    }

    internal static unsafe DoubleIteratorAuxBase* ResetCxeBase(DoubleIteratorAuxBase* a)
    {
        InitIteratorAux((NativeStd.TreeIteratorBaseAux*)((_Iterator_base_aux*) a));
        return a;
    }

    internal static unsafe uint GetMyCapacity(BlockVector* _Pvector)
    {
        // Returns the allocator's maximum element count, the limit ReserveMyElements checks
        // requests against. It does not reflect the block currently held.
        return GetTrackPointMaxCount(&_Pvector->_Myalproxy);
    }
}
