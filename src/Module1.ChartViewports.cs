/*
 * Gives managed code typed access to native structures in raw memory: most accessors add a fixed
 * byte offset to a struct pointer and read or reinterpret the field there, and many wrap another
 * accessor so a chain of casts walks nested layouts. Managed map-device objects are reached from
 * native memory through GCHandle values kept as 32-bit integers in a slot; a slot must be
 * allocated before its target is set or read, and freed once. Several groups walk linked
 * structures by hand: a circular list of plot info that is emptied and torn down, a binary tree of
 * chart viewports traversed with checked iterators, and a key tree searched for a lower bound.
 * Destruction helpers mostly share one pattern: destroy the contents, then delete the memory only
 * when bit 0 of a flags argument is set. The rest reads display options, database emptiness,
 * city-finder strings and sync request fields at fixed offsets.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal partial class Module1
{
    #region MapDevice_t

    /// <summary>
    /// Allocates a normal GCHandle with no target and writes its integer value into the first four
    /// bytes of the slot. SetHandleTarget fills in the object later, and FreeHandle must release it
    /// once. Returns the same slot pointer so calls can be chained.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe MapDeviceHandle* AllocEmptyHandle(MapDeviceHandle* self)
    {
        // A normal handle keeps its target reachable by the garbage collector without pinning it,
        // so the device stays alive while native memory holds this value.
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *((int*)self) = handle.ToInt32();
        return self;
    }

    /// <summary>
    /// Releases the handle stored in the slot and zeroes the slot. After this, any accessor here
    /// that converts the zero value back to a GCHandle throws InvalidOperationException.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(MapDeviceHandle* self)
    {
        GCHandle h = (GCHandle)new IntPtr(*((int*)self));
        h.Free();
        *((int*)self) = 0;
    }

    /// <summary>
    /// Rebinds the existing handle to a device. No new handle is allocated, so the slot value is
    /// unchanged.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe MapDeviceHandle* SetHandleTarget(MapDeviceHandle* self, bc.MapDevice_t t)
    {
        MapDeviceHandle* result;
        GCHandle h = (GCHandle)new IntPtr(*((int*)self));
        h.Target = t;
        result = self;
        return result;
    }

    /// <summary>
    /// Recovers the device from the slot's handle. Returns null when the handle has no target yet,
    /// as right after AllocEmptyHandle, and throws InvalidCastException if the target is another
    /// type.
    /// </summary>
    internal static unsafe bc.MapDevice_t GetMapDeviceFromHandle(MapDeviceHandle* self)
    {
        bc.MapDevice_t result;
        GCHandle h = (GCHandle)new IntPtr(*((int*)self));
        result = (bc.MapDevice_t)h.Target;
        return result;
    }

    /// <summary>
    /// Performs the same lookup as GetMapDeviceFromHandle.
    /// </summary>
    internal static unsafe bc.MapDevice_t ReadMapDeviceHandle(MapDeviceHandle* self)
    {
        bc.MapDevice_t result;
        GCHandle h = (GCHandle)new IntPtr(*((int*)self));
        result = (bc.MapDevice_t)h.Target;
        return result;
    }

    /// <summary>
    /// Like AllocEmptyHandle, but binds the list immediately. The list is held by reference, so
    /// later changes to it are seen through GetDeviceListFromHandle.
    /// </summary>
    internal static unsafe MapDeviceListHandle* AllocDeviceListHandle(MapDeviceListHandle* self, System.Collections.Generic.List<bc.MapDevice_t> t)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(t);
        *((int*)self) = handle.ToInt32();
        return self;
    }

    /// <summary>
    /// Frees the list handle and zeroes the slot; pair each AllocDeviceListHandle with one call.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeDeviceListHandle(MapDeviceListHandle* self)
    {
        GCHandle h = (GCHandle)new IntPtr(*((int*)self));
        h.Free();
        *((int*)self) = 0;
    }

    /// <summary>
    /// Returns the list bound at allocation. It fails the same ways as GetMapDeviceFromHandle on a
    /// zero slot or a wrong target type.
    /// </summary>
    internal static unsafe System.Collections.Generic.List<bc.MapDevice_t> GetDeviceListFromHandle(MapDeviceListHandle* self)
    {
        System.Collections.Generic.List<bc.MapDevice_t> result;
        GCHandle h = (GCHandle)new IntPtr(*((int*)self));
        result = (System.Collections.Generic.List<bc.MapDevice_t>)h.Target;
        return result;
    }

    #endregion
    #region Moonphase_t

    /// <summary>
    /// The DIB section holder sits 52 bytes into the moon phase record; GetDibSectionHandle reads
    /// the handle from it.
    /// </summary>
    internal static unsafe gdi.HandleDibSection_t* GetMoonphaseHandle(cel.Moonphase_t* self)
    {
        gdi.HandleDibSection_t* result = GetDibSectionHandle((Globals.DibSectionHolder*)((IntPtr) self + 52));
        return result;
    }

    #endregion
    #region SunMoon_t

    /// <summary>
    /// Uses the same holder layout as the moon phase, here at offset 12. ResetSunMoon acts on the
    /// holder at that same offset.
    /// </summary>
    internal static unsafe gdi.HandleDibSection_t* GetSunMoonHandle(cel.SunMoon_t* self)
    {
        gdi.HandleDibSection_t* result = GetDibSectionHandle((Globals.DibSectionHolder*)((IntPtr) self + 12));
        return result;
    }

    #endregion
    #region Time_t

    /// <summary>
    /// Copies each calendar field into the native time through ushort casts. Fractional seconds are
    /// dropped, and the DateTime Kind is not checked, so the fields are stored exactly as given.
    /// </summary>
    internal static unsafe Globals.Time_t* SetTimeFromUtc(Globals.Time_t* self, System.DateTime aUtcTime)
    {
        SetTime(self, (ushort)(aUtcTime.Year), (ushort)(aUtcTime.Month), (ushort)(aUtcTime.Day), (ushort)(aUtcTime.Hour), (ushort)(aUtcTime.Minute), (ushort)(aUtcTime.Second));
        return self;
    }

    #endregion
    #region SunMoon_t

    /// <summary>
    /// Acts on the same holder at offset 12 that GetSunMoonHandle reads.
    /// </summary>
    internal static unsafe void ResetSunMoon(cel.SunMoon_t* self)
    {
        ResetBbbContainer((Globals.DibSectionHolder*)((IntPtr) self + 12));
    }

    /// <summary>
    /// The holder is treated as a HandleBox at the same address; no offset is added.
    /// </summary>
    internal static unsafe void ResetBbbContainer(Globals.DibSectionHolder* self)
    {
        ResetHandleBox((NativeStd.HandleBox*)self);
    }

    #endregion
    #region DibSectionHolder

    internal static unsafe gdi.HandleDibSection_t* GetBbbHandle(Globals.DibSectionHolder* self)
    {
        gdi.HandleDibSection_t* result = ReadHandleAt((NativeStd.HandleBox*)self);
        return result;
    }

    /// <summary>
    /// The first pointer-sized field of the box holds the DIB section handle pointer.
    /// </summary>
    internal static unsafe gdi.HandleDibSection_t* ReadHandleAt(NativeStd.HandleBox* self)
    {
        gdi.HandleDibSection_t* result = *((gdi.HandleDibSection_t**)self);
        return result;
    }

    #endregion
    #region Size_t

    /// <summary>
    /// Size_t is written through a SizeF view, so the ints become floats. Magnitudes above
    /// 16,777,216 may round; for example, 16,777,217 is stored as 16,777,216.
    /// </summary>
    internal static unsafe gdi.Size_t* SetSize(gdi.Size_t* self, int aX, int aY)
    {
        SetSizeF((Gdiplus.SizeF*)self, (float) aX, (float) aY);
        return self;
    }

    #endregion
    #region list_PlotInfo_t

    /// <summary>
    /// Each wrapper level reinterprets the same address until ReleaseContainerBase runs on the
    /// base. The list's nodes are not touched here.
    /// </summary>
    internal static unsafe void ClearBbfContainer(NativeStd.PlotInfoListVal* self)
    {
        ClearBbgContainer((NativeStd.PlotInfoListPtr*)self);
    }

    internal static unsafe void ClearBbgContainer(NativeStd.PlotInfoListPtr* self)
    {
        ClearBbhContainer((NativeStd.PlotInfoListNod*)self);
    }

    internal static unsafe void ClearBbhContainer(NativeStd.PlotInfoListNod* self)
    {
        ReleaseContainerBase((NativeStd._Container_base_aux*)self);
    }

    /// <summary>
    /// Tears the list down completely. It frees every element node, then frees the head node itself
    /// and zeroes the head pointer at offset 20. Layout: +8 node allocator, +12 link allocator, +20
    /// head node, +24 element count. The head must be non-null on entry because it is dereferenced.
    /// </summary>
    internal static unsafe void ClearListContainer(NativeStd.PlotInfoList* self)
    {
        ClearListNodes(self);
        // Destroying the head's two links does nothing (see NoOpLinkDestroy); the head memory
        // itself is released two lines later.
        DestroyLinkPointer((NativeStd.PlotInfoLinkAllocator*)((IntPtr) self + 12), GetHeadLinkPtr(*((NativeStd.PlotInfoListNod._Node**)((IntPtr) self + 20))));
        DestroyLinkPointer((NativeStd.PlotInfoLinkAllocator*)((IntPtr) self + 12), GetNextLinkPtr(*((NativeStd.PlotInfoListNod._Node**)((IntPtr) self + 20))));
        DeallocateNode((NativeStd.PlotInfoNodeAllocator*)((IntPtr) self + 8), *((NativeStd.PlotInfoListNod._Node**)((IntPtr) self + 20)), 1U);
        *((int*)((IntPtr) self + 20)) = 0;
    }

    /// <summary>
    /// Returns the first link of a node, at offset 0, which ClearListNodes follows as the forward
    /// link.
    /// </summary>
    internal static unsafe NativeStd.PlotInfoListNod._Node** GetHeadLinkPtr(NativeStd.PlotInfoListNod._Node* _Pnode)
    {
        NativeStd.PlotInfoListNod._Node** result = (NativeStd.PlotInfoListNod._Node**)(void*)_Pnode;
        return result;
    }

    /// <summary>
    /// Returns the second link, at offset 4. ClearListNodes sets it and the first link to the head
    /// to mark the list empty.
    /// </summary>
    internal static unsafe NativeStd.PlotInfoListNod._Node** GetNextLinkPtr(NativeStd.PlotInfoListNod._Node* _Pnode)
    {
        NativeStd.PlotInfoListNod._Node** result = (NativeStd.PlotInfoListNod._Node**)(void*)((IntPtr) _Pnode + 4);
        return result;
    }

    /// <summary>
    /// Empties the list but keeps its head. The head's links are pointed back at itself and the
    /// count at offset 24 is zeroed before any node is freed. The detached chain is then walked
    /// from the old first node until it returns to the head. Example: head→A→B→head frees A, then
    /// B, then stops. With no elements the first node is the head, so the loop does not run.
    /// </summary>
    internal static unsafe void ClearListNodes(NativeStd.PlotInfoList* self)
    {
        NativeStd.PlotInfoListNod._Node* head = *((NativeStd.PlotInfoListNod._Node**)((IntPtr) self + 20));
        NativeStd.PlotInfoListNod._Node* node = *GetHeadLinkPtr(head);
        *GetHeadLinkPtr(head) = head;
        *GetNextLinkPtr(head) = head;
        *((int*)((IntPtr) self + 24)) = 0;
        while (node != head)
        {
            // Reads the successor before the node is destroyed and deleted, because the node's
            // memory is gone after the next two calls.
            NativeStd.PlotInfoListNod._Node* next = *GetHeadLinkPtr(node);
            // Runs the element's teardown without freeing (flags 0); DeallocateNode then frees the
            // memory separately.
            DestroyNodeStorage((NativeStd.PlotInfoNodeAllocator*)((IntPtr) self + 8), node);
            DeallocateNode((NativeStd.PlotInfoNodeAllocator*)((IntPtr) self + 8), node, 1U);
            node = next;
        }
    }

    /// <summary>
    /// Ignores the count and allocator and releases the node memory with delete.
    /// </summary>
    internal static unsafe void DeallocateNode(NativeStd.PlotInfoNodeAllocator* self, NativeStd.PlotInfoListNod._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void DestroyLinkPointer(NativeStd.PlotInfoLinkAllocator* self, NativeStd.PlotInfoListNod._Node** _Ptr)
    {
        NoOpLinkDestroy(_Ptr);
    }

    internal static unsafe void DestroyNodeStorage(NativeStd.PlotInfoNodeAllocator* self, NativeStd.PlotInfoListNod._Node* _Ptr)
    {
        DestroyNode3(_Ptr);
    }

    internal static unsafe void NoOpLinkDestroy(NativeStd.PlotInfoListNod._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyNode3(NativeStd.PlotInfoListNod._Node* _Ptr)
    {
        DestroyNodeAndFree2(_Ptr, 0U);
    }

    /// <summary>
    /// Destroys the PlotInfo_t held in the node, and deletes the node itself only when bit 0 of
    /// flags is set. It returns the node pointer either way. DestroyNode3 passes 0, so its callers
    /// free the memory themselves.
    /// </summary>
    internal static unsafe void* DestroyNodeAndFree2(NativeStd.PlotInfoListNod._Node* self, uint flags)
    {
        ReleaseNodeValue(self);
        if ((flags & 1U) != 0)
        {
            delete((void*)self);
        }

        void* result = (void*) self;
        return result;
    }

    internal static unsafe void ReleaseNodeValue(NativeStd.PlotInfoListNod._Node* self)
    {
        // The element value starts 8 bytes into the node, after its two 4-byte links.
        DestroyPlotInfoElement((global::plt.TrackPlotData.PlotInfo_t*)((NativeStd.PlotInfoElement*)((IntPtr) self + 8)));
    }

    #endregion
    #region DisplaySettings_t

    /// <summary>
    /// The display option at offset 0 stores the display kind as an int. It is cast straight to the
    /// enum without a range check, so unlisted values pass through.
    /// </summary>
    internal static unsafe map.DisplaySettings_t.Display_t GetDisplayType(map.DisplaySettings_t* self)
    {
        map.DisplaySettings_t.Display_t result = (map.DisplaySettings_t.Display_t)(*((int*)GetDisplayOptionValue((win.DisplayOption*)self)));
        return result;
    }

    /// <summary>
    /// Each boolean setting here is a window-state option at its own offset: 104 here, 968 for
    /// shading and 1072 for traffic. Any nonzero byte reads as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCompassEnabled(map.DisplaySettings_t* self)
    {
        bool result = (*((byte*)GetWindowStateValue((win.WindowState*)((IntPtr) self + 104))) != 0);
        return result;
    }

    /// <summary>
    /// The navaid option is at offset 728; its int value is cast to NavaidType_t without a check.
    /// </summary>
    internal static unsafe map.NavaidType_t GetNavaidType(map.DisplaySettings_t* self)
    {
        map.NavaidType_t result = (map.NavaidType_t)(*((int*)GetNavaidOptionValue((win.NavaidOption*)((IntPtr) self + 728))));
        return result;
    }

    /// <summary>
    /// Returns a copy of the double stored in the scale option at offset 832.
    /// </summary>
    internal static unsafe double GetScaleFactor(map.DisplaySettings_t* self)
    {
        double result = *GetScaleOptionValue((win.ScaleOption*)((IntPtr) self + 832));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsShadingEnabled(map.DisplaySettings_t* self)
    {
        bool result = (*((byte*)GetWindowStateValue((win.WindowState*)((IntPtr) self + 968))) != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTrafficEnabled(map.DisplaySettings_t* self)
    {
        bool result = (*((byte*)GetWindowStateValue((win.WindowState*)((IntPtr) self + 1072))) != 0);
        return result;
    }

    /// <summary>
    /// Unlike the other flags, this one is a plain byte at offset 1804, not wrapped in a
    /// window-state option.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHighlightEnabled(map.DisplaySettings_t* self)
    {
        bool result = (*((byte*)((IntPtr) self + 1804)) != 0);
        return result;
    }

    #endregion
    #region MultipleMaps_t

    /// <summary>
    /// The tree's header node pointer lives at offset 24 of the list. Begin starts from the node
    /// named by the header's offset-0 link (see GetHeadNode).
    /// </summary>
    internal static unsafe NativeStd.ChartViewportList.const_iterator* GetBeginIterator(NativeStd.ChartViewportList* self, NativeStd.ChartViewportList.const_iterator* it)
    {
        InitIterator(it, *GetHeadNode(self), self);
        NativeStd.ChartViewportList.const_iterator* result = it;
        return result;
    }

    /// <summary>
    /// End is the header node itself, read from offset 24; GetIteratorValue2 refuses to dereference
    /// it.
    /// </summary>
    internal static unsafe NativeStd.ChartViewportList.const_iterator* GetEndIterator(NativeStd.ChartViewportList* self, NativeStd.ChartViewportList.const_iterator* it)
    {
        InitIterator(it, *((NativeStd.ChartViewportTree._Node**)((IntPtr) self + 24)), self);
        NativeStd.ChartViewportList.const_iterator* result = it;
        return result;
    }

    internal static unsafe NativeStd.ChartViewport* DereferenceIterator3(NativeStd.ChartViewportList.const_iterator* it)
    {
        NativeStd.ChartViewport* result = GetIteratorValue2(it);
        return result;
    }

    internal static unsafe NativeStd.ChartViewportList.const_iterator* IncrementIterator5(NativeStd.ChartViewportList.const_iterator* it)
    {
        AdvanceIterator4(it);
        NativeStd.ChartViewportList.const_iterator* result = it;
        return result;
    }

    /// <summary>
    /// Negates IteratorEquals3, so both iterators go through the same attachment and same-container
    /// checks.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals3(NativeStd.ChartViewportList.const_iterator* it, NativeStd.ChartViewportList.const_iterator* _Right)
    {
        bool result = !IteratorEquals3(it, _Right);
        return result;
    }

    /// <summary>
    /// Returns the address of the header's offset-0 link, not the node, so callers dereference it
    /// once.
    /// </summary>
    internal static unsafe NativeStd.ChartViewportTree._Node** GetHeadNode(NativeStd.ChartViewportList* self)
    {
        NativeStd.ChartViewportTree._Node** result = GetLeftLink4(*((NativeStd.ChartViewportTree._Node**)((IntPtr) self + 24)));
        return result;
    }

    /// <summary>
    /// Reads the holder's first int as a flag; any nonzero value is true. IsFlagSetAbc and
    /// IsFlagSetBbq apply the same test to their holder types.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetAay(Globals.FlagHolderA* self)
    {
        bool result = (*((int*)self) != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetAbc(Globals.FlagHolderB* self)
    {
        bool result = (*((int*)self) != 0);
        return result;
    }

    /// <summary>
    /// Builds an iterator: it resets the base fields, stores the node at offset 4, then attaches
    /// the iterator to the list so later checks can compare containers. A null list is reported
    /// through _invalid_parameter_noinfo before the attach call.
    /// </summary>
    internal static unsafe NativeStd.ChartViewportList.const_iterator* InitIterator(NativeStd.ChartViewportList.const_iterator* it, NativeStd.ChartViewportTree._Node* _Pnode, NativeStd.ChartViewportList* _Plist)
    {
        ResetIteratorBase((NativeStd.ChartViewportIteratorBase*)it);
        *((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }

        AdoptContainer((NativeStd._Iterator_base_aux*)it, (NativeStd._Container_base_aux*)_Plist);
        return it;
    }

    /// <summary>
    /// Dereferences with two checks: the iterator must be attached to a container, and its node
    /// must not be that container's header, which is the end position. The value lives 12 bytes
    /// into the node, after three 4-byte links.
    /// </summary>
    internal static unsafe NativeStd.ChartViewport* GetIteratorValue2(NativeStd.ChartViewportList.const_iterator* it)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if (*((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)) == *((NativeStd.ChartViewportTree._Node**)((IntPtr) GetIteratorContainer((NativeStd._Iterator_base_aux*)it) + 24)))
        {
            _invalid_parameter_noinfo();
        }

        NativeStd.ChartViewport* result;
        result = GetNodeValue3(*((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)));

        return result;
    }

    /// <summary>
    /// AreIteratorBasesEqual checks that both iterators share a container. Equality itself is just
    /// identity of the node pointers at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals3(NativeStd.ChartViewportList.const_iterator* it, NativeStd.ChartViewportList.const_iterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)it) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)it, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        bool result = (*((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)) == *((NativeStd.ChartViewportTree._Node**)((IntPtr) _Right + 4)));
        return result;
    }

    /// <summary>
    /// Moves the iterator to the in-order successor. The code walks the link at offset 8 as the
    /// right child and the link at offset 4 as the parent. The byte at offset 45 marks nil nodes.
    /// Advancing from a nil node is reported as an invalid parameter.
    /// </summary>
    internal static unsafe void AdvanceIterator4(NativeStd.ChartViewportList.const_iterator* it)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if (*GetNodeIsNilFlag7(*((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4))) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else
        {
            // Case 1: the node has a non-nil offset-8 subtree, so the successor is the leftmost
            // node of that subtree.
            if (*GetNodeIsNilFlag7(*GetParentLink2(*((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)))) == 0)
            {
                *((NativeStd.ChartViewportTree._Node**) ((IntPtr) it + 4)) = FindLeftmostNode7(*GetParentLink2(*((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4))));
            }
            else
            {
                // Case 2: climb through the offset-4 link while the current node is the offset-8
                // child of the node above. The first node reached from its other side is the
                // successor. Example: if X is the offset-8 child of Q, and Q is the offset-0 child
                // of P, the climb moves to Q and stops at P. If the climb meets a nil node, that
                // nil node becomes the position.
                NativeStd.ChartViewportTree._Node* _9;
                while (true)
                {
                    _9 = *GetRightLink4(*((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)));

                    // Stops when the node above is nil or when the current node is not its
                    // offset-8 child.
                    if ((*GetNodeIsNilFlag7(_9) != 0) || *((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)) != *GetParentLink2(_9))
                    {
                        break;
                    }

                    *((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)) = _9;
                }

                *((NativeStd.ChartViewportTree._Node**)((IntPtr) it + 4)) = _9;
            }
        }
    }

    internal static unsafe NativeStd.ChartViewportIteratorBase* ResetIteratorBase(NativeStd.ChartViewportIteratorBase* self)
    {
        ResetIteratorAux((NativeStd.ChartViewportIteratorAux*)self);
        return self;
    }

    internal static unsafe NativeStd.ChartViewportIteratorAux* ResetIteratorAux(NativeStd.ChartViewportIteratorAux* self)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)self);
        return self;
    }

    /// <summary>
    /// The nil marker is the single byte at offset 45; nonzero means the node is not a real
    /// element.
    /// </summary>
    internal static unsafe sbyte* GetNodeIsNilFlag7(NativeStd.ChartViewportTree._Node* _Pnode)
    {
        sbyte* result = (sbyte*)(void*) ((IntPtr) _Pnode + 45);
        return result;
    }

    internal static unsafe NativeStd.ChartViewportTree._Node** GetLeftLink4(NativeStd.ChartViewportTree._Node* _Pnode)
    {
        NativeStd.ChartViewportTree._Node** result = (NativeStd.ChartViewportTree._Node**)(void*)_Pnode;
        return result;
    }

    internal static unsafe NativeStd.ChartViewportTree._Node** GetRightLink4(NativeStd.ChartViewportTree._Node* _Pnode)
    {
        NativeStd.ChartViewportTree._Node** result = (NativeStd.ChartViewportTree._Node**)(void*)((IntPtr) _Pnode + 4);
        return result;
    }

    internal static unsafe NativeStd.ChartViewportTree._Node** GetParentLink2(NativeStd.ChartViewportTree._Node* _Pnode)
    {
        NativeStd.ChartViewportTree._Node** result = (NativeStd.ChartViewportTree._Node**)(void*)((IntPtr) _Pnode + 8);
        return result;
    }

    /// <summary>
    /// Returns a pointer into the node's own memory, not a copy of the viewport.
    /// </summary>
    internal static unsafe NativeStd.ChartViewport* GetNodeValue3(NativeStd.ChartViewportTree._Node* _Pnode)
    {
        NativeStd.ChartViewport* result = (NativeStd.ChartViewport*)(void*)((IntPtr) _Pnode + 12);
        return result;
    }

    /// <summary>
    /// Follows offset-0 links until the next one is nil, so the start node must be non-nil. A node
    /// whose offset-0 link is nil is returned unchanged.
    /// </summary>
    internal static unsafe NativeStd.ChartViewportTree._Node* FindLeftmostNode7(NativeStd.ChartViewportTree._Node* _Pnode)
    {
        while (*GetNodeIsNilFlag7(*GetLeftLink4(_Pnode)) == 0)
        {
            _Pnode = *GetLeftLink4(_Pnode);
        }

        NativeStd.ChartViewportTree._Node* result = _Pnode;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetBbq(Globals.FlagHolderC* self)
    {
        bool result = (*((int*)self) != 0);
        return result;
    }

    #endregion
    #region Units_t

    /// <summary>
    /// Reads the shared object pointer stored in the handle's first field.
    /// </summary>
    internal static unsafe win.SharedObject* GetBbsHandle(NativeStd.SharedHandle* self)
    {
        win.SharedObject* result = *((win.SharedObject**)self);
        return result;
    }

    /// <summary>
    /// The holder and the handle share an address, so this is the same read as GetBbsHandle.
    /// </summary>
    internal static unsafe win.SharedObject* GetBbuHandle(Globals.SharedHandleHolder* self)
    {
        win.SharedObject* result = GetBbsHandle((NativeStd.SharedHandle*)self);
        return result;
    }

    /// <summary>
    /// The units record holds a shared handle at offset 112. The depth-units option is read from
    /// the object that handle references, and its int value is cast to DepthUnits_t without a
    /// check.
    /// </summary>
    internal static unsafe mat.DepthUnits_t GetDepthUnits(mat.Units_t* self)
    {
        mat.DepthUnits_t result = (mat.DepthUnits_t)(*((int*)GetDepthUnitsValue((win.DepthUnitsOption*)GetSharedObject((Globals.SharedHandleHolder*)((IntPtr) self + 112)))));
        return result;
    }
    #endregion
    #region Copyright_t

    /// <summary>
    /// Makes an iterator that points at nothing: the base fields are reset and the node pointer at
    /// offset 4 is zeroed.
    /// </summary>
    internal static unsafe NativeStd.CopyrightList.const_iterator* ResetConstIterator(NativeStd.CopyrightList.const_iterator* it)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)it);
        *((int*)((IntPtr) it + 4)) = 0;
        return it;
    }

    internal static unsafe tdb.Copyright_t.CopyrightInfo_t* GetCopyrightInfo2(NativeStd.CopyrightList.const_iterator* it)
    {
        tdb.Copyright_t.CopyrightInfo_t* result = GetCopyrightInfo((global::NativeStd.eu.const_iterator*)(it));
        return result;
    }

    #endregion
    #region KeySet

    /// <summary>
    /// Reinterprets the node's stored value directly as a uint key.
    /// </summary>
    internal static unsafe uint* GetNodeKey4(NativeStd.KeyTree._Node* _Pnode)
    {
        uint* result = CastToUintPtr(GetKeyNodeValue(_Pnode));
        return result;
    }

    /// <summary>
    /// Positions the iterator at the lower bound of the key, not at an exact match. The result may
    /// hold a larger key or be the header, so callers must compare the key themselves.
    /// </summary>
    internal static unsafe NativeStd.KeySet.const_iterator* FindNodeIterator(NativeStd.KeySet* self, NativeStd.KeySet.const_iterator* it, uint* _Keyval)
    {
        InitKeyIterator(it, LowerBoundNode(self, _Keyval), self);
        NativeStd.KeySet.const_iterator* result = it;
        return result;
    }

    internal static unsafe NativeStd.KeyTree._Node* GetIteratorNode13(NativeStd.KeySet.const_iterator* it)
    {
        NativeStd.KeyTree._Node* result = *((NativeStd.KeyTree._Node**)((IntPtr) it + 4));
        return result;
    }

    /// <summary>
    /// Descends from the root. When CompareKeys(node key, search key) is true, it goes to the
    /// offset's right link; otherwise it remembers the node and goes left. The last remembered node
    /// is returned, or the header from offset 24 if none was remembered. Example: if CompareKeys
    /// orders as less-than over keys 3, 5 and 8 with root 5, searching 6 goes from 5 to 8,
    /// remembers 8, goes left to nil and returns 8. Searching 9 remembers nothing and returns the
    /// header.
    /// </summary>
    internal static unsafe NativeStd.KeyTree._Node* LowerBoundNode(NativeStd.KeySet* self, uint* _Keyval)
    {
        NativeStd.KeyTree._Node* _Pnode = *GetRootLinkPtr(self);
        NativeStd.KeyTree._Node* _Pback = *((NativeStd.KeyTree._Node**)((IntPtr) self + 24));
        while ((*GetKeyNodeIsNilFlag(_Pnode)) == 0)
        {
            if (CompareKeys((NativeStd.MapComparer*)((IntPtr) self + 8), GetNodeKey4(_Pnode), _Keyval))
            {
                _Pnode = *GetKeyNodeRightLink(_Pnode);
            }
            else
            {
                _Pback = _Pnode;
                _Pnode = *GetKeyNodeLeftLink(_Pnode);
            }
        }

        NativeStd.KeyTree._Node* result = _Pback;
        return result;
    }

    internal static unsafe uint* CastToUintPtr(NativeStd.KeyValue* _Val)
    {
        return (uint*) _Val;
    }

    /// <summary>
    /// Reads the root through the header's parent-link accessor, using the header pointer at offset
    /// 24.
    /// </summary>
    internal static unsafe NativeStd.KeyTree._Node** GetRootLinkPtr(NativeStd.KeySet* self)
    {
        NativeStd.KeyTree._Node** result = GetKeyNodeParentLink(*((NativeStd.KeyTree._Node**)((IntPtr) self + 24)));
        return result;
    }
    #endregion
    #region Product_t

    /// <summary>
    /// Reads a single byte at offset 442; any nonzero value is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsProductFlagged(tdb.Product_t* self)
    {
        bool result = (*((byte*)((IntPtr) self + 442)) != 0);
        return result;
    }

    /// <summary>
    /// The version is one ushort holding major*100 + minor; for example, 312 gives minor 12. A
    /// minor value above 99 cannot be represented.
    /// </summary>
    internal static unsafe ushort GetVersionMinor(tdb.Version_t* self)
    {
        ushort result = (ushort)(*((ushort*)self) % 100);
        return result;
    }

    /// <summary>
    /// Integer division drops the minor part: 312 / 100 = 3. The largest storable value, 65535,
    /// gives major 655.
    /// </summary>
    internal static unsafe ushort GetVersionMajor(tdb.Version_t* self)
    {
        ushort result = (ushort)(*((ushort*)self) / 100);
        return result;
    }
    #endregion
    #region CopyrightInfo_t

    /// <summary>
    /// Returns true when the byte at offset 4 is zero; any other value there counts as non-empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCopyrightEmpty(tdb.Copyright_t.CopyrightInfo_t* self)
    {
        bool result = ((*((byte*)((IntPtr) self + 4))) == 0);
        return result;
    }

    /// <summary>
    /// Compares both iterators through their eu iterator view at the same addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqualsEu(NativeStd.CopyrightList.const_iterator* it, NativeStd.CopyrightList.const_iterator* _Right)
    {
        bool result = !EqualCopyrightIterators((global::NativeStd.eu.const_iterator*)(it), (global::NativeStd.eu.const_iterator*)(_Right));
        return result;
    }

    /// <summary>
    /// The product record begins with a native string, so the same pointer is reused at offset 0.
    /// </summary>
    internal static unsafe NativeStd.NativeString* CastProductToFq(tdb.Product_t* self)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)self;
        return result;
    }
    #endregion
    #region Path

    /// <summary>
    /// Wraps the C runtime's _wsplitpath, which splits a wide path into drive, directory, base name
    /// and extension. It takes no buffer sizes, so each buffer must already be large enough.
    /// </summary>
    internal static unsafe void SplitPathParts(char* aPath, char* aDrive, char* aDir, char* aBase, char* aExt)
    {
        _wsplitpath(aPath, aDrive, aDir, aBase, aExt);
    }

    /// <summary>
    /// Writes the four parts into fixed wide-char buffers inside PathParts: drive at 0 (6 bytes, 3
    /// chars), directory at 6 (512 bytes, 256 chars), base name at 518 (512 bytes, 256 chars) and
    /// extension from 1030. For example, "C:\maps\chart.img" yields "C:", "\maps\", "chart" and
    /// ".img".
    /// </summary>
    internal static unsafe win.PathParts* SplitPathInto(win.PathParts* self, NativeStd.NativeString* aPath)
    {
        SplitPathParts(GetNativeStringChars(aPath), (char*)self, (char*)((IntPtr) self + 6), (char*)((IntPtr) self + 518), (char*)((IntPtr) self + 1030));
        return self;
    }
    #endregion
    #region CityFinder_t

    /// <summary>
    /// The finder holds four native strings 28 bytes apart, at offsets 8, 36, 64 and 92. Each
    /// accessor returns a pointer into the finder, not a copy.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetCityNameBuffer(fnd.CityFinder_t* self)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)((IntPtr) self + 8);
        return result;
    }

    internal static unsafe NativeStd.NativeString* GetCityStateBuffer(fnd.CityFinder_t* self)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)((IntPtr) self + 36);
        return result;
    }

    internal static unsafe NativeStd.NativeString* GetCityCountryBuffer(fnd.CityFinder_t* self)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)((IntPtr) self + 64);
        return result;
    }

    internal static unsafe NativeStd.NativeString* GetCityExtraBuffer(fnd.CityFinder_t* self)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)((IntPtr) self + 92);
        return result;
    }

    /// <summary>
    /// The count is stored as an int at offset 156 and reinterpreted as uint, so a stored -1 comes
    /// back as 4294967295.
    /// </summary>
    internal static unsafe uint GetCityFinderCount(fnd.CityFinder_t* self)
    {
        uint result = (uint)(*((int*)((IntPtr) self + 156)));
        return result;
    }

    /// <summary>
    /// Stores only the locale pointer in the comparer's first field; the locale is not copied, so
    /// it must outlive the comparer. The other three initializers do the same for their comparer
    /// types.
    /// </summary>
    internal static unsafe Globals.WNoCaseLessThan_t* InitWNoCaseLessThan(Globals.WNoCaseLessThan_t* self, Globals.Locale_t* aLocale)
    {
        *((Globals.Locale_t**)self) = aLocale;
        return self;
    }

    internal static unsafe Globals.WNoCaseEqualTo_t* InitWNoCaseEqualTo(Globals.WNoCaseEqualTo_t* self, Globals.Locale_t* aLocale)
    {
        *((Globals.Locale_t**)self) = aLocale;
        return self;
    }

    internal static unsafe Globals.WNoCasePartialLessThan_t* InitWNoCasePartialLessThan(Globals.WNoCasePartialLessThan_t* self, Globals.Locale_t* aLocale)
    {
        *((Globals.Locale_t**)self) = aLocale;
        return self;
    }

    internal static unsafe Globals.WNoCasePartialEqualTo_t* InitWNoCasePartialEqualTo(Globals.WNoCasePartialEqualTo_t* self, Globals.Locale_t* aLocale)
    {
        *((Globals.Locale_t**)self) = aLocale;
        return self;
    }

    /// <summary>
    /// Chooses a localized format based on whether state and country are non-empty; the city itself
    /// is never checked. With both present it uses the three-part "City, State, Country" resource.
    /// With only a state it uses "City, State". With neither, it returns the city as given; for
    /// example, ("Paris", "", null) returns "Paris".
    /// </summary>
    internal static string FormatCityStateCountry(string theCity, string theState, string theCountry)
    {
        string result = null;
        bool _11 = !string.IsNullOrEmpty(theState);
        bool _12 = !string.IsNullOrEmpty(theCountry);
        if ((_11 && _12))
        {
            // The resource string is looked up on every call. If the lookup returns null,
            // string.Format throws ArgumentNullException.
            result = string.Format(GetResManager2().GetString("City, State, Country"), theCity, theState, theCountry);
        }
        else
        {
            if (_11)
            {
                result = string.Format(GetResManager2().GetString("City, State"), theCity, theState);
            }
            else
            {
                if (_12)
                {
                    result = string.Format(GetResManager2().GetString("City, State"), theCity, theCountry);
                }
                else
                {
                    result = theCity;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Resolves the text to an index with FindCityIndex, then fills the caller's position from that
    /// index. The returned pointer is the caller's own buffer.
    /// </summary>
    internal static unsafe geo.Position_t* FindPositionByText(bc.CityFinderImpl_t* self, geo.Position_t* position, string aText)
    {
        geo.Position_t* result;
        uint _11 = FindCityIndex(self, aText);
        FindPositionByIndex(self, position, _11);
        result = position;
        return result;
    }

    /// <summary>
    /// Performs the same index lookup as FindPositionByText, but returns the city string for that
    /// index.
    /// </summary>
    internal static unsafe string FindCityByText(bc.CityFinderImpl_t* self, string aText)
    {
        string result;
        uint _11 = FindCityIndex(self, aText);
        result = FindCityByIndex(self, _11);
        return result;
    }
    #endregion
    #region MdrCityFinderImpl_t

    /// <summary>
    /// The finder implementation embeds its CityFinder_t 4 bytes in, after a leading 4-byte field;
    /// the Mdb variant below uses the same layout.
    /// </summary>
    internal static unsafe fnd.CityFinder_t* GetMdrCityFinder(bc.MdrCityFinderImpl_t* self)
    {
        fnd.CityFinder_t* result = (fnd.CityFinder_t*)((IntPtr) self + 4);
        return result;
    }
    #endregion
    #region MdbCityFinderImpl_t

    internal static unsafe fnd.CityFinder_t* GetMdbCityFinder(bc.MdbCityFinderImpl_t* self)
    {
        fnd.CityFinder_t* result = (fnd.CityFinder_t*)((IntPtr) self + 4);
        return result;
    }
    #endregion
    #region Map_t

    /// <summary>
    /// The loaded state is a byte at offset 20; any nonzero value is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMapLoaded(mpl.Map_t* self)
    {
        bool result = (*((byte*)((IntPtr) self + 20)) != 0);
        return result;
    }
    #endregion
    #region NativeRecord

    /// <summary>
    /// Clears the record's elements, then deletes the record itself only when bit 0 of flags is
    /// set. It returns the pointer either way.
    /// </summary>
    internal static unsafe void* DeleteVectorBuffer(NativeStd.NativeRecord* self, uint flags)
    {
        ClearVectorElements(self);
        if ((flags & 1U) != 0)
        {
            delete((void*)self);
        }

        void* result = (void*) self;
        return result;
    }

    /// <summary>
    /// Releases the string's storage through TidyNativeString, then deletes the node under the same
    /// bit-0 flag rule.
    /// </summary>
    internal static unsafe void* DeleteStringBuffer(NativeStd.NativeNode* self, uint flags)
    {
        TidyNativeString((NativeStd.NativeString*)self);
        if ((flags & 1U) != 0)
        {
            delete((void*)self);
        }

        void* result = (void*) self;
        return result;
    }

    internal static unsafe void ReleaseBcgStorage(NativeStd.BlockStorage* self)
    {
        ReleaseContainerBase((NativeStd._Container_base_aux*)self);
    }

    /// <summary>
    /// The element array is described by three pointers: first at offset 12, last used at 16 and
    /// end of capacity at 20, with 40-byte elements. Elements are destroyed and the block is freed
    /// only when first is non-null. All three pointers are zeroed in every case, so a second call
    /// finds first null and skips. The freed count is (end − first) / 40; for example, 200 bytes
    /// gives 5.
    /// </summary>
    internal static unsafe void ClearVectorElements(NativeStd.NativeRecord* self)
    {
        if (*((int*)((IntPtr) self + 12)) != 0)
        {
            DestroyElementRange(self, *((NativeStd.ElementNode**)((IntPtr) self + 12)), *((NativeStd.ElementNode**)((IntPtr) self + 16)));
            DeallocateBlock((NativeStd.ElementSlot*)((IntPtr) self + 8), *((NativeStd.ElementNode**)((IntPtr) self + 12)), (uint)((*((int*)((IntPtr) self + 20)) - *((int*)((IntPtr) self + 12))) / 40));
        }

        *((int*)((IntPtr) self + 12)) = 0;
        *((int*)((IntPtr) self + 16)) = 0;
        *((int*)((IntPtr) self + 20)) = 0;
    }

    /// <summary>
    /// The tag from DefaultIteratorTag carries no data, its arguments are ignored, and
    /// DestroyRangeLoop does not read it.
    /// </summary>
    internal static unsafe void DestroyElementRange(NativeStd.NativeRecord* self, NativeStd.ElementNode* _First, NativeStd.ElementNode* _Last)
    {
        DestroyRangeLoop(_First, _Last, (NativeStd.ElementSlot*)((IntPtr) self + 8), DefaultIteratorTag(&_First, &_Last));
    }

    /// <summary>
    /// Ignores the count and releases the whole block with delete.
    /// </summary>
    internal static unsafe void DeallocateBlock(NativeStd.ElementSlot* self, NativeStd.ElementNode* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag DefaultIteratorTag(NativeStd.ElementNode** first, NativeStd.ElementNode** last)
    {
        NativeStd._Nonscalar_ptr_iterator_tag result = new NativeStd._Nonscalar_ptr_iterator_tag();
        return result;
    }

    /// <summary>
    /// Destroys each 40-byte element in [first, last) in place without freeing it; an empty range,
    /// where first equals last, does nothing. Last must lie a whole number of 40-byte steps from
    /// first for the loop to end.
    /// </summary>
    internal static unsafe void DestroyRangeLoop(NativeStd.ElementNode* _First, NativeStd.ElementNode* _Last, NativeStd.ElementSlot* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
    {
        while (_First != _Last)
        {
            DestroyElement(_Al, _First);
            _First = (NativeStd.ElementNode*)((IntPtr) _First + 40);
        }
    }

    internal static unsafe void DestroyElement(NativeStd.ElementSlot* self, NativeStd.ElementNode* _Ptr)
    {
        DestroyElementAt(_Ptr);
    }

    /// <summary>
    /// Passes flags 0, so only the element's contents are destroyed and its memory stays part of
    /// the block.
    /// </summary>
    internal static unsafe void DestroyElementAt(NativeStd.ElementNode* _Ptr)
    {
        DeleteElementStorage(_Ptr, 0U);
    }

    internal static unsafe void* DeleteElementStorage(NativeStd.ElementNode* self, uint flags)
    {
        DestroyElementNodeValue(self);
        if ((flags & 1U) != 0)
        {
            delete((void*)self);
        }

        void* result = (void*) self;
        return result;
    }

    /// <summary>
    /// The record node begins with a native string, which is tidied in place.
    /// </summary>
    internal static unsafe void ClearBckContainer(NativeStd.RecordNode* self)
    {
        TidyNativeString((NativeStd.NativeString*)self);
    }
    #endregion
    #region Database_t

    /// <summary>
    /// The element count is an int at offset 28, reinterpreted as uint.
    /// </summary>
    internal static unsafe uint GetEcCount(NativeStd.ListContainer2* self)
    {
        uint result = (uint)(*((int*)((IntPtr) self + 28)));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEcEmpty(NativeStd.ListContainer2* self)
    {
        bool result = (GetEcCount(self) == 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatabaseEcEmpty(gdb.Database_t* self)
    {
        bool result = IsEcEmpty((NativeStd.ListContainer2*)((IntPtr) self + 624));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEoEmpty(NativeStd.RouteList* self)
    {
        bool result = (GetRouteListSize(self) == 0);
        return result;
    }

    /// <summary>
    /// Each mat holder in this group is reinterpreted as its underlying container at the same
    /// address before its size is tested.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUmEmpty(mat.MatrixBase2* self)
    {
        bool result = IsEoEmpty((NativeStd.RouteList*)self);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatabaseUmEmpty(gdb.Database_t* self)
    {
        bool result = IsUmEmpty((mat.MatrixBase2*)((IntPtr) self + 152));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEnEmpty(NativeStd.EnTree* self)
    {
        bool result = (GetEnSize(self) == 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOkEmpty(mat.WaypointMapHolder* self)
    {
        bool result = IsEnEmpty((NativeStd.EnTree*)self);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatabaseOkEmpty(gdb.Database_t* self)
    {
        bool result = IsOkEmpty((mat.WaypointMapHolder*)((IntPtr) self + 24));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEpEmpty(NativeStd.LinkedSet* self)
    {
        bool result = (GetLinkedSetSize(self) == 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUdEmpty(mat.MaterialMap* self)
    {
        bool result = IsEpEmpty((NativeStd.LinkedSet*)self);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatabaseUdEmpty(gdb.Database_t* self)
    {
        bool result = IsUdEmpty((mat.MaterialMap*)((IntPtr) self + 216));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRuEmpty(NativeStd.KmlMap* self)
    {
        bool result = (GetKmlMapSize(self) == 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTuEmpty(mat.KmlMapHolder* self)
    {
        bool result = IsRuEmpty((NativeStd.KmlMap*)self);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatabaseTuEmpty(gdb.Database_t* self)
    {
        bool result = IsTuEmpty((mat.KmlMapHolder*)((IntPtr) self + 280));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRwEmpty(NativeStd.KeyedMap* self)
    {
        bool result = (GetKeyedMapSize(self) == 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsToEmpty(mat.KeyedMapHolder* self)
    {
        bool result = IsRwEmpty((NativeStd.KeyedMap*)self);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatabaseToEmpty(gdb.Database_t* self)
    {
        bool result = IsToEmpty((mat.KeyedMapHolder*)((IntPtr) self + 344));
        return result;
    }

    /// <summary>
    /// A database counts as empty only when all six containers are empty; they sit at offsets 624,
    /// 152, 24, 216, 280 and 344 within Database_t. The &amp;&amp; chain stops at the first
    /// non-empty container, so the remaining ones are not checked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatabaseFullyEmpty(gdb.Database_t* self)
    {
        bool result = (IsDatabaseEcEmpty(self) && IsDatabaseUmEmpty(self) && IsDatabaseOkEmpty(self) && IsDatabaseUdEmpty(self) && IsDatabaseTuEmpty(self) && IsDatabaseToEmpty(self));
        return result;
    }
    #endregion
    #region FileListing_t

    /// <summary>
    /// The entries slot sits 16 bytes into the listing; this returns a pointer to the slot, not its
    /// contents.
    /// </summary>
    internal static unsafe Globals.PointerSlot* GetFileListingEntries(gcs.FileListing_t* self)
    {
        Globals.PointerSlot* result = (Globals.PointerSlot*)((IntPtr) self + 16);
        return result;
    }
    #endregion
    #region FileShareSyncRequest_t

    /// <summary>
    /// The request type (offset 108) and the state (offset 112) are stored as ints and cast to
    /// their enums without a check.
    /// </summary>
    internal static unsafe gcs.FileShareSyncRequest_t.RequestType_t GetSyncRequestType(gcs.FileShareSyncRequest_t* self)
    {
        gcs.FileShareSyncRequest_t.RequestType_t result = (gcs.FileShareSyncRequest_t.RequestType_t)(*((int*)((IntPtr) self + 108)));
        return result;
    }

    internal static unsafe gcs.FileShareSyncRequest_t.State_t GetSyncRequestState(gcs.FileShareSyncRequest_t* self)
    {
        gcs.FileShareSyncRequest_t.State_t result = (gcs.FileShareSyncRequest_t.State_t)(*((int*)((IntPtr) self + 112)));
        return result;
    }

    /// <summary>
    /// The progress record is embedded at offset 116, so this pointer aliases the request's own
    /// memory.
    /// </summary>
    internal static unsafe gcs.FileShareSyncRequest_t.Progress_t* GetSyncProgress(gcs.FileShareSyncRequest_t* self)
    {
        gcs.FileShareSyncRequest_t.Progress_t* result = (gcs.FileShareSyncRequest_t.Progress_t*)((IntPtr) self + 116);
        return result;
    }

    /// <summary>
    /// The sync buffer is embedded 92 bytes into the request and is returned by address.
    /// </summary>
    internal static unsafe Globals.SyncBuffer* GetSyncRequestBuffer(gcs.FileShareSyncRequest_t* self)
    {
        Globals.SyncBuffer* result = (Globals.SyncBuffer*)((IntPtr) self + 92);
        return result;
    }

    /// <summary>
    /// Two byte counts are stored at offsets 192 and 176. Each is an int reinterpreted as uint, so
    /// a stored -1 reads as 4294967295.
    /// </summary>
    internal static unsafe uint GetSyncByteCountA(gcs.FileShareSyncRequest_t* self)
    {
        uint result = (uint)(*((int*)((IntPtr) self + 192)));
        return result;
    }

    internal static unsafe uint GetSyncByteCountB(gcs.FileShareSyncRequest_t* self)
    {
        uint result = (uint)(*((int*)((IntPtr) self + 176)));
        return result;
    }
    #endregion
}
