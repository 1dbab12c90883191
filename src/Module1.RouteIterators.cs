/*
 * Helpers over native memory that read and write fields at fixed byte offsets inside native
 * structures, with every pointer stored and read as a 32-bit integer. The iterator helpers cover
 * tree, linked-list, key-container and vector iterators. They first use IteratorHasContainer and
 * AreIteratorBasesEqual to test that an iterator is bound to a container, and for comparisons that
 * both iterators share one, and call _invalid_parameter_noinfo when a test fails. They then
 * compare or move the node or element address held at offset 4 of the iterator. Holder helpers
 * keep one pointer in the first word: getters read it, release helpers read and zero it or delete
 * it, and Has helpers test it for non-zero. A few managed methods build the Install Maps title and
 * test the current selection, and several recompute angle-conversion statics from pi constants.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// Return Type: void
    ///p0: void*

    /// Return Type: void

    /// Return Type: ProductDir_t*
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe tdb.ProductDir_t* GetProductDirectory();

    /// Return Type: void
    ///p0: MarineStationInfoRenderer_t*
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseRendererHandle(map.MarineStationInfoRenderer_t* p0);

    /// <summary>
    /// Reinterprets both EwTree iterators as SubRegionKeyMap iterators and negates
    /// AreEwIteratorsEqual. This only works while the two iterator types share the same layout.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualEwIterator(NativeStd.EwTree.const_iterator* self, NativeStd.EwTree.const_iterator* _Right)
    {
        sbyte flag;
        if (!AreEwIteratorsEqual((NativeStd.SubRegionKeyMap.const_iterator*)self, (NativeStd.SubRegionKeyMap.const_iterator*)_Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        // The sbyte flag becomes the returned bool, so 1 gives true and 0 gives false. The same
        // pattern recurs in the comparison helpers below.
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Writes aRegionId to byte 0 and aSubRegionId to byte 1 of the key, reinterpreted as signed
    /// bytes. For example, 200 is stored as the bit pattern 0xC8. Returns self so calls can be
    /// chained.
    /// </summary>
    internal static unsafe tdb.SubRegionKey_t* SetSubRegionKey(tdb.SubRegionKey_t* self, byte aRegionId, byte aSubRegionId)
    {
        *(sbyte*)((byte*)self) = ((sbyte)(uint)aRegionId);
        *(sbyte*)((byte*)self + 1) = ((sbyte)(uint)aSubRegionId);
        tdb.SubRegionKey_t* result = self;
        return result;
    }
    /// <summary>
    /// Returns an address inside the product itself, 316 bytes in, rather than a copy. The result
    /// stays valid only while the Product_t does.
    /// </summary>
    internal static unsafe tdb.SubRegionNames_t* GetSubRegionNames(tdb.Product_t* self)
    {
        tdb.SubRegionNames_t* result = (tdb.SubRegionNames_t*)((byte*)self + 316);
        return result;
    }
    /// <summary>
    /// Combined with GetSubRegionNames, this yields the product address plus 320, because the list
    /// sits 4 bytes into the names block.
    /// </summary>
    internal static unsafe NativeStd.SubRegionNameList* GetSubRegionNameList(tdb.SubRegionNames_t* self)
    {
        NativeStd.SubRegionNameList* result = (NativeStd.SubRegionNameList*)((byte*)self + 4);
        return result;
    }
    /// <summary>
    /// Two EvTree iterators are equal when they are bound to the same container and hold the same
    /// node address at offset 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualEvIterator(NativeStd.EvTree.const_iterator* self, NativeStd.EvTree.const_iterator* _Right)
    {
        // The test fails when self is not bound to any container or when the two iterators are
        // bound to different containers.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        sbyte flag;
        // Equality compares the node address at offset 4, not the node contents. Two iterators on
        // equal keys in different nodes are therefore unequal.
        if ((*(int*)((byte*)self + 4)) == (*(int*)((byte*)_Right + 4)))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Negates IsEqualEvIterator, so inequality runs the same container checks as equality does.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualEvIterator(NativeStd.EvTree.const_iterator* self, NativeStd.EvTree.const_iterator* _Right)
    {
        sbyte flag;
        if (!IsEqualEvIterator(self, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// The region names block sits 280 bytes into the product, which is 36 bytes before the
    /// sub-region names block at 316.
    /// </summary>
    internal static unsafe tdb.RegionNames_t* GetRegionNames(tdb.Product_t* self)
    {
        tdb.RegionNames_t* result = (tdb.RegionNames_t*)((byte*)self + 280);
        return result;
    }
    /// <summary>
    /// The list sits 4 bytes into the names block, so for a product address P the result is P +
    /// 284.
    /// </summary>
    internal static unsafe NativeStd.RegionNameList* GetRegionNameList(tdb.RegionNames_t* self)
    {
        NativeStd.RegionNameList* result = (NativeStd.RegionNameList*)((byte*)self + 4);
        return result;
    }
    /// <summary>
    /// Returns the address 204 bytes into the product, reinterpreted as a NativeString. Nothing is
    /// copied.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetRegionList(tdb.Product_t* self)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)((byte*)self + 204);
        return result;
    }
    /// <summary>
    /// Builds the dialog title from the current selection, naming a device only when one can be
    /// found.
    /// </summary>
    internal static string GetInstallMapsTitle()
    {
        bc.DisplayGroup_t selectedGroup = GetSelection().SelectedDisplayGroup();
        // The as-cast yields null when the selected group is not a Device_t, and the first branch
        // below is then skipped.
        bc.Device_t selectedDevice = (object)selectedGroup as bc.Device_t;
        bc.GroupTag_t groupTag = (object)GetDisplayGroupManager().GetGroup(selectedGroup) as bc.GroupTag_t;
        bc.Device_t device = null;
        // The selected device wins only when it has a non-empty ParentDeviceId. Otherwise the
        // device attached to the group's tag is used, if the tag has one.
        if (selectedDevice != null && !string.IsNullOrEmpty(selectedDevice.ParentDeviceId))
        {
            device = selectedDevice;
        }
        else if (groupTag != null && groupTag.Device != null)
        {
            device = groupTag.Device;
        }
        string title;
        if (device != null)
        {
            // The localized text for this key must keep a {0} placeholder, because string.Format
            // inserts DeviceName there.
            title = string.Format(GetResManager().GetString("Install Maps on {0}"), (object)device.DeviceName);
        }
        else
        {
            title = GetResManager().GetString("Install Maps");
        }
        return title;
    }
    /// <summary>
    /// Returns true only when all three conditions hold: the selection descends from the device
    /// manager's group, the selection is a MapDevice_t, and the product directory lists its
    /// ProductId.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsMapDeviceSelected()
    {
        bc.MapDevice_t mapDevice = (object)GetSelection().SelectedDisplayGroup() as bc.MapDevice_t;
        sbyte flag;
        // The && operator short-circuits, so ProductDirectoryHasProduct runs and
        // mapDevice.ProductId is read only after the first two conditions have passed.
        if (GetSelection().SelectedDisplayGroup().DescendsFrom(GetDeviceManager().Group) && mapDevice != null && ProductDirectoryHasProduct(GetProductDirectory(), mapDevice.ProductId))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Reinterprets the resource as a unique-pointer holder and returns the pointer it holds.
    /// Ownership stays with the holder.
    /// </summary>
    internal static unsafe bc.DataExporter_t* GetDataExporter(Globals.NativeResource* self)
    {
        bc.DataExporter_t* result = GetDataExporterPointer((NativeStd.UniquePtr*)self);
        return result;
    }
    internal static unsafe bc.DataExporter_t* GetDataExporterPointer(NativeStd.UniquePtr* self)
    {
        // The first 32-bit word of the holder is the owned pointer. This read assumes 32-bit
        // addresses.
        bc.DataExporter_t* result = (bc.DataExporter_t*)(*(int*)self);
        return result;
    }
    /// <summary>
    /// The cache holder sits 180 bytes into the display. The call chain below only reinterprets it
    /// twice and then reads its first word as the cache pointer.
    /// </summary>
    internal static unsafe map.ScreenMapCache_t* GetScreenMapCache(map.Display_t* self)
    {
        map.ScreenMapCache_t* result = GetScreenMapCachePointer((Globals.ScreenMapCacheHolder*)((byte*)self + 180));
        return result;
    }
    internal static unsafe map.ScreenMapCache_t* GetScreenMapCachePointer(Globals.ScreenMapCacheHolder* self)
    {
        map.ScreenMapCache_t* result = GetScreenMapCacheRaw((NativeStd.ScreenMapCachePtr*)self);
        return result;
    }
    internal static unsafe map.ScreenMapCache_t* GetScreenMapCacheRaw(NativeStd.ScreenMapCachePtr* self)
    {
        map.ScreenMapCache_t* result = (map.ScreenMapCache_t*)(*(int*)self);
        return result;
    }
    /// <summary>
    /// UnitsPerRadian1 is FullCircleUnits1 divided by 2π. For example, 360 units per circle gives
    /// about 57.2958. Because this is double arithmetic, a Pi1 that is still 0 yields infinity or
    /// NaN instead of throwing.
    /// </summary>
    internal static void UpdateFullCircleRatio()
    {
        UnitsPerRadian1 = FullCircleUnits1 / (2.0 * Pi1);
    }
    /// <summary>
    /// For Pi1 ≈ 3.14159265 this gives about 57.29578 degrees per radian. It must run after Pi1 has
    /// been set.
    /// </summary>
    internal static void UpdateDegreesPerRadian()
    {
        DegreesPerRadian1 = 180.0 / Pi1;
    }
    /// <summary>
    /// Hands the holder to DestroyTideStationPtr, which acts on the pointer stored in its first
    /// word.
    /// </summary>
    internal static unsafe void ResetTideStation(Globals.TideStation* self)
    {
        DestroyTideStationPtr((NativeStd.TideStationPtr*)self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTideStationNull(Globals.TideStation* self)
    {
        sbyte flag;
        if (GetTideStationIntf(self) == null)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Borrows the held interface pointer. The holder keeps it, unlike GetTideStationIntfRaw.
    /// </summary>
    internal static unsafe mpl.TideCurrentStationIntf_t* GetTideStationIntf(Globals.TideStation* self)
    {
        mpl.TideCurrentStationIntf_t* result = (mpl.TideCurrentStationIntf_t*)GetStoredPointer((NativeStd.TideStationPtr*)self);
        return result;
    }
    /// <summary>
    /// Takes the pointer out of the holder through ReleaseStoredPointer. After this call the holder
    /// holds zero and IsTideStationNull returns true, so the caller now holds the only copy.
    /// </summary>
    internal static unsafe mpl.TideCurrentStationIntf_t* GetTideStationIntfRaw(Globals.TideStation* self)
    {
        mpl.TideCurrentStationIntf_t* result = (mpl.TideCurrentStationIntf_t*)ReleaseStoredPointer((NativeStd.TideStationPtr*)self);
        return result;
    }
    /// <summary>
    /// Overwrites the held pointer with _Ptr. No delete of the previous value happens here.
    /// </summary>
    internal static unsafe NativeStd.TideStationPtr* SetTideStationPointer(NativeStd.TideStationPtr* self, mpl.TideCurrentStationIntf_t* _Ptr)
    {
        *(int*)self = (int)_Ptr;
        NativeStd.TideStationPtr* result = self;
        return result;
    }
    internal static unsafe mpl.TideCurrentStationIntf_t* GetStoredPointer(NativeStd.TideStationPtr* self)
    {
        mpl.TideCurrentStationIntf_t* result = (mpl.TideCurrentStationIntf_t*)(*(int*)self);
        return result;
    }
    /// <summary>
    /// The stored value is read before the slot is zeroed, so the return value is the pointer that
    /// was held. For example, a holder holding 0x00A0 returns 0x00A0 and then holds 0.
    /// </summary>
    internal static unsafe mpl.TideCurrentStationIntf_t* ReleaseStoredPointer(NativeStd.TideStationPtr* self)
    {
        mpl.TideCurrentStationIntf_t* result;
        mpl.TideCurrentStationIntf_t* stored = (mpl.TideCurrentStationIntf_t*)(*(int*)self);
        *(int*)self = (int)((uint)0);
        result = stored;
        return result;
    }
    /// <summary>
    /// Fills the reference with the address of the holder itself, not the address of the station it
    /// holds, and returns that reference.
    /// </summary>
    internal static unsafe Globals.TideStation.AutoPtrRef* ConstructAutoPtrReference(Globals.TideStation* self, Globals.TideStation.AutoPtrRef* reference)
    {
        SetAutoPtrReference(reference, self);
        Globals.TideStation.AutoPtrRef* result = reference;
        return result;
    }
    internal static unsafe Globals.TideStation.AutoPtrRef* SetAutoPtrReference(Globals.TideStation.AutoPtrRef* self, Globals.TideStation* aAutoPtr)
    {
        *(int*)self = (int)aAutoPtr;
        Globals.TideStation.AutoPtrRef* result = self;
        return result;
    }
    /// <summary>
    /// Uses the same formula as UpdateDegreesPerRadian, applied to Pi2 and DegreesPerRadian2.
    /// </summary>
    internal static void UpdateDegreesPerTurn()
    {
        DegreesPerRadian2 = 180.0 / Pi2;
    }
    /// <summary>
    /// Returns the current element pointer of the track iterator through GetIteratorPointer.
    /// </summary>
    internal static unsafe NativeStd.ElementNode* GetBciFromBgi(NativeStd.TrackIterator* self)
    {
        NativeStd.ElementNode* result = GetIteratorPointer(self);
        return result;
    }
    /// <summary>
    /// This advances rather than clears: it calls IncrementTrackIterator on the base part and
    /// returns the same iterator.
    /// </summary>
    internal static unsafe NativeStd.TrackIterator* ResetBgi(NativeStd.TrackIterator* self)
    {
        IncrementTrackIterator((NativeStd.TrackIteratorBase*)self);
        NativeStd.TrackIterator* result = self;
        return result;
    }
    /// <summary>
    /// Destroys the waypoint position through its RoutePointPositionIntf_t view, so the waypoint
    /// type must begin with that layout.
    /// </summary>
    internal static unsafe void ResetWaypointPosition(gdb.DatabaseWaypointPosition_t* self)
    {
        DestroyRoutePointPosition((gdb.RoutePointPositionIntf_t*)self);
    }
    /// <summary>
    /// Steps the iterator back by 8 bytes, one element of this vector. For example, with container
    /// begin 0x1000, an iterator at 0x1008 moves to 0x1000, while an iterator already at 0x1000
    /// fails the check.
    /// </summary>
    internal static unsafe NativeStd.VectorIterator3* DecrementIterator(NativeStd.VectorIterator3* self)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        // The unsigned comparison keeps the ordering correct for addresses at or above 0x80000000.
        // The begin address is read at container offset 12.
        if ((uint)((*(int*)((byte*)self + 4))) <= (uint)((*(int*)((byte*)GetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self)) + 12))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)self + 4) -= 8;
        NativeStd.VectorIterator3* result = self;
        return result;
    }
    /// <summary>
    /// Zeroes the first word of the holder and returns it for chaining.
    /// </summary>
    internal static unsafe Globals.CounterHolder* ResetAlyCounter(Globals.CounterHolder* self)
    {
        *(int*)self = (int)((uint)0);
        Globals.CounterHolder* result = self;
        return result;
    }
    /// <summary>
    /// Returns the address 312 bytes into the preferences object, viewed as the interface.
    /// </summary>
    internal static unsafe win.WaypointPreferencesIntf* GetWaypointPreferencesIntf(gdb.WaypointPreferences_t* self)
    {
        win.WaypointPreferencesIntf* result = (win.WaypointPreferencesIntf*)((byte*)self + 312);
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValue(Globals.OptionalHolder* self)
    {
        sbyte flag;
        if (*(int*)self == (int)((uint)0))
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Clears the leading word first and then resets the key-container handle at offset 4. Both
    /// parts must be reset for the via iterator to be empty.
    /// </summary>
    internal static unsafe gdb.Route_t.via_iterator* ResetViaIterator(gdb.Route_t.via_iterator* self)
    {
        *(int*)self = (int)((uint)0);
        ResetIteratorHandle((NativeStd.KeyContainer.RouteIteratorHandle*)((byte*)self + 4));
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualRouteIterator(gdb.Route_t.iterator* lhs, gdb.Route_t.iterator* rhs)
    {
        sbyte flag;
        if (!RouteIteratorsMatch(lhs, rhs))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Builds a begin-style iterator. It reads the head node pointer at container offset 20,
    /// follows that node's head link to reach the starting node, and binds the iterator to self.
    /// </summary>
    internal static unsafe NativeStd.KeyContainer.RouteIteratorHandle* ConstructRouteIterator(NativeStd.KeyContainer* self, NativeStd.KeyContainer.RouteIteratorHandle* iterator)
    {
        InitTrackMapIterator(iterator, (NativeStd.KeyContainerNodes._Node*)((NativeStd.KeyContainerBase._Node*)(*(int*)LfHeadLink((NativeStd.lf._Node*)((NativeStd.KeyContainerBase._Node*)(*(int*)((byte*)self + 20)))))), self);
        NativeStd.KeyContainer.RouteIteratorHandle* result = iterator;
        return result;
    }
    /// <summary>
    /// Moves to the next node through LfNextLink.
    /// </summary>
    internal static unsafe NativeStd.KeyContainer.IteratorBase* IncrementRouteIterator(NativeStd.KeyContainer.IteratorBase* self)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)self + 4) = (*(int*)LfNextLink((NativeStd.lf._Node*)((NativeStd.KeyContainerBase._Node*)(*(int*)((byte*)self + 4)))));
        // This check runs after the move. It compares the new position with the head node pointer
        // at container offset 20.
        if ((*(int*)((byte*)self + 4)) == (*(int*)((byte*)GetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self)) + 20)))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.KeyContainer.IteratorBase* result = self;
        return result;
    }
    /// <summary>
    /// Forwards to IncrementRouteIterator through the base view and returns the handle for
    /// chaining.
    /// </summary>
    internal static unsafe NativeStd.KeyContainer.RouteIteratorHandle* IncrementRouteIteratorRef(NativeStd.KeyContainer.RouteIteratorHandle* self)
    {
        IncrementRouteIterator((NativeStd.KeyContainer.IteratorBase*)self);
        NativeStd.KeyContainer.RouteIteratorHandle* result = self;
        return result;
    }
    /// <summary>
    /// Follows the same pattern as IncrementRouteIterator for RouteNodeList. It advances through
    /// NextLinkOfMa and then compares the new node with the container's node at offset 20.
    /// </summary>
    internal static unsafe NativeStd.RouteNodeList.ItemIteratorBase* IncrementFiIterator(NativeStd.RouteNodeList.ItemIteratorBase* self)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)self + 4) = (*(int*)NextLinkOfMa((NativeStd.ma._Node*)((NativeStd.RouteNodeListBase._Node*)(*(int*)((byte*)self + 4)))));
        if ((*(int*)((byte*)self + 4)) == (*(int*)((byte*)GetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self)) + 20)))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.RouteNodeList.ItemIteratorBase* result = self;
        return result;
    }
    /// <summary>
    /// Forwards to IncrementFiIterator and returns the derived iterator.
    /// </summary>
    internal static unsafe NativeStd.RouteNodeList.ItemIterator* IncrementFjIterator(NativeStd.RouteNodeList.ItemIterator* self)
    {
        IncrementFiIterator((NativeStd.RouteNodeList.ItemIteratorBase*)self);
        NativeStd.RouteNodeList.ItemIterator* result = self;
        return result;
    }
    /// <summary>
    /// Same result as RouteIteratorsMatch. IsNotEqualRouteIterator is its negation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool RouteIteratorEquals(gdb.Route_t.iterator* lhs, gdb.Route_t.iterator* rhs)
    {
        bool result = RouteIteratorsMatch(lhs, rhs);
        return result;
    }
    /// <summary>
    /// True when the 32-bit word at offset 24 of the list is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsListEmpty(NativeStd.RouteNodeList* self)
    {
        sbyte flag;
        if ((*(int*)((byte*)self + 24)) == (int)((uint)0))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Positions the iterator on the node reached through PrevLinkOfMa from the node at list offset
    /// 20. BeginFjIterator uses that node itself instead.
    /// </summary>
    internal static unsafe NativeStd.RouteNodeList.ItemIterator* ConstructFjIterator(NativeStd.RouteNodeList* self, NativeStd.RouteNodeList.ItemIterator* iterator)
    {
        InitFjIterator(iterator, (NativeStd.RouteNodeListBase._Node*)(*(int*)PrevLinkOfMa((NativeStd.ma._Node*)((NativeStd.RouteNodeListBase._Node*)(*(int*)((byte*)self + 20))))), self);
        NativeStd.RouteNodeList.ItemIterator* result = iterator;
        return result;
    }
    /// <summary>
    /// Unlike IncrementFiIterator, this check runs before the move. It refuses to step back from
    /// the node at container offset 20, and only then follows PrevLinkOfMa.
    /// </summary>
    internal static unsafe NativeStd.RouteNodeList.ItemIteratorBase* DecrementFiIterator(NativeStd.RouteNodeList.ItemIteratorBase* self)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if ((*(int*)((byte*)self + 4)) == (*(int*)((byte*)GetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self)) + 20)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)self + 4) = (*(int*)PrevLinkOfMa((NativeStd.ma._Node*)((NativeStd.RouteNodeListBase._Node*)(*(int*)((byte*)self + 4)))));
        NativeStd.RouteNodeList.ItemIteratorBase* result = self;
        return result;
    }
    internal static unsafe NativeStd.RouteNodeList.ItemIterator* DecrementFjIterator(NativeStd.RouteNodeList.ItemIterator* self)
    {
        DecrementFiIterator((NativeStd.RouteNodeList.ItemIteratorBase*)self);
        NativeStd.RouteNodeList.ItemIterator* result = self;
        return result;
    }
    /// <summary>
    /// Follows the same rule as IsEqualEvIterator: both iterators must share a container, and then
    /// the node addresses at offset 4 are compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FiIteratorEquals(NativeStd.RouteNodeList.ItemIteratorBase* self, NativeStd.RouteNodeList.ItemIteratorBase* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        sbyte flag;
        if ((*(int*)((byte*)self + 4)) == (*(int*)((byte*)_Right + 4)))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Resets the base part, stores the node address at offset 4, requires a non-null list, and
    /// binds the iterator to the list. Note that the node is stored before the null check runs.
    /// </summary>
    internal static unsafe NativeStd.RouteNodeList.ItemIteratorBase* InitFiIterator(NativeStd.RouteNodeList.ItemIteratorBase* self, NativeStd.RouteNodeListBase._Node* _Pnode, NativeStd.RouteNodeList* _Plist)
    {
        ResetIteratorBaseB((NativeStd.IteratorBaseB*)self);
        *(int*)((byte*)self + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        SetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self), (NativeStd.NativeString*)((NativeStd._Container_base_aux*)_Plist));
        NativeStd.RouteNodeList.ItemIteratorBase* result = self;
        return result;
    }
    /// <summary>
    /// Forwards to InitFiIterator and reinterprets the result as the derived iterator type.
    /// </summary>
    internal static unsafe NativeStd.RouteNodeList.ItemIterator* InitFjIterator(NativeStd.RouteNodeList.ItemIterator* self, NativeStd.RouteNodeListBase._Node* _Pnode, NativeStd.RouteNodeList* _Plist)
    {
        NativeStd.RouteNodeList.ItemIterator* result = (NativeStd.RouteNodeList.ItemIterator*)InitFiIterator((NativeStd.RouteNodeList.ItemIteratorBase*)self, _Pnode, _Plist);
        return result;
    }
    /// <summary>
    /// Positions the iterator on the node stored at list offset 20 itself. The increment, decrement
    /// and dereference helpers treat that node as the boundary they check against.
    /// </summary>
    internal static unsafe NativeStd.RouteNodeList.ItemIterator* BeginFjIterator(NativeStd.RouteNodeList* self, NativeStd.RouteNodeList.ItemIterator* iterator)
    {
        InitFjIterator(iterator, (NativeStd.RouteNodeListBase._Node*)(*(int*)((byte*)self + 20)), self);
        NativeStd.RouteNodeList.ItemIterator* result = iterator;
        return result;
    }
    /// <summary>
    /// The RouteNode_t payload starts 8 bytes past the node address, and a pointer into the node is
    /// returned.
    /// </summary>
    internal static unsafe gdb.RouteNode_t* GetNodeData(NativeStd.RouteNodeListBase._Node* _Pnode)
    {
        gdb.RouteNode_t* result = (gdb.RouteNode_t*)((byte*)_Pnode + 8);
        return result;
    }
    /// <summary>
    /// Dereferencing requires a bound iterator that is not on the container's offset-20 node. The
    /// node address at offset 4 is then turned into its payload pointer.
    /// </summary>
    internal static unsafe gdb.RouteNode_t* GetRouteNodeFromFi(NativeStd.RouteNodeList.ItemIteratorBase* self)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if ((*(int*)((byte*)self + 4)) == (*(int*)((byte*)GetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self)) + 20)))
        {
            _invalid_parameter_noinfo();
        }
        gdb.RouteNode_t* result = GetNodeData((NativeStd.RouteNodeListBase._Node*)(*(int*)((byte*)self + 4)));
        return result;
    }
    /// <summary>
    /// Forwards to GetRouteNodeFromFi through the base view.
    /// </summary>
    internal static unsafe gdb.RouteNode_t* GetRouteNodeFromFj(NativeStd.RouteNodeList.ItemIterator* self)
    {
        gdb.RouteNode_t* result = GetRouteNodeFromFi((NativeStd.RouteNodeList.ItemIteratorBase*)self);
        return result;
    }
    /// <summary>
    /// A route iterator carries two positions, and the byte at offset 12 selects between them. For
    /// example, a value of 1 reads the key-container handle at offset 4, while 0 dereferences the
    /// RouteNodeList iterator at offset 16.
    /// </summary>
    internal static unsafe gdb.RoutePointIntf_t* GetRoutePointFromIterator(gdb.Route_t.iterator* self)
    {
        gdb.RoutePointIntf_t* result;
        if ((*(byte*)((byte*)self + 12)) != (int)((uint)0))
        {
            result = (gdb.RoutePointIntf_t*)GetSegmentFromHandleAlt((NativeStd.KeyContainer.RouteIteratorHandle*)((byte*)self + 4));
        }
        else
        {
            result = (gdb.RoutePointIntf_t*)GetRouteNodeFromFj((NativeStd.RouteNodeList.ItemIterator*)((byte*)self + 16));
        }
        return result;
    }
    /// <summary>
    /// Returns the polyline embedded 72 bytes into the path.
    /// </summary>
    internal static unsafe geo.Polyline_t* GetPolylineFromPath(gdb.Path_t* self)
    {
        geo.Polyline_t* result = (geo.Polyline_t*)((byte*)self + 72);
        return result;
    }
    /// <summary>
    /// Zeroes the held value without releasing anything.
    /// </summary>
    internal static unsafe Globals.NullableHandle* ResetAlzValue(Globals.NullableHandle* self)
    {
        *(int*)self = (int)((uint)0);
        Globals.NullableHandle* result = self;
        return result;
    }
    /// <summary>
    /// Assigns other's three parts into self in order: the part at offset 0, the polyline at offset
    /// 4, and the part at offset 32.
    /// </summary>
    internal static unsafe bc.EraseSegment_t* SwapEraseSegment(bc.EraseSegment_t* self, bc.EraseSegment_t* other)
    {
        AssignPositionHolderCopy((Globals.GlobalStateUnit*)self, (Globals.GlobalStateUnit*)other);
        AssignPolyline((geo.Polyline_t*)((byte*)self + 4), (geo.Polyline_t*)((byte*)other + 4));
        AssignPositionHolderCopy((Globals.GlobalStateUnit*)((byte*)self + 32), (Globals.GlobalStateUnit*)((byte*)other + 32));
        bc.EraseSegment_t* result = self;
        return result;
    }
    /// <summary>
    /// Capacity in 12-byte elements is (end-of-storage at offset 20 minus begin at offset 12) / 12.
    /// For example, 0x1030 minus 0x1000 is 48, giving 4. A zero begin address returns 0 without the
    /// subtraction.
    /// </summary>
    internal static unsafe uint GetVectorCapacity(NativeStd.NativeVector* self)
    {
        uint result;
        if ((*(int*)((byte*)self + 12)) == (int)((uint)0))
        {
            result = (uint)((int)((uint)0));
        }
        else
        {
            result = (uint)((((int)((*(int*)((byte*)self + 20)) - (*(int*)((byte*)self + 12)))) / ((int)((uint)12))));
        }
        return result;
    }
    /// <summary>
    /// Builds a checked iterator on the begin address at offset 12.
    /// </summary>
    internal static unsafe NativeStd.NativeRangeView* ConstructVectorBegin(NativeStd.NativeVector* self, NativeStd.NativeRangeView* iterator)
    {
        InitVectorIterator(iterator, (gdb.Route_t.via_iterator*)(*(int*)((byte*)self + 12)), (NativeStd._Container_base_aux*)self);
        NativeStd.NativeRangeView* result = iterator;
        return result;
    }
    /// <summary>
    /// Builds a checked iterator on the end address at offset 16, one element past the last.
    /// </summary>
    internal static unsafe NativeStd.NativeRangeView* ConstructVectorEnd(NativeStd.NativeVector* self, NativeStd.NativeRangeView* iterator)
    {
        InitVectorIterator(iterator, (gdb.Route_t.via_iterator*)(*(int*)((byte*)self + 16)), (NativeStd._Container_base_aux*)self);
        NativeStd.NativeRangeView* result = iterator;
        return result;
    }
    /// <summary>
    /// Size is (end at offset 16 minus begin at offset 12) / 12. For example, 36 bytes gives 3.
    /// When both addresses are zero the result is also 0.
    /// </summary>
    internal static unsafe uint GetVectorSize(NativeStd.NativeVector* self)
    {
        uint result = (uint)((int)((uint)((((int)((*(int*)((byte*)self + 16)) - (*(int*)((byte*)self + 12)))) / ((int)((uint)12))))));
        return result;
    }
    /// <summary>
    /// Fills _Count copies of *_Val starting at _Ptr, using the allocator at offset 8, and returns
    /// the address just past them. For example, a count of 3 returns _Ptr + 36.
    /// </summary>
    internal static unsafe gdb.Route_t.via_iterator* UninitializedCopyCount(NativeStd.NativeVector* self, gdb.Route_t.via_iterator* _Ptr, uint _Count, gdb.Route_t.via_iterator* _Val)
    {
        UninitializedFill(_Ptr, _Count, _Val, (NativeStd.NativeBuffer*)((byte*)self + 8));
        gdb.Route_t.via_iterator* result = (gdb.Route_t.via_iterator*)((byte*)_Ptr + (int)(_Count * ((int)((uint)((int)((uint)12))))));
        return result;
    }
    /// <summary>
    /// Forwards to the checked initializer and returns self.
    /// </summary>
    internal static unsafe NativeStd.NativeRangeView* InitVectorIterator(NativeStd.NativeRangeView* self, gdb.Route_t.via_iterator* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        InitVectorIteratorChecked((NativeStd.NativeIterator*)self, _Ptr, _Pvector);
        return self;
    }
    /// <summary>
    /// The distance in elements is the byte difference divided by 12, truncated toward zero. For
    /// example, 0x1030 minus 0x1000 gives 4, and swapping the two iterators gives -4.
    /// </summary>
    internal static unsafe int VectorIteratorDifference(NativeStd.NativeIterator* self, NativeStd.NativeIterator* _Right)
    {
        int result;
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        result = (((int)((*(int*)((byte*)self + 4)) - (*(int*)((byte*)_Right + 4)))) / ((int)((uint)12)));
        return result;
    }
    /// <summary>
    /// Negates VectorIteratorEquals, so the container checks also apply here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualVectorIterator(NativeStd.NativeIterator* self, NativeStd.NativeIterator* _Right)
    {
        sbyte flag;
        if (!VectorIteratorEquals(self, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Delegates to GetMaxElementCount with the allocator at offset 8.
    /// </summary>
    internal static unsafe uint GetVectorMaxSize(NativeStd.NativeVector* self)
    {
        uint result = GetMaxElementCount((NativeStd.NativeBuffer*)((byte*)self + 8));
        return result;
    }
    /// <summary>
    /// Allocates room for _Count elements through AllocateVia, passing 0 as its second argument.
    /// The buffer itself is not read.
    /// </summary>
    internal static unsafe gdb.Route_t.via_iterator* AllocateViaElements(NativeStd.NativeBuffer* self, uint _Count)
    {
        gdb.Route_t.via_iterator* result = AllocateVia(_Count, (uint)((int)((uint)0)));
        return result;
    }
    /// <summary>
    /// Forwards to AdvanceIteratorChecked and returns the range view.
    /// </summary>
    internal static unsafe NativeStd.NativeRangeView* AdvanceVectorIterator(NativeStd.NativeRangeView* self, int _Off)
    {
        AdvanceIteratorChecked((NativeStd.NativeIterator*)self, _Off);
        NativeStd.NativeRangeView* result = self;
        return result;
    }
    /// <summary>
    /// Accepts _Ptr only when the vector is non-null and begin (offset 12) ≤ _Ptr ≤ end (offset
    /// 16), compared unsigned. _Ptr equal to end is allowed. The iterator is bound and its address
    /// stored only after this check.
    /// </summary>
    internal static unsafe NativeStd.NativeIterator* InitVectorIteratorChecked(NativeStd.NativeIterator* self, gdb.Route_t.via_iterator* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        ConvertVectorIterator((NativeStd.NativeConstIterator*)self);
        if (_Pvector == null || (uint)((*(int*)((byte*)_Pvector + 12)))>(nuint)(nint)(_Ptr) || !((nuint)(nint)(_Ptr)<=((uint)((*(int*)((byte*)_Pvector + 16))))))
        {
            _invalid_parameter_noinfo();
        }
        SetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self), (NativeStd.NativeString*)_Pvector);
        *(int*)((byte*)self + 4) = (int)_Ptr;
        NativeStd.NativeIterator* result = self;
        return result;
    }
    /// <summary>
    /// Follows the same rule as the other equality helpers, but for vector iterators.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VectorIteratorEquals(NativeStd.NativeIterator* self, NativeStd.NativeIterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        sbyte flag;
        if ((*(int*)((byte*)self + 4)) == (*(int*)((byte*)_Right + 4)))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Initializes the base part through ConvertVectorBaseIterator and returns self unchanged.
    /// </summary>
    internal static unsafe NativeStd.NativeConstIterator* ConvertVectorIterator(NativeStd.NativeConstIterator* self)
    {
        ConvertVectorBaseIterator((NativeStd.NativeIteratorCore*)self);
        return self;
    }
    /// <summary>
    /// Only runs InitIteratorBaseAux on the iterator and returns it.
    /// </summary>
    internal static unsafe NativeStd.NativeIteratorCore* ConvertVectorBaseIterator(NativeStd.NativeIteratorCore* self)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)self);
        return self;
    }
    /// <summary>
    /// Returns the fixed constant. The constant is positive, so the fallback to 1 is never taken.
    /// </summary>
    internal static unsafe uint GetMaxElementCount(NativeStd.NativeBuffer* self)
    {
        uint maxCount = 357913941u;
        uint count;
        if (0u < maxCount)
        {
            count = maxCount;
        }
        else
        {
            count = 1u;
        }
        uint result = count;
        return result;
    }
    /// <summary>
    /// The target address is current + _Off × 12 and must lie in [begin, end]. For example, with
    /// begin 0x1000 and end 0x1024, _Off 3 from begin reaches 0x1024 and is allowed, _Off 4 gives
    /// 0x1030 and fails, and _Off -1 gives 0x0FF4 and fails.
    /// </summary>
    internal static unsafe NativeStd.NativeIterator* AdvanceIteratorChecked(NativeStd.NativeIterator* self, int _Off)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)((*(int*)((byte*)self + 4))+_Off* ((int)((uint)12))) > (uint)((*(int*)((byte*)GetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self)) + 16))) || (uint)((*(int*)((byte*)self + 4))+_Off* ((int)((uint)12))) < (uint)((*(int*)((byte*)GetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self)) + 12))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)self + 4) += _Off * ((int)((uint)12));
        NativeStd.NativeIterator* result = self;
        return result;
    }
    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Ptr, using the allocator at offset 8, and
    /// returns what the copy helper returns.
    /// </summary>
    internal static unsafe gdb.Route_t.via_iterator* UninitializedCopy(NativeStd.NativeVector* self, gdb.Route_t.via_iterator* _First, gdb.Route_t.via_iterator* _Last, gdb.Route_t.via_iterator* _Ptr)
    {
        gdb.Route_t.via_iterator* result = UncheckedUninitializedCopy(_First, _Last, _Ptr, (NativeStd.NativeBuffer*)((byte*)self + 8));
        return result;
    }
    /// <summary>
    /// Builds a default tag so that the tag overload below is chosen, and returns its result.
    /// </summary>
    internal static unsafe gdb.Route_t.via_iterator* GetUncheckedPointer(gdb.Route_t.via_iterator** _It)
    {
        gdb.Route_t.via_iterator* result = default;
        NativeStd._Unchanged_checked_iterator_base_type_tag tag = default;
        result = GetUncheckedPointer(_It, tag);
        return result;
    }
    /// <summary>
    /// Serves only to select a tag: it returns self unchanged.
    /// </summary>
    internal static unsafe NativeStd.random_access_iterator_tag* SelectRandomAccessTag(NativeStd.random_access_iterator_tag* self, gdb.Route_t.via_iterator** first, gdb.Route_t.via_iterator** last)
    {
        NativeStd.random_access_iterator_tag* result = self;
        return result;
    }
    /// <summary>
    /// Returns a default move tag, which steers callers to the copying overload.
    /// </summary>
    internal static unsafe NativeStd._Undefined_move_tag SelectMoveTag(gdb.Route_t.via_iterator** iterator)
    {
        NativeStd._Undefined_move_tag result = default;
        return result;
    }
    /// <summary>
    /// Constructs a copy of *_Val at _Ptr through ConstructVia.
    /// </summary>
    internal static unsafe void ConstructAtPointer(NativeStd.NativeBuffer* self, gdb.Route_t.via_iterator* _Ptr, gdb.Route_t.via_iterator* _Val)
    {
        ConstructVia(_Ptr, _Val);
    }
    /// <summary>
    /// Reads the first word at _It as the element pointer.
    /// </summary>
    internal static unsafe gdb.Route_t.via_iterator* GetUncheckedPointer(gdb.Route_t.via_iterator** _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        gdb.Route_t.via_iterator* result = (gdb.Route_t.via_iterator*)(*(int*)_It);
        return result;
    }
    /// <summary>
    /// The two tag parameters only select this overload. The work is done by UninitializedCopyImpl.
    /// </summary>
    internal static unsafe gdb.Route_t.via_iterator* UninitializedMoveCopy(gdb.Route_t.via_iterator* _First, gdb.Route_t.via_iterator* _Last, gdb.Route_t.via_iterator* _Dest, NativeStd.NativeBuffer* _Al, NativeStd._Undefined_move_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
    {
        gdb.Route_t.via_iterator* result = UninitializedCopyImpl(_First, _Last, _Dest, _Al);
        return result;
    }
    /// <summary>
    /// Unlike ConstructRouteIterator, this positions the iterator on the head node at offset 20
    /// itself and does not follow its link.
    /// </summary>
    internal static unsafe NativeStd.KeyContainer.IteratorBase* ConstructRouteListIterator(NativeStd.KeyContainer* self, NativeStd.KeyContainer.IteratorBase* iterator)
    {
        InitTrackMapIteratorBase(iterator, (NativeStd.KeyContainerNodes._Node*)((NativeStd.KeyContainerBase._Node*)(*(int*)((byte*)self + 20))), self);
        NativeStd.KeyContainer.IteratorBase* result = iterator;
        return result;
    }
    /// <summary>
    /// Views the route as a key container and returns its front element as a waypoint.
    /// </summary>
    internal static unsafe gdb.RouteWaypoint_t* GetRouteWaypointFromRoute(gdb.Route_t* self)
    {
        gdb.RouteWaypoint_t* result = (gdb.RouteWaypoint_t*)GetKeyContainerFront((NativeStd.KeyContainer*)self);
        return result;
    }
    /// <summary>
    /// Reads the key-container handle at offset 4, the same field GetRoutePointFromIterator uses
    /// when its selector byte is non-zero.
    /// </summary>
    internal static unsafe gdb.RouteWaypoint_t* GetRouteWaypointFromIterator(gdb.Route_t.via_iterator* self)
    {
        gdb.RouteWaypoint_t* result = (gdb.RouteWaypoint_t*)GetSegmentFromHandleAlt((NativeStd.KeyContainer.RouteIteratorHandle*)((byte*)self + 4));
        return result;
    }
    /// <summary>
    /// Zeroes the pointer without deleting it. ReleaseAmcPointer is the path that deletes.
    /// </summary>
    internal static unsafe Globals.OwnedNodePtr* ResetAmcValue(Globals.OwnedNodePtr* self)
    {
        *(int*)self = (int)((uint)0);
        Globals.OwnedNodePtr* result = self;
        return result;
    }
    internal static unsafe void ReleaseAmc(Globals.OwnedNodePtr* self)
    {
        ReleaseAmcPointer(self);
    }
    /// <summary>
    /// Delegates to AssignAmcFromIterator and returns self for chaining.
    /// </summary>
    internal static unsafe Globals.OwnedNodePtr* AssignAmc(Globals.OwnedNodePtr* self, NativeStd.EnTree.const_iterator* rhs)
    {
        AssignAmcFromIterator(self, rhs);
        Globals.OwnedNodePtr* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasAmcValue(Globals.OwnedNodePtr* self)
    {
        sbyte flag;
        if (*(int*)self == (int)((uint)0))
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Zeroes the held pointer without releasing it.
    /// </summary>
    internal static unsafe Globals.NodePtrHolder* ResetAmbValue(Globals.NodePtrHolder* self)
    {
        *(int*)self = (int)((uint)0);
        Globals.NodePtrHolder* result = self;
        return result;
    }
    /// <summary>
    /// Assigns other's two polylines into self: the one at offset 0 and the one at offset 28.
    /// </summary>
    internal static unsafe bc.MoveLine_t* SwapMoveLine(bc.MoveLine_t* self, bc.MoveLine_t* other)
    {
        AssignPolyline((geo.Polyline_t*)self, (geo.Polyline_t*)other);
        AssignPolyline((geo.Polyline_t*)((byte*)self + 28), (geo.Polyline_t*)((byte*)other + 28));
        bc.MoveLine_t* result = self;
        return result;
    }
    /// <summary>
    /// Zeroing after the delete makes HasAmcValue return false afterwards.
    /// </summary>
    internal static unsafe void ReleaseAmcPointer(Globals.OwnedNodePtr* self)
    {
        @delete((void*)(*(int*)self));
        *(int*)self = (int)((uint)0);
    }
    /// <summary>
    /// Assigns the flag into the field 312 bytes into the waypoint.
    /// </summary>
    internal static unsafe void SetFullTankFromWaypoint(gdb.RouteWaypoint_t* self, Globals.NativeFlag2* aFullTank)
    {
        AssignNativeFlag((Globals.NativeFlag2*)((byte*)self + 312), aFullTank);
    }
    /// <summary>
    /// Uses the same formula as UpdateFullCircleRatio, applied to FullCircleUnits3 and Pi3.
    /// </summary>
    internal static void UpdateKvrRatio()
    {
        UnitsPerRadian3 = FullCircleUnits3 / (2.0 * Pi3);
    }
    /// <summary>
    /// Computes 180 / Pi3. It must run after Pi3 is set.
    /// </summary>
    internal static void UpdateDegreesPerKvt()
    {
        DegreesPerRadian3 = 180.0 / Pi3;
    }
    /// <summary>
    /// Copies the 8-byte value and then sets the byte at offset 8 to 1, marking the value as
    /// present. A reader that checks the flag sees it set only once the value has been written.
    /// </summary>
    internal static unsafe Globals.FlaggedValue* SetLongValue(Globals.FlaggedValue* self, long* aValue)
    {
        *(long*)self = *(long*)aValue;
        *(sbyte*)((byte*)self + 8) = 1;
        Globals.FlaggedValue* result = self;
        return result;
    }
    /// <summary>
    /// The pair begins with a FlaggedValue, so this sets that first member and returns the pair.
    /// </summary>
    internal static unsafe Globals.FlaggedValuePair* SetLongValueWrapper(Globals.FlaggedValuePair* self, long* aValue)
    {
        SetLongValue((Globals.FlaggedValue*)self, aValue);
        return self;
    }
    /// <summary>
    /// Uses the same formula as UpdateFullCircleRatio, applied to FullCircleUnits4 and Pi4.
    /// </summary>
    internal static void UpdateKxxRatio()
    {
        UnitsPerRadian4 = FullCircleUnits4 / (2.0 * Pi4);
    }
    /// <summary>
    /// Computes 180 / Pi4.
    /// </summary>
    internal static void UpdateDegreesPerKxz()
    {
        DegreesPerRadian4 = 180.0 / Pi4;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsClipboardAvailable(win.IClipboard_t* self)
    {
        bool result = *(byte*)((byte*)self + 4) != 0;
        return result;
    }
    /// <summary>
    /// Uses the same formula as UpdateFullCircleRatio, applied to FullCircleUnits5 and Pi5.
    /// </summary>
    internal static void UpdateLadRatio()
    {
        UnitsPerRadian5 = FullCircleUnits5 / (2.0 * Pi5);
    }
    /// <summary>
    /// Computes 180 / Pi5.
    /// </summary>
    internal static void UpdateDegreesPerLaf()
    {
        DegreesPerRadian5 = 180.0 / Pi5;
    }
    /// <summary>
    /// Returns the address 1612 bytes into the display settings.
    /// </summary>
    internal static unsafe map.DisplayFeatureSettings_t* GetDisplayFeatureSettings(map.DisplaySettings_t* self)
    {
        map.DisplayFeatureSettings_t* result = (map.DisplayFeatureSettings_t*)((byte*)self + 1612);
        return result;
    }
    /// <summary>
    /// The filter lives 24 bytes into the criteria, and aFilter is assigned into it.
    /// </summary>
    internal static unsafe void AssignCriteriaFilter(mpl.Criteria_t* self, mpl.Filter_t* aFilter)
    {
        AssignFilter((mpl.Filter_t*)((byte*)self + 24), aFilter);
    }
    /// <summary>
    /// Copies the leading word and then the filter list at offset 4, in that order.
    /// </summary>
    internal static unsafe mpl.Filter_t* AssignFilter(mpl.Filter_t* self, mpl.Filter_t* other)
    {
        *(int*)self = *(int*)other;
        AssignBigFilter((NativeStd.FilterList*)((byte*)self + 4), (NativeStd.FilterList*)((byte*)other + 4));
        mpl.Filter_t* result = self;
        return result;
    }
    /// <summary>
    /// Delegates to the base list assignment and returns self.
    /// </summary>
    internal static unsafe NativeStd.FilterList* AssignBigFilter(NativeStd.FilterList* self, NativeStd.FilterList* other)
    {
        AssignFilterListBase((NativeStd.FilterListBase*)self, (NativeStd.FilterListBase*)other);
        NativeStd.FilterList* result = self;
        return result;
    }
    /// <summary>
    /// Position updates are ignored by this layer.
    /// </summary>
    internal static unsafe void OnLayerPositionUpdated(bc.MarineStationInfoDisplayLayer_t* self, geo.Position_t* position, Globals.LegendItem* legendItem)
    {
    }
    /// <summary>
    /// Circle updates are likewise ignored.
    /// </summary>
    internal static unsafe void OnLayerCircleUpdated(bc.MarineStationInfoDisplayLayer_t* self, geo.Position_t* position, geo.Circle_t* circle, Globals.LegendItem* legendItem)
    {
    }
    /// <summary>
    /// This layer always reports priority 1.
    /// </summary>
    internal static unsafe int GetLayerPriority(bc.MarineStationInfoDisplayLayer_t* self)
    {
        int result = 1;
        return result;
    }
    /// <summary>
    /// This layer always reports the Overlay render phase.
    /// </summary>
    internal static unsafe map.RenderPhase_t GetRenderPhase(bc.MarineStationInfoDisplayLayer_t* self)
    {
        map.RenderPhase_t result = map.RenderPhase_t.Overlay;
        return result;
    }
    /// <summary>
    /// Deletes the held renderer through ReleaseCguPointer.
    /// </summary>
    internal static unsafe void ReleaseCgtPointer(Globals.RendererHolder* self)
    {
        ReleaseCguPointer((NativeStd.RendererPtr*)self);
    }
    /// <summary>
    /// Disposes the filter 24 bytes into the criteria, the same field AssignCriteriaFilter writes.
    /// </summary>
    internal static unsafe void DisposeCriteriaFilter(mpl.Criteria_t* self)
    {
        DisposeFilter((mpl.Filter_t*)((byte*)self + 24));
    }
    /// <summary>
    /// Nothing is drawn here: the renderer held at offset 16 is passed to the extern
    /// ReleaseRendererHandle.
    /// </summary>
    internal static unsafe void RenderStationInfo(bc.MarineStationInfoDisplayLayer_t* self)
    {
        ReleaseRendererHandle((map.MarineStationInfoRenderer_t*)(GetHeldRenderer((Globals.RendererHolder*)((byte*)self + 16))));
    }
    /// <summary>
    /// Zeroes the held region pointer without destroying the region.
    /// </summary>
    internal static unsafe Globals.RegionHolder* ResetAnmValue(Globals.RegionHolder* self)
    {
        *(int*)self = (int)((uint)0);
        Globals.RegionHolder* result = self;
        return result;
    }
    /// <summary>
    /// Delegates to ReleaseAnmRegion, which destroys the region and zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseAnm(Globals.RegionHolder* self)
    {
        ReleaseAnmRegion(self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasAnmValue(Globals.RegionHolder* self)
    {
        sbyte flag;
        if (*(int*)self == (int)((uint)0))
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Stores aPtr through SetRendererPointer. Any previous pointer is overwritten without a delete
    /// here.
    /// </summary>
    internal static unsafe Globals.RendererHolder* AssignRenderer(Globals.RendererHolder* self, map.MarineStationInfoRenderer_t* aPtr)
    {
        SetRendererPointer((NativeStd.RendererPtr*)self, aPtr);
        return self;
    }
    /// <summary>
    /// Unlike ReleaseAmcPointer, the stored word is left unchanged after the delete.
    /// </summary>
    internal static unsafe void ReleaseCguPointer(NativeStd.RendererPtr* self)
    {
        @delete((void*)(*(int*)self));
    }
    /// <summary>
    /// Dereferences the list iterator at offset 4 to get the slot, then reads the ScreenMap pointer
    /// stored in it.
    /// </summary>
    internal static unsafe map.ScreenMapCache_t.ScreenMap_t* GetScreenMapFromIterator(Globals.ScreenMapSet.const_iterator* self)
    {
        map.ScreenMapCache_t.ScreenMap_t* result = (map.ScreenMapCache_t.ScreenMap_t*)(*(int*)GetScreenMapSlot((NativeStd.ScreenMapList.const_iterator*)((byte*)self + 4)));
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAmrIterator(Globals.ScreenMapSet.const_iterator* self, Globals.ScreenMapSet.const_iterator* rhs)
    {
        bool result = IsNotEqualAmlIterator((NativeStd.ScreenMapList.const_iterator*)((byte*)self + 4), (NativeStd.ScreenMapList.const_iterator*)((byte*)rhs + 4));
        return result;
    }
    /// <summary>
    /// Reads the array pointer at offset 16, the same field GetPointArrayRaw reads.
    /// </summary>
    internal static unsafe mpl.Point_t* GetPointArray(Globals.PointBuffer* self)
    {
        mpl.Point_t* result = (mpl.Point_t*)(*(int*)((byte*)self + 16));
        return result;
    }
    internal static unsafe mpl.Point_t* GetPointArrayRaw(Globals.PointBuffer* self)
    {
        mpl.Point_t* result = (mpl.Point_t*)(*(int*)((byte*)self + 16));
        return result;
    }
    /// <summary>
    /// When the array at offset 16 is non-zero, it is freed through the allocator at offset 4,
    /// passing the word at offset 12 as the size argument. The pointer field itself is left as it
    /// is.
    /// </summary>
    internal static unsafe Globals.PointBuffer* ClearChfPoints(Globals.PointBuffer* self)
    {
        if (*(int*)((byte*)self + 16) != (int)((uint)0))
        {
            DeallocatePoints((NativeStd.NativeStructA*)((byte*)self + 4), *(gdi.Point_t**)((byte*)self + 16), (uint)*(int*)((byte*)self + 12));
        }
        Globals.PointBuffer* result = self;
        return result;
    }
    /// <summary>
    /// DestroyRegion is called with 1 only for a non-null region. The slot is zeroed either way, so
    /// HasAnmValue then returns false.
    /// </summary>
    internal static unsafe void ReleaseAnmRegion(Globals.RegionHolder* self)
    {
        gdi.Region_t* region = (gdi.Region_t*)(*(int*)self);
        if (region != null)
        {
            DestroyRegion(region, (uint)((int)((uint)1)));
        }
        *(int*)self = (int)((uint)0);
    }
    /// <summary>
    /// Positions a checked iterator on the node stored at list offset 24, the node GetScreenMapSlot
    /// refuses to dereference.
    /// </summary>
    internal static unsafe NativeStd.ScreenMapList.const_iterator* BeginAmlIterator(NativeStd.ScreenMapList* self, NativeStd.ScreenMapList.const_iterator* iterator)
    {
        InitScreenMapListIterator(iterator, (NativeStd.ScreenMapListBase._Node*)(*(int*)((byte*)self + 24)), (NativeStd._Container_base_aux*)self);
        NativeStd.ScreenMapList.const_iterator* result = iterator;
        return result;
    }
    /// <summary>
    /// Returns the held renderer pointer without giving up ownership.
    /// </summary>
    internal static unsafe map.MarineStationInfoRenderer_t* GetRendererFromCgt(Globals.RendererHolder* self)
    {
        map.MarineStationInfoRenderer_t* result = GetStoredRenderer((NativeStd.RendererPtr*)self);
        return result;
    }
    /// <summary>
    /// Writes _Ptr as the first word and returns the holder.
    /// </summary>
    internal static unsafe NativeStd.RendererPtr* SetRendererPointer(NativeStd.RendererPtr* self, map.MarineStationInfoRenderer_t* _Ptr)
    {
        *(int*)self = (int)_Ptr;
        NativeStd.RendererPtr* result = self;
        return result;
    }
    /// <summary>
    /// Dereferencing requires a bound iterator that is not on the container's offset-24 node. It
    /// returns the address of the node's value, a slot holding a ScreenMap pointer.
    /// </summary>
    internal static unsafe map.ScreenMapCache_t.ScreenMap_t** GetScreenMapSlot(NativeStd.ScreenMapList.const_iterator* self)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if ((*(int*)((byte*)self + 4)) == (*(int*)((byte*)GetContainer((gdb.GeocacheData_t*)((NativeStd._Iterator_base_aux*)self)) + 24)))
        {
            _invalid_parameter_noinfo();
        }
        map.ScreenMapCache_t.ScreenMap_t** result = (map.ScreenMapCache_t.ScreenMap_t**)GetScreenMapNodeValue((NativeStd.ScreenMapListBase._Node*)(*(int*)((byte*)self + 4)));
        return result;
    }
    /// <summary>
    /// Advances through IncrementScreenMapListIterator and returns self for chaining.
    /// </summary>
    internal static unsafe NativeStd.ScreenMapList.const_iterator* PreIncrementAmlIterator(NativeStd.ScreenMapList.const_iterator* self)
    {
        IncrementScreenMapListIterator(self);
        NativeStd.ScreenMapList.const_iterator* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAmlIterator(NativeStd.ScreenMapList.const_iterator* self, NativeStd.ScreenMapList.const_iterator* _Right)
    {
        sbyte flag;
        if (ScreenMapListIteratorsEqual(self, _Right))
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Unlike ClearChfPoints, this deletes the array at offset 16 directly and then zeroes the
    /// field, so GetPointArray returns null afterwards.
    /// </summary>
    internal static unsafe void ReleaseChfPoints(Globals.PointBuffer* self)
    {
        @delete((void*)(*(int*)((byte*)self + 16)));
        *(int*)((byte*)self + 16) = (int)((uint)0);
    }
}
