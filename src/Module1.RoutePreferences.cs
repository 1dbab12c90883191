// Module1.RoutePreferences.cs: route ids, route preferences, the waypoint map and index, and the id
// trees of Module1.ActivityProfiles.cs.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using gdb;
using Globals;

using mat;
using Native;
using NativeStd;

unsafe internal partial class Module1
{
    // A route id (64 bytes): key at +0, name (two native strings) at +4, flag byte at +60. A set of
    // route ids keeps the id at +12 of its 80-byte nodes, with the colour at +76 and nil at +77.
    const int RouteIdNodeSize = 80;
    const int RouteIdNodeColor = 76;

    internal static void ConstructKeyedIdCopy(byte* aTarget, byte* aSource)
    {
        *(int*)aTarget = *(int*)aSource;
        InitEmptyNativeString((NativeString*)(aTarget + 4));
        CopyNativeStringValue((NativeString*)(aTarget + 4), (NativeString*)(aSource + 4));
        InitEmptyNativeString((NativeString*)(aTarget + 32));
        CopyNativeStringValue((NativeString*)(aTarget + 32), (NativeString*)(aSource + 32));
        aTarget[60] = aSource[60];
    }

    internal static void DestroyKeyedIdValue(byte* aId)
    {
        TidyNativeString((NativeString*)(aId + 4));
        TidyNativeString((NativeString*)(aId + 32));
    }

    /// <summary>
    /// The route id set's operator=.
    /// </summary>
    internal static NativeContainer* AssignNativeContainer(NativeContainer* aTarget, NativeContainer* aSource)
    {
        TreeAssign(aTarget, aSource, RouteIdNodeSize, RouteIdNodeColor,
            lNode => DestroyKeyedIdValue(lNode + 12),
            (lTarget, lSource) => ConstructKeyedIdCopy(lTarget + 12, lSource + 12));
        return aTarget;
    }

    /// <summary>
    /// The leftmost-node link of the route id set (the head's left link).
    /// </summary>
    internal static NativeContainer._Node** NativeContainerLeftmost(NativeContainer* aContainer)
    {
        return (NativeContainer._Node**)TreeHead(aContainer);
    }

    internal static RouteId_t* NodeRouteId(NativeContainer._Node* aNode)
    {
        return (RouteId_t*)((byte*)aNode + 12);
    }

    /// <summary>
    /// Builds a route id set iterator on aNode of aContainer.
    /// </summary>
    internal static NativeContainer.const_iterator* ResetConstRouteIterator(NativeContainer.const_iterator* aIterator, NativeContainer._Node* aNode, NativeContainer* aContainer)
    {
        TreeIteratorAt(aIterator, aNode, aContainer);
        return aIterator;
    }

    internal static RouteIdMap._Node** RouteIdMapLeftmost(RouteIdMap* aMap)
    {
        return (RouteIdMap._Node**)TreeHead(aMap);
    }

    internal static RouteIdMap.const_iterator* ConstructRouteIdMapIterator(RouteIdMap.const_iterator* aIterator, RouteIdMap._Node* aNode, RouteIdMap* aMap)
    {
        TreeIteratorAt(aIterator, aNode, aMap);
        return aIterator;
    }

    internal static void IncrementRouteIdMapIterator(RouteIdMap.const_iterator* aIterator)
    {
        TreeIteratorIncrement(aIterator);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RouteIdMapIteratorsEqual(RouteIdMap.const_iterator* aLeft, RouteIdMap.const_iterator* aRight)
    {
        return TreeIteratorsEqual(aLeft, aRight);
    }

    /// <summary>
    /// The entry (route id and its value) at +12 of the iterator's node.
    /// </summary>
    internal static RouteIdMapEntry* DereferenceRouteIdMapIterator(RouteIdMap.const_iterator* aIterator)
    {
        return (RouteIdMapEntry*)TreeIteratorValue(aIterator, 12);
    }

    internal static ProfileIdTree.iterator* ConstructProfileIdTreeIterator(ProfileIdTree.iterator* aIterator, ProfileIdTree._Node* aNode, ProfileIdTree* aTree)
    {
        TreeIteratorAt(aIterator, aNode, aTree);
        return aIterator;
    }

    /// <summary>
    /// The profile id set's destructor; its values are plain ids.
    /// </summary>
    internal static void DestroyProfileIdTree(ProfileIdTree* aTree)
    {
        TreeDestroy(aTree, null);
    }

    /// <summary>
    /// The waypoint map's destructor: every node, then the head.
    /// </summary>
    internal static void DestroyEnTree(EnTree* aTree)
    {
        EnNodeBase._Node* lHead = *(EnNodeBase._Node**)((byte*)aTree + 24);
        if (lHead == null)
        {
            return;
        }
        ClearTree(aTree);
        AllocatorDeallocateNode((NodeAllocator*)((byte*)aTree + 12), lHead, 1u);
        *(int*)((byte*)aTree + 24) = 0;
    }

    /// <summary>
    /// A waypoint map value: the waypoint id (key and two-string name) at +0, the waypoint at +64.
    /// The id's strings are released here; the waypoint record's own storage is the database
    /// engine's.
    /// </summary>
    internal static void DestroyWaypointValue(WaypointValue* aValue)
    {
        DestroyKeyedIdValue((byte*)aValue);
    }

    /// <summary>
    /// The waypoint map holder's destructor: the spatial index at +32, then the map.
    /// </summary>
    internal static void DestroyWaypointMapHolder(WaypointMapHolder* aHolder)
    {
        DestroySpatialIndex((WaypointSpatialIndex*)((byte*)aHolder + 32));
        DestroyEnTreeBase((EnTreeBase*)aHolder);
    }

    /// <summary>
    /// The R-tree's destructor: every node, from the root at +8 down.
    /// </summary>
    internal static void DestroyRTree(WaypointRTree* aTree)
    {
        if (*(int*)((byte*)aTree + 8) != 0)
        {
            DeleteRootNode(aTree);
            *(int*)((byte*)aTree + 8) = 0;
        }
    }

    /// <summary>
    /// Empties the R-tree: all nodes are freed and a new empty leaf (level 0) becomes the root.
    /// A node is 232 bytes: count, level, then eight 28-byte branches.
    /// </summary>
    internal static void RTreeRemoveAll(WaypointRTree* aTree)
    {
        DestroyRTree(aTree);
        WaypointRTree.Node* lRoot = (WaypointRTree.Node*)@new(232u);
        for (int i = 0; i < 8; i++)
        {
            ConstructBranch((WaypointRTree.Branch*)((byte*)lRoot + 8 + i * 28));
        }
        InitNode(aTree, lRoot);
        *(int*)((byte*)lRoot + 4) = 0;
        *(WaypointRTree.Node**)((byte*)aTree + 8) = lRoot;
    }

    /// <summary>
    /// std::bitset's range error for a position past its size.
    /// </summary>
    internal static void ThrowBitsetRange(TableChangeSet* aBits)
    {
        throw new ArgumentOutOfRangeException("position", "invalid bitset<N> position");
    }

    /// <summary>
    /// Copy-constructs route preferences in raw storage: the interface word, then the fields.
    /// </summary>
    internal static RoutePreferences_t* CopyConstructRoutePreferences(RoutePreferences_t* aTarget, RoutePreferences_t* aSource)
    {
        *(int*)aTarget = *(int*)aSource;
        AssignRoutePreferences(aTarget, aSource);
        return aTarget;
    }

    /// <summary>
    /// The preferences interface owns nothing, so destroying it releases nothing.
    /// </summary>
    internal static void DestroyRoutePreferencesIntf(RoutePreferencesIntf_t* aPreferences)
    {
    }

    /// <summary>
    /// Deletes the preferences the holder owns, if any, and leaves it empty.
    /// </summary>
    internal static void ClearRoutePreferencesPtr(RoutePreferencesPtr* aHolder)
    {
        RoutePreferences_t* lPreferences = (RoutePreferences_t*)*(uint*)aHolder;
        if (lPreferences != null)
        {
            DestroyRoutePreferences(lPreferences);
            @delete(lPreferences);
        }
        *(uint*)aHolder = 0;
    }
}
