/*
 * Connects managed Windows Forms code to structures laid out in native memory. Pointer helpers
 * come in four parallel sets, keyed by route, track, KML overlay and JNX overlay ids. They link,
 * clear and compare index nodes, and recover a node from its embedded link at fixed byte offsets.
 * Sonar animator callbacks travel from a native listener, through a GCHandle stored 4 bytes into
 * it, to a managed events object. A small vector of 56-byte elements is sized, filled and freed
 * through three pointer slots. The list view and context menu helpers map item tags to selection
 * calls, drag-drop effects and bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using boost.multi_index.detail;
using NativeStd;

internal partial class Module1
{

    /// <summary>
    /// Implemented outside managed code, because the method has no body and is marked Unmanaged;
    /// PreserveSig keeps the native return value as it is instead of turning it into an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe err.NonFatalError_t* ReportNonFatalError(err.NonFatalError_t* error, sbyte* text, ushort code, Globals.Exception_t* exception);

    /// <summary>
    /// Another bodiless native entry point. It receives two native string pointers and returns an
    /// error pointer, as the first declaration does.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe err.NonFatalError_t* ReportRangeError(err.NonFatalError_t* error, NativeString* first, NativeString* second);

    /// <summary>
    /// Fills a buffer with a packed layout: the int goes into bytes 0 to 3, and the value handle is
    /// written from byte 4 by CopyFolderTag. The buffer is returned so calls can be chained.
    /// </summary>
    internal static unsafe NativeStd.ByteBuffer* WriteBufferHeader(NativeStd.ByteBuffer* buffer, int* _Val1, ValueHandle* _Val2)
    {
        *(int*)buffer = *_Val1;
        // The offset of 4 puts the handle directly after the 4-byte int, with no padding.
        CopyFolderTag((ValueHandle*)((byte*)buffer + 4), _Val2);
        return buffer;
    }

    /// <summary>
    /// Ignores the iterator and returns the tag pointer unchanged. Only the overload chosen by the
    /// iterator's type matters to callers.
    /// </summary>
    internal static unsafe bidirectional_iterator_tag* CastWaypointIterator(bidirectional_iterator_tag* tag, OrderedMap.iterator* iterator)
    {
        return tag;
    }

    /// <summary>
    /// Same as CastWaypointIterator, but for ordered set iterators: the tag comes back untouched.
    /// </summary>
    internal static unsafe bidirectional_iterator_tag* CastTrackIterator(bidirectional_iterator_tag* tag, OrderedSet.iterator* iterator)
    {
        return tag;
    }

    /// <summary>
    /// Reinterprets the mutable iterator as a const iterator and advances it in place. This works
    /// only because the two iterator types share a layout. The same pointer is returned, now moved
    /// one step.
    /// </summary>
    internal static unsafe OrderedSet.iterator* AdvanceTrackIterator(OrderedSet.iterator* iterator)
    {
        IncrementSetConstIterator((OrderedSet.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Map counterpart of AdvanceTrackIterator: advances in place through the const iterator view
    /// and returns the same pointer.
    /// </summary>
    internal static unsafe OrderedMap.iterator* AdvanceWaypointIterator(OrderedMap.iterator* iterator)
    {
        IncrementMapConstIterator((OrderedMap.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Reads the node's address as the address of its first pointer-sized field, so callers can
    /// dereference it to reach that field.
    /// </summary>
    internal static unsafe NodeList._Node** NodeToNodePointer(NodeList._Node* _Pnode)
    {
        return (NodeList._Node**)_Pnode;
    }

    /// <summary>
    /// Treats a single byte at a fixed offset in the database structure as a flag. Any nonzero
    /// value counts as modified.
    /// </summary>
    internal static unsafe bool IsDatabaseModified(gfi.Database_t* database)
    {
        return *((byte*)database + 908) != 0;
    }

    /// <summary>
    /// Passes the list to ReleaseItem as if it were an item. This relies on the list starting with
    /// an item-compatible layout.
    /// </summary>
    internal static unsafe void ReleaseListItems(gfi.List_t* list)
    {
        ReleaseItem((gfi.Item_t*)list);
    }

    /// <summary>
    /// On an empty menu, nothing is added. Otherwise a separator is appended only if the last item
    /// is not already one, so calling this twice still leaves a single trailing separator.
    /// </summary>
    internal static void AddTrailingSeparator(ContextMenuStrip aContextMenu)
    {
        int count = aContextMenu.Items.Count;
        if (count != 0)
        {
            ToolStripItem lastItem = aContextMenu.Items[count - 1];
            if (!(lastItem is ToolStripSeparator))
            {
                aContextMenu.Items.Add(new ToolStripSeparator());
            }
        }
    }

    /// <summary>
    /// Mirror of AddTrailingSeparator. It removes at most one separator, and only when it is the
    /// final item, so separators between items stay.
    /// </summary>
    internal static void RemoveTrailingSeparator(ContextMenuStrip aContextMenu)
    {
        int count = aContextMenu.Items.Count;
        if (count != 0)
        {
            ToolStripItem lastItem = aContextMenu.Items[count - 1];
            if (lastItem is ToolStripSeparator)
            {
                aContextMenu.Items.RemoveAt(count - 1);
            }
        }
    }

    /// <summary>
    /// Identity function that returns the error pointer it was given.
    /// </summary>
    internal static unsafe err.NonFatalError_t* PassThroughError(err.NonFatalError_t* error)
    {
        return error;
    }

    /// <summary>
    /// Each forwarder finds the managed events object anew on every call. It does this through the
    /// handle stored 4 bytes into the native listener, then raises the matching event.
    /// </summary>
    internal static unsafe void ForwardAnimatorReset(bc.SonarImageAnimatorListener_t* listener)
    {
        ResolveAnimatorEvents((Interop.AnimatorEventsWrapper*)((byte*)listener + 4)).OnSonarImageAnimatorReset();
    }

    /// <summary>
    /// The new time is passed on unchanged as an unsigned value.
    /// </summary>
    internal static unsafe void ForwardAnimatorTimeUpdate(bc.SonarImageAnimatorListener_t* listener, uint aNewTime)
    {
        ResolveAnimatorEvents((Interop.AnimatorEventsWrapper*)((byte*)listener + 4)).OnSonarImageAnimatorTimeUpdated(aNewTime);
    }

    internal static unsafe void ForwardAnimatorPaused(bc.SonarImageAnimatorListener_t* listener)
    {
        ResolveAnimatorEvents((Interop.AnimatorEventsWrapper*)((byte*)listener + 4)).OnSonarImageAnimatorPaused();
    }

    internal static unsafe void ForwardAnimatorStarted(bc.SonarImageAnimatorListener_t* listener)
    {
        ResolveAnimatorEvents((Interop.AnimatorEventsWrapper*)((byte*)listener + 4)).OnSonarImageAnimatorStarted();
    }

    internal static unsafe void ForwardAnimatorStopped(bc.SonarImageAnimatorListener_t* listener)
    {
        ResolveAnimatorEvents((Interop.AnimatorEventsWrapper*)((byte*)listener + 4)).OnSonarImageAnimatorStopped();
    }

    /// <summary>
    /// The speed multiplier reaches the events object as the same double it arrived as.
    /// </summary>
    internal static unsafe void ForwardAnimatorSpeedChange(bc.SonarImageAnimatorListener_t* listener, double aSpeed)
    {
        ResolveAnimatorEvents((Interop.AnimatorEventsWrapper*)((byte*)listener + 4)).OnSonarImageAnimatorSpeedMultiplierChanged(aSpeed);
    }

    /// <summary>
    /// Gives back the events object itself rather than raising an event. It uses the same handle
    /// slot at offset 4 as the forwarders.
    /// </summary>
    internal static unsafe bc.SonarImageAnimatorEvents_t GetAnimatorEvents(bc.SonarImageAnimatorListener_t* listener)
    {
        return GetAnimatorEventsHandle((Interop.AnimatorEventsWrapper*)((byte*)listener + 4));
    }

    /// <summary>
    /// Returns None unless data is present, the user data editor allows changes and a target item
    /// exists. Checks run in that order, so with null data the editor is never queried.
    /// </summary>
    internal static DragDropEffects GetDragDropEffect(bc.DisplayGroupDataDragDrop_t aData, ListViewItem aTarget)
    {
        if (aData == null || !GetUserDataEditor().CanModifyData() || aTarget == null)
        {
            return DragDropEffects.None;
        }

        // A route tag is tested before a track tag; any other tag, or no tag, ends in None.
        bc.RouteTag_t route = aTarget.Tag as bc.RouteTag_t;
        if (route != null)
        {
            return GetRouteDragDropEffect(route, aData);
        }

        bc.TrackTag_t track = aTarget.Tag as bc.TrackTag_t;
        if (track != null)
        {
            return GetTrackDragDropEffect(track, aData);
        }

        return DragDropEffects.None;
    }

    /// <summary>
    /// Tests the tag against five types in a fixed order, and the first match decides which insert
    /// runs. A null tag or an unknown tag type changes nothing, because each `as` cast yields null.
    /// </summary>
    internal static unsafe void InsertTaggedItem(ListViewItem aItem)
    {
        bc.RouteTag_t route = aItem.Tag as bc.RouteTag_t;
        if (route != null)
        {
            GetSelection().RouteInsert(route.Id);
            return;
        }

        bc.WaypointTag_t waypoint = aItem.Tag as bc.WaypointTag_t;
        if (waypoint != null)
        {
            GetSelection().WaypointInsert(waypoint.Id);
            return;
        }

        bc.TrackTag_t track = aItem.Tag as bc.TrackTag_t;
        if (track != null)
        {
            GetSelection().TrackInsert(track.Id);
            return;
        }

        bc.KmlOverlayTag_t kmlOverlay = aItem.Tag as bc.KmlOverlayTag_t;
        if (kmlOverlay != null)
        {
            GetSelection().KmlOverlayDataInsert(kmlOverlay.Id);
            return;
        }

        bc.JnxOverlayTag_t jnxOverlay = aItem.Tag as bc.JnxOverlayTag_t;
        if (jnxOverlay != null)
        {
            GetSelection().JnxOverlayDataInsert(jnxOverlay.Id);
        }
    }

    /// <summary>
    /// Same type order as InsertTaggedItem, but calls the erase operation on the selection. Items
    /// whose tags match none of the five types are ignored.
    /// </summary>
    internal static unsafe void EraseTaggedItem(ListViewItem aItem)
    {
        bc.RouteTag_t route = aItem.Tag as bc.RouteTag_t;
        if (route != null)
        {
            GetSelection().RouteErase(route.Id);
            return;
        }

        bc.WaypointTag_t waypoint = aItem.Tag as bc.WaypointTag_t;
        if (waypoint != null)
        {
            GetSelection().WaypointErase(waypoint.Id);
            return;
        }

        bc.TrackTag_t track = aItem.Tag as bc.TrackTag_t;
        if (track != null)
        {
            GetSelection().TrackErase(track.Id);
            return;
        }

        bc.KmlOverlayTag_t kmlOverlay = aItem.Tag as bc.KmlOverlayTag_t;
        if (kmlOverlay != null)
        {
            GetSelection().KmlOverlayDataErase(kmlOverlay.Id);
            return;
        }

        bc.JnxOverlayTag_t jnxOverlay = aItem.Tag as bc.JnxOverlayTag_t;
        if (jnxOverlay != null)
        {
            GetSelection().JnxOverlayDataErase(jnxOverlay.Id);
        }
    }

    /// <summary>
    /// Entries that are not waypoints are skipped. Each waypoint is wrapped in a new route waypoint
    /// tag and appended in enumeration order, so a waypoint listed twice is added twice.
    /// </summary>
    internal static void AddWaypointsToRoute(bc.RouteTag_t aTargetRoute, bc.DisplayGroupDataDragDrop_t aData)
    {
        foreach (bc.NamedIntf_t item in aData.UserDataList)
        {
            bc.WaypointTag_t waypoint = item as bc.WaypointTag_t;
            if (waypoint != null)
            {
                aTargetRoute.ViaPoints.Add(new bc.RouteWaypointTag_t(waypoint));
            }
        }

        // The route is saved once, after all points are appended. Only then does it become the
        // selection, so the selection shows the finished route.
        aTargetRoute.SaveAsAutoRoute();
        GetSelection().Set(aTargetRoute);
    }

    /// <summary>
    /// Starts from the item's own row bounds and narrows them to the target column's width. X then
    /// moves right by the width of each column shown before it.
    /// </summary>
    internal static Rectangle GetSubItemBounds(ListViewItem aItem, ListView.ColumnHeaderCollection aCollection, ColumnHeader aSubItemColumn)
    {
        Rectangle bounds = aItem.Bounds;
        bounds.Width = aSubItemColumn.Width;
        foreach (ColumnHeader column in aCollection)
        {
            // Display order is used, not collection order, so reordered columns are handled.
            // Example: display order A(100), B(80), target C, giving X = item X + 180.
            if (column.DisplayIndex < aSubItemColumn.DisplayIndex)
            {
                bounds.X += column.Width;
            }
        }
        return bounds;
    }

    /// <summary>
    /// Records the first selected index, and whether the last row was selected, before the delegate
    /// runs. The delegate changes Items, so these values cannot be read afterwards.
    /// </summary>
    internal static void RemoveSelectedItems(bc.SelectionListView theList, aj.RemoveItemsDel theDelegate)
    {
        if (theList.SelectedIndices.Count > 0)
        {
            int firstSelected = theList.SelectedIndices[0];
            bool lastItemSelected = theList.SelectedIndices[theList.SelectedIndices.Count - 1] == theList.Items.Count - 1;
            // After removal, the selection is placed where the removed block was. Example: in 5
            // rows with 1 and 2 selected, row 1 is chosen again. With 3 and 4 selected, the last
            // flag is set, 3 rows remain and row 2 is selected.
            theDelegate();
            if (lastItemSelected)
            {
                theList.SetSelection(theList.Items.Count - 1, theList.Items.Count - 1);
            }
            else
            {
                theList.SetSelection(firstSelected, firstSelected);
            }
        }
    }

    /// <summary>
    /// Attaches the node behind the iterator, using the header that GetHeaderRj returns for this
    /// index. The iterator is returned so calls can be chained. Each of the three Assign methods
    /// that follow does the same with its own index type and header getter.
    /// </summary>
    internal static unsafe MultiIndexNodeRk* AssignWaypointLinkNode(IndexB* index, MultiIndexNodeRk* iterator)
    {
        AttachNodeToRkIterator(index, (NativeStd.IndexBIterator*)iterator, GetHeaderRj(index));
        return iterator;
    }

    internal static unsafe MultiIndexNodeRm* AssignTrackLinkNode(IndexC* index, MultiIndexNodeRm* iterator)
    {
        AttachNodeToRmIterator(index, iterator, GetHeaderRl(index));
        return iterator;
    }

    internal static unsafe MultiIndexNodeRo* AssignKmlLinkNode(IndexD* index, MultiIndexNodeRo* iterator)
    {
        AttachNodeToRoIterator(index, iterator, GetHeaderRn(index));
        return iterator;
    }

    internal static unsafe MultiIndexNodeRq* AssignJnxLinkNode(IndexE* index, MultiIndexNodeRq* iterator)
    {
        AttachNodeToRqIterator(index, iterator, GetHeaderRp(index));
        return iterator;
    }

    /// <summary>
    /// GetAnimatorEventsHandle and ResolveAnimatorEvents share one body: both read the GCHandle in
    /// the wrapper's first slot and return its target.
    /// </summary>
    internal static unsafe bc.SonarImageAnimatorEvents_t GetAnimatorEventsHandle(Interop.AnimatorEventsWrapper* wrapper)
    {
        return GetGcHandleTarget((AnimatorEventsHandle*)wrapper);
    }

    internal static unsafe bc.SonarImageAnimatorEvents_t ResolveAnimatorEvents(Interop.AnimatorEventsWrapper* wrapper)
    {
        return GetGcHandleTarget((AnimatorEventsHandle*)wrapper);
    }

    /// <summary>
    /// Handles the node as its own first pointer slot and clears it through
    /// ClearWaypointNodePointer. The node pointer is returned for chaining.
    /// </summary>
    internal static unsafe MultiIndexNodeRk* ClearWaypointLinkNode(MultiIndexNodeRk* node)
    {
        ClearWaypointNodePointer((NodeValueB**)node);
        return node;
    }

    /// <summary>
    /// True when AreWaypointNodesEqual is false. That method compares the head pointers stored in
    /// the nodes, not the data they lead to.
    /// </summary>
    internal static unsafe bool IsWaypointNodeDifferent(MultiIndexNodeRk* x, MultiIndexNodeRk* y)
    {
        return !AreWaypointNodesEqual(x, y);
    }

    internal static unsafe MultiIndexNodeRm* ClearTrackLinkNode(MultiIndexNodeRm* node)
    {
        ClearTrackNodePointer((NodeValueC**)node);
        return node;
    }

    /// <summary>
    /// Negation of IsSameRmNode, used with track nodes.
    /// </summary>
    internal static unsafe bool IsTrackNodeDifferent(MultiIndexNodeRm* x, MultiIndexNodeRm* y)
    {
        return !IsSameRmNode(x, y);
    }

    /// <summary>
    /// Not recursive. The view is recast to an IndexAIterator pointer, which selects the other
    /// GetWaypointIdFromNode overload.
    /// </summary>
    internal static unsafe Database.WaypointId_t* GetWaypointIdFromNode(boost.WaypointView* view)
    {
        return GetWaypointIdFromNode((NativeStd.IndexAIterator*)(IndexA*)view);
    }

    internal static unsafe MultiIndexNodeRo* ClearKmlLinkNode(MultiIndexNodeRo* node)
    {
        ClearKmlNodePointer((NodeValueD**)node);
        return node;
    }

    /// <summary>
    /// Negation of IsSameRoNode, used with KML nodes.
    /// </summary>
    internal static unsafe bool IsKmlNodeDifferent(MultiIndexNodeRo* x, MultiIndexNodeRo* y)
    {
        return !IsSameRoNode(x, y);
    }

    internal static unsafe MultiIndexNodeRq* ClearJnxLinkNode(MultiIndexNodeRq* node)
    {
        ClearJnxNodePointer((NodeValueE**)node);
        return node;
    }

    /// <summary>
    /// Negation of IsSameRqNode, used with JNX nodes.
    /// </summary>
    internal static unsafe bool IsJnxNodeDifferent(MultiIndexNodeRq* x, MultiIndexNodeRq* y)
    {
        return !IsSameRqNode(x, y);
    }

    /// <summary>
    /// Reinterprets the vector value as its storage block and releases that.
    /// </summary>
    internal static unsafe void ReleaseVector(VectorValue* vector)
    {
        ReleaseVectorStorage((VectorStorage*)vector);
    }

    /// <summary>
    /// Like the Assign methods, this passes the index's own header. It differs by calling
    /// LinkWaypointNodeAt, which only stores that header into the iterator. The three Link methods
    /// after it follow the same pattern.
    /// </summary>
    internal static unsafe MultiIndexNodeRk* LinkWaypointNode(IndexB* index, MultiIndexNodeRk* iterator)
    {
        LinkWaypointNodeAt(index, iterator, GetHeaderRj(index));
        return iterator;
    }

    internal static unsafe MultiIndexNodeRm* LinkTrackNode(IndexC* index, MultiIndexNodeRm* iterator)
    {
        LinkTrackNodeAt(index, iterator, GetHeaderRl(index));
        return iterator;
    }

    internal static unsafe MultiIndexNodeRo* LinkKmlNode(IndexD* index, MultiIndexNodeRo* iterator)
    {
        LinkKmlNodeAt(index, iterator, GetHeaderRn(index));
        return iterator;
    }

    internal static unsafe MultiIndexNodeRq* LinkJnxNode(IndexE* index, MultiIndexNodeRq* iterator)
    {
        LinkJnxNodeAt(index, iterator, GetHeaderRp(index));
        return iterator;
    }

    /// <summary>
    /// Three pointer slots at offsets 12, 16 and 20 hold the start, the used end and the capacity
    /// end. The allocator sits at offset 8. All three are cleared first, so the vector is empty on
    /// every return path.
    /// </summary>
    internal static unsafe bool AllocateStorage(ElementVector* vector, uint _Capacity)
    {
        PlotInfoElement** first = (PlotInfoElement**)((byte*)vector + 12);
        PlotInfoElement** last = (PlotInfoElement**)((byte*)vector + 16);
        PlotInfoElement** end = (PlotInfoElement**)((byte*)vector + 20);
        *first = null;
        *last = null;
        *end = null;

        // A zero capacity returns false and leaves all three slots null.
        if (_Capacity == 0u)
        {
            return false;
        }

        // Requests above the count from GetVectorMaxSize go to ThrowLengthError, and no block is
        // allocated on that branch.
        if (GetVectorMaxSize(vector) < _Capacity)
        {
            ThrowLengthError();
        }
        else
        {
            *first = AllocateBlock((NativeStringRef*)((byte*)vector + 8), _Capacity);
            *last = *first;
            *end = (PlotInfoElement*)((byte*)*first + (int)_Capacity * 56);
        }
        return true;
    }

    /// <summary>
    /// Releases in two steps. Elements from first to last are destroyed first, then the whole block
    /// is freed. Both are skipped when first is null.
    /// </summary>
    internal static unsafe void DeallocateStorage(ElementVector* vector)
    {
        PlotInfoElement** first = (PlotInfoElement**)((byte*)vector + 12);
        PlotInfoElement** last = (PlotInfoElement**)((byte*)vector + 16);
        PlotInfoElement** end = (PlotInfoElement**)((byte*)vector + 20);

        if (*first != null)
        {
            DestroyRange(vector, *first, *last);
            // The element count comes from the capacity end rather than from last. For example,
            // 168 bytes between first and end gives 3, whatever number of elements was built.
            DeallocateBlock((NativeStringRef*)((byte*)vector + 8), *first, (uint)(((byte*)*end - (byte*)*first) / 56));
        }
        *first = null;
        *last = null;
        *end = null;
    }

    /// <summary>
    /// Identity function that returns the allocator pointer it was given.
    /// </summary>
    internal static unsafe NativeStringRef* ReturnAllocator(NativeStringRef* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The other allocator is not read; the first pointer comes back unchanged.
    /// </summary>
    internal static unsafe NativeStringRef* AssignAllocator(NativeStringRef* allocator, NativeStringRef* other)
    {
        return allocator;
    }

    /// <summary>
    /// True when the GCHandle in the wrapper's first slot points to a non-null object.
    /// </summary>
    internal static unsafe bool HasGcHandle(Interop.AnimatorEventsWrapper* wrapper)
    {
        return GetGcHandleTarget((AnimatorEventsHandle*)wrapper) != null;
    }

    /// <summary>
    /// Treats the first 32-bit slot as the GCHandle's integer form, frees the handle and writes
    /// zero back. The slot then no longer holds the freed handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(AnimatorEventsHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        gcHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the 32-bit slot and casts its target. A target of another type
    /// would raise InvalidCastException from the cast.
    /// </summary>
    internal static unsafe bc.SonarImageAnimatorEvents_t GetGcHandleTarget(AnimatorEventsHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        return (bc.SonarImageAnimatorEvents_t)gcHandle.Target;
    }

    /// <summary>
    /// The index parameter is not used. Only the node pointer is written into the iterator. The
    /// same holds for the Track, Kml and Jnx versions.
    /// </summary>
    internal static unsafe MultiIndexNodeRk* LinkWaypointNodeAt(IndexB* index, MultiIndexNodeRk* iterator, NodeValueB* node)
    {
        SetWaypointNode(iterator, node);
        return iterator;
    }

    /// <summary>
    /// Swaps only the embedded link parts of the two nodes, which WaypointLinkOf finds.
    /// </summary>
    internal static unsafe void SwapWaypointNodes(NodeValueB* position, NodeValueB* x)
    {
        SwapNodeLinks(WaypointLinkOf(position), WaypointLinkOf(x));
    }

    /// <summary>
    /// Passes the id to InsertRouteId on the container found from the header. The outcome is
    /// written into the result supplied by the caller, which is then returned.
    /// </summary>
    internal static unsafe RouteInsertResult* InsertRouteIdIntoTree(HeaderB* header, RouteInsertResult* result, Database.RouteId_t* x)
    {
        InsertRouteId(SecondaryContainerOf(header), result, x);
        return result;
    }

    internal static unsafe MultiIndexNodeRm* LinkTrackNodeAt(IndexC* index, MultiIndexNodeRm* iterator, NodeValueC* node)
    {
        SetTrackNode(iterator, node);
        return iterator;
    }

    /// <summary>
    /// Track version of the link swap, using TrackLinkOf to find each node's link.
    /// </summary>
    internal static unsafe void SwapTrackNodes(NodeValueC* position, NodeValueC* x)
    {
        SwapNodeLinks(TrackLinkOf(position), TrackLinkOf(x));
    }

    /// <summary>
    /// Track version of InsertRouteIdIntoTree, working on the container from TertiaryContainerOf.
    /// </summary>
    internal static unsafe TrackInsertResult* InsertTrackIdIntoTree(HeaderC* header, TrackInsertResult* result, Database.TrackId_t* x)
    {
        InsertTrackId(TertiaryContainerOf(header), result, x);
        return result;
    }

    internal static unsafe MultiIndexNodeRo* LinkKmlNodeAt(IndexD* index, MultiIndexNodeRo* iterator, NodeValueD* node)
    {
        SetKmlNode(iterator, node);
        return iterator;
    }

    internal static unsafe void SwapKmlNodes(NodeValueD* position, NodeValueD* x)
    {
        SwapNodeLinks(KmlLinkOf(position), KmlLinkOf(x));
    }

    /// <summary>
    /// KML version, working on the container from QuaternaryContainerOf.
    /// </summary>
    internal static unsafe KmlInsertResult* InsertKmlIdIntoTree(HeaderD* header, KmlInsertResult* result, Database.KmlOverlayDataId_t* x)
    {
        InsertKmlId(QuaternaryContainerOf(header), result, x);
        return result;
    }

    internal static unsafe MultiIndexNodeRq* LinkJnxNodeAt(IndexE* index, MultiIndexNodeRq* iterator, NodeValueE* node)
    {
        SetJnxNode(iterator, node);
        return iterator;
    }

    internal static unsafe void SwapJnxNodes(NodeValueE* position, NodeValueE* x)
    {
        SwapNodeLinks(JnxLinkOf(position), JnxLinkOf(x));
    }

    /// <summary>
    /// JNX version, working on the container from QuinaryContainerOf.
    /// </summary>
    internal static unsafe JnxInsertResult* InsertJnxIdIntoTree(HeaderE* header, JnxInsertResult* result, Database.JnxOverlayDataId_t* x)
    {
        InsertJnxId(QuinaryContainerOf(header), result, x);
        return result;
    }

    /// <summary>
    /// The limit comes from the allocator at offset 8, the same slot that allocation and
    /// destruction use.
    /// </summary>
    internal static unsafe uint GetVectorMaxSize(ElementVector* vector)
    {
        return ComputeMaxSize((NativeStringRef*)((byte*)vector + 8));
    }

    internal static unsafe void DestroyRange(ElementVector* vector, PlotInfoElement* _First, PlotInfoElement* _Last)
    {
        DestroyRange(_First, _Last, (NativeStringRef*)((byte*)vector + 8));
    }

    /// <summary>
    /// The allocator and count are not used; the block is freed with a single delete on its start
    /// pointer.
    /// </summary>
    internal static unsafe void DeallocateBlock(NativeStringRef* allocator, PlotInfoElement* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Only the count reaches AllocatePlotInfo, together with a fixed second argument of 0.
    /// </summary>
    internal static unsafe PlotInfoElement* AllocateBlock(NativeStringRef* allocator, uint _Count)
    {
        return AllocatePlotInfo(_Count, 0);
    }

    /// <summary>
    /// Each GetNodeHead method returns the pointer stored in the first field of its iterator.
    /// </summary>
    internal static unsafe NodeValueB* GetWaypointNodeHead(MultiIndexNodeRk* iterator)
    {
        return *(NodeValueB**)iterator;
    }

    internal static unsafe NodeValueC* GetTrackNodeHead(MultiIndexNodeRm* iterator)
    {
        return *(NodeValueC**)iterator;
    }

    internal static unsafe NodeValueD* GetKmlNodeHead(MultiIndexNodeRo* iterator)
    {
        return *(NodeValueD**)iterator;
    }

    internal static unsafe NodeValueE* GetJnxNodeHead(MultiIndexNodeRq* iterator)
    {
        return *(NodeValueE**)iterator;
    }

    /// <summary>
    /// Returns a fixed constant. The fallback to 1 only applies if that constant is zero.
    /// </summary>
    internal static unsafe uint ComputeMaxSize(NativeStringRef* allocator)
    {
        uint maxCount = 76695844u;
        return maxCount > 0u ? maxCount : 1u;
    }

    /// <summary>
    /// Passes key and node to InsertRouteNodeKey. Only when it returns x itself is x relinked
    /// through ReleaseWaypointNode. Any other node is returned without that step.
    /// </summary>
    internal static unsafe NodeValueB* EraseRouteNode(IndexB* index, Database.RouteId_t* v, NodeValueB* x)
    {
        NodeValueB* result = (NodeValueB*)InsertRouteNodeKey((IndexHeadB*)index, v, (NodeA*)x);
        if (result == x)
        {
            ReleaseWaypointNode(index, x);
        }
        return result;
    }

    internal static unsafe NodeValueC* EraseTrackNode(IndexC* index, Database.TrackId_t* v, NodeValueC* x)
    {
        NodeValueC* result = (NodeValueC*)InsertTrackNodeKey((IndexHeadC*)index, v, (NodeB*)x);
        if (result == x)
        {
            ReleaseTrackNode(index, x);
        }
        return result;
    }

    internal static unsafe NodeValueD* EraseKmlNode(IndexD* index, Database.KmlOverlayDataId_t* v, NodeValueD* x)
    {
        NodeValueD* result = (NodeValueD*)InsertKmlNodeKey((IndexBase*)index, v, (LinkNode*)x);
        if (result == x)
        {
            ReleaseKmlNode(index, x);
        }
        return result;
    }

    internal static unsafe NodeValueE* EraseJnxNode(IndexE* index, Database.JnxOverlayDataId_t* v, NodeValueE* x)
    {
        NodeValueE* result = (NodeValueE*)InsertJnxNodeKey((IndexHeadE*)index, v, (NodeE*)x);
        if (result == x)
        {
            ReleaseJnxNode(index, x);
        }
        return result;
    }

    /// <summary>
    /// Packs a pointer and a flag into a pair. The flag goes at byte 4, directly after a 4-byte
    /// pointer slot, matching the layout of WriteBufferHeader.
    /// </summary>
    internal static unsafe RouteInsertResult* CopyRouteNodePair(RouteInsertResult* pair, NodeValueB** _Val1, bool* _Val2)
    {
        *(NodeValueB**)pair = *_Val1;
        *(bool*)((byte*)pair + 4) = *_Val2;
        return pair;
    }

    internal static unsafe TrackInsertResult* CopyTrackNodePair(TrackInsertResult* pair, NodeValueC** _Val1, bool* _Val2)
    {
        *(NodeValueC**)pair = *_Val1;
        *(bool*)((byte*)pair + 4) = *_Val2;
        return pair;
    }

    internal static unsafe KmlInsertResult* CopyKmlNodePair(KmlInsertResult* pair, NodeValueD** _Val1, bool* _Val2)
    {
        *(NodeValueD**)pair = *_Val1;
        *(bool*)((byte*)pair + 4) = *_Val2;
        return pair;
    }

    internal static unsafe JnxInsertResult* CopyJnxNodePair(JnxInsertResult* pair, NodeValueE** _Val1, bool* _Val2)
    {
        *(NodeValueE**)pair = *_Val1;
        *(bool*)((byte*)pair + 4) = *_Val2;
        return pair;
    }

    /// <summary>
    /// Hands the node's link and the index header's link to RelinkHeader. The three following
    /// Release methods do the same with their own link accessors and headers.
    /// </summary>
    internal static unsafe void ReleaseWaypointNode(IndexB* index, NodeValueB* x)
    {
        RelinkHeader(WaypointLinkOf(x), WaypointLinkOf(GetHeaderRj(index)));
    }

    internal static unsafe void ReleaseTrackNode(IndexC* index, NodeValueC* x)
    {
        RelinkHeader(TrackLinkOf(x), TrackLinkOf(GetHeaderRl(index)));
    }

    internal static unsafe void ReleaseKmlNode(IndexD* index, NodeValueD* x)
    {
        RelinkHeader(KmlLinkOf(x), KmlLinkOf(GetHeaderRn(index)));
    }

    internal static unsafe void ReleaseJnxNode(IndexE* index, NodeValueE* x)
    {
        RelinkHeader(JnxLinkOf(x), JnxLinkOf(GetHeaderRp(index)));
    }

    /// <summary>
    /// The key extractor and the int argument are ignored; the id pointer passes straight through.
    /// </summary>
    internal static unsafe Database.RouteId_t* ReturnRouteId(KeyExtractorB* extractor, Database.RouteId_t* x, int unused)
    {
        return x;
    }

    /// <summary>
    /// Builds a copy of the id from v inside the value area of x, found by CastToRouteId, and
    /// returns x.
    /// </summary>
    internal static unsafe NodeHandlerB* StoreRouteIdValue(HeaderB* header, Database.RouteId_t* v, NodeHandlerB* x)
    {
        ConstructRouteId((void*)CastToRouteId(x), v);
        return x;
    }

    /// <summary>
    /// Moves back 64 bytes from an embedded link to the start of its node, and a null link gives
    /// null. Example: a link at byte 100 of a block gives a node at byte 36.
    /// </summary>
    internal static unsafe NodeA* GetRouteNodeFromLink(LinkA* x)
    {
        return x != null ? (NodeA*)((byte*)x - 64) : null;
    }

    internal static unsafe Database.TrackId_t* ReturnTrackId(KeyExtractorC* extractor, Database.TrackId_t* x, int unused)
    {
        return x;
    }

    internal static unsafe NodeHandlerC* StoreTrackIdValue(HeaderC* header, Database.TrackId_t* v, NodeHandlerC* x)
    {
        ConstructTrackId((void*)CastToTrackId(x), v);
        return x;
    }

    internal static unsafe NodeB* GetTrackNodeFromLink(LinkA* x)
    {
        return x != null ? (NodeB*)((byte*)x - 64) : null;
    }

    internal static unsafe Database.KmlOverlayDataId_t* ReturnKmlId(KeyExtractorD* extractor, Database.KmlOverlayDataId_t* x, int unused)
    {
        return x;
    }

    internal static unsafe NodeHandlerD* StoreKmlIdValue(HeaderD* header, Database.KmlOverlayDataId_t* v, NodeHandlerD* x)
    {
        ConstructKmlId((void*)CastToKmlOverlayDataId(x), v);
        return x;
    }

    /// <summary>
    /// KML and JNX nodes use 60 bytes, not 64, between node start and link.
    /// </summary>
    internal static unsafe LinkNode* GetKmlNodeFromLink(LinkA* x)
    {
        return x != null ? (LinkNode*)((byte*)x - 60) : null;
    }

    internal static unsafe Database.JnxOverlayDataId_t* ReturnJnxId(KeyExtractorE* extractor, Database.JnxOverlayDataId_t* x, int unused)
    {
        return x;
    }

    internal static unsafe NodeHandlerE* StoreJnxIdValue(HeaderE* header, Database.JnxOverlayDataId_t* v, NodeHandlerE* x)
    {
        ConstructJnxId((void*)CastToJnxOverlayDataId(x), v);
        return x;
    }

    internal static unsafe NodeE* GetJnxNodeFromLink(LinkA* x)
    {
        return x != null ? (NodeE*)((byte*)x - 60) : null;
    }

    /// <summary>
    /// Zeroes only the first 32-bit field of the link info and returns it. The other three Reset
    /// methods work the same way.
    /// </summary>
    internal static unsafe IndexHeadB.link_info* ResetRouteLinkInfo(IndexHeadB.link_info* info)
    {
        *(int*)info = 0;
        return info;
    }

    internal static unsafe IndexHeadC.link_info* ResetTrackLinkInfo(IndexHeadC.link_info* info)
    {
        *(int*)info = 0;
        return info;
    }

    internal static unsafe IndexBase.link_info* ResetKmlLinkInfo(IndexBase.link_info* info)
    {
        *(int*)info = 0;
        return info;
    }

    internal static unsafe IndexHeadE.link_info* ResetJnxLinkInfo(IndexHeadE.link_info* info)
    {
        *(int*)info = 0;
        return info;
    }

    internal static unsafe Database.RouteId_t* ReturnRouteIdNoIndex(KeyExtractorB* extractor, Database.RouteId_t* x)
    {
        return x;
    }

    /// <summary>
    /// Finds the secondary header, reads its left link and turns that link back into its route
    /// node. A null link gives null.
    /// </summary>
    internal static unsafe NodeA* GetRouteNodeFromHeader(IndexHeadB* header)
    {
        return GetRouteNodeFromLink(*(LinkA**)SecondaryLeftLink(FindSecondaryHeader(header)));
    }

    internal static unsafe Database.TrackId_t* ReturnTrackIdNoIndex(KeyExtractorC* extractor, Database.TrackId_t* x)
    {
        return x;
    }

    internal static unsafe NodeB* GetTrackNodeFromHeader(IndexHeadC* header)
    {
        return GetTrackNodeFromLink(*(LinkA**)TertiaryLeftLink(FindTertiaryHeader(header)));
    }

    internal static unsafe Database.KmlOverlayDataId_t* ReturnKmlIdNoIndex(KeyExtractorD* extractor, Database.KmlOverlayDataId_t* x)
    {
        return x;
    }

    internal static unsafe LinkNode* GetKmlNodeFromHeader(IndexBase* header)
    {
        return GetKmlNodeFromLink(*(LinkA**)QuaternaryLeftLink(FindQuaternaryHeader(header)));
    }

    internal static unsafe Database.JnxOverlayDataId_t* ReturnJnxIdNoIndex(KeyExtractorE* extractor, Database.JnxOverlayDataId_t* x)
    {
        return x;
    }

    internal static unsafe NodeE* GetJnxNodeFromHeader(IndexHeadE* header)
    {
        return GetJnxNodeFromLink(*(LinkA**)QuinaryLeftLink(FindQuinaryHeader(header)));
    }

    /// <summary>
    /// The result of MoveNext is not checked, so callers must pass a non-empty enumeration for
    /// Current to hold a real first item.
    /// </summary>
    internal static bc.NamedIntf_t GetFirstNamedItem(IEnumerable<bc.NamedIntf_t> aEnumeration)
    {
        IEnumerator<bc.NamedIntf_t> enumerator = aEnumeration.GetEnumerator();
        enumerator.MoveNext();
        return enumerator.Current;
    }

    /// <summary>
    /// Compares the head pointers by address. Two nodes are equal when their first fields point to
    /// the same node.
    /// </summary>
    internal static unsafe bool AreWaypointNodesEqual(MultiIndexNodeRk* x, MultiIndexNodeRk* y)
    {
        return GetWaypointNodeHead(x) == GetWaypointNodeHead(y);
    }
}
