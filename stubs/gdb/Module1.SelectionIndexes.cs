// Stands in for the native selection's item indexes (gdb::Selection_t: the selected waypoints,
// routes, tracks and overlays, kept in one multi-index container per kind), beside SelectById
// (stubs/gdb/Module1.SelectById.cs). The stand-in keeps the selected ids in the containers the
// program reads (at +36 the KML overlays, +52 the BirdsEye overlays, +68 the waypoints, +84 the
// tracks and +100 the routes of the selection): each container holds its header node's address in
// its first word and its number of nodes at +12; a node holds a copy of the id first, then its
// ordered links at +76 (+72 for the overlays: parent with the colour in bit 0, left, right; the
// header's parent is the root and its left the first node) and its sequence links at +64 (+60:
// prior, next). The nodes stand in the order they were selected, the ordered links a chain in the
// same order. Inserting, erasing and emptying tell the selection's listeners before and after;
// inserting and erasing also set the active item of the kind (stubs/gdb/Module1.SelectById.cs).
// The database the selection picks from holds nothing (a zeroed database block: every
// collection's size is 0).

using System.Collections.Generic;

unsafe internal partial class Module1
{
    // The containers of the selection: their offset in it, the size of the id, and where a node
    // keeps its sequence and ordered links.
    internal const int SelectedKmlOverlays = 36, SelectedJnxOverlays = 52, SelectedWaypoints = 68, SelectedTracks = 84, SelectedRoutes = 100;

    static int SelectionIdSize(int aContainer)
    {
        switch (aContainer)
        {
            case SelectedWaypoints: return sizeof(gdb.WaypointId_t);
            case SelectedTracks: return sizeof(gdb.TrackId_t);
            case SelectedRoutes: return sizeof(gdb.RouteId_t);
            case SelectedKmlOverlays: return sizeof(gdb.KmlOverlayDataId_t);
            default: return sizeof(gdb.JnxOverlayDataId_t);
        }
    }

    static int SelectionOrderedOffset(int aContainer) => aContainer == SelectedKmlOverlays || aContainer == SelectedJnxOverlays ? 72 : 76;

    static int SelectionSequenceOffset(int aContainer) => aContainer == SelectedKmlOverlays || aContainer == SelectedJnxOverlays ? 60 : 64;

    /// <summary>
    /// The header node of a container of the selection, made on first use: an empty index (no
    /// root, the sequence linked to itself).
    /// </summary>
    static byte* SelectionHeader(bc.SelectionImpl_t* aSelection, int aContainer)
    {
        byte* lContainer = (byte*)aSelection + aContainer;
        byte* lHeader = (byte*)*(uint*)lContainer;
        if (lHeader == null)
        {
            lHeader = (byte*)NewZeroedBlock((uint)(SelectionOrderedOffset(aContainer) + 12));
            byte* lOrdered = lHeader + SelectionOrderedOffset(aContainer);
            *(uint*)(lOrdered + 4) = *(uint*)(lOrdered + 8) = (uint)lOrdered;
            byte* lSequence = lHeader + SelectionSequenceOffset(aContainer);
            *(uint*)lSequence = *(uint*)(lSequence + 4) = (uint)lSequence;
            *(uint*)lContainer = (uint)lHeader;
            *(int*)(lContainer + 12) = 0;
        }
        return lHeader;
    }

    /// <summary>
    /// The nodes (each its id's copy) of a container of the selection, in the order selected.
    /// </summary>
    internal static List<long> SelectedIds(bc.SelectionImpl_t* aSelection, int aContainer)
    {
        List<long> lIds = new List<long>();
        byte* lHeader = SelectionHeader(aSelection, aContainer);
        int lSequence = SelectionSequenceOffset(aContainer);
        for (byte* lLink = (byte*)*(uint*)(lHeader + lSequence + 4); lLink != lHeader + lSequence; lLink = (byte*)*(uint*)(lLink + 4))
        {
            lIds.Add((long)(lLink - lSequence));
        }
        return lIds;
    }

    /// <summary>
    /// Links the ordered index again as a chain of the nodes in their sequence: the first is the
    /// root, each the right child of the one before.
    /// </summary>
    static void RelinkSelectionOrder(bc.SelectionImpl_t* aSelection, int aContainer)
    {
        byte* lHeader = SelectionHeader(aSelection, aContainer);
        int lOrdered = SelectionOrderedOffset(aContainer);
        byte* lHeaderLink = lHeader + lOrdered;
        byte* lPrevious = null;
        *(uint*)lHeaderLink = 0;
        *(uint*)(lHeaderLink + 4) = *(uint*)(lHeaderLink + 8) = (uint)lHeaderLink;
        foreach (long lNode in SelectedIds(aSelection, aContainer))
        {
            byte* lLink = (byte*)lNode + lOrdered;
            // black, no left child, no right child yet
            *(uint*)lLink = (uint)(lPrevious == null ? lHeaderLink : lPrevious) | 1u;
            *(uint*)(lLink + 4) = 0;
            *(uint*)(lLink + 8) = 0;
            if (lPrevious == null)
            {
                *(uint*)lHeaderLink = (uint)lLink;
                *(uint*)(lHeaderLink + 4) = (uint)lLink;
            }
            else
            {
                *(uint*)(lPrevious + 8) = (uint)lLink;
            }
            *(uint*)(lHeaderLink + 8) = (uint)lLink;
            lPrevious = lLink;
        }
    }

    static void InsertSelected(bc.SelectionImpl_t* aSelection, int aContainer, void* aId)
    {
        int lSize = SelectionIdSize(aContainer);
        if (aId == null)
        {
            return;
        }
        foreach (long lNode in SelectedIds(aSelection, aContainer))
        {
            if (UserDataIdEquals((void*)lNode, aId, lSize))
            {
                return;
            }
        }
        NotifyBeforeSelectionChanged(aSelection);
        byte* lHeader = SelectionHeader(aSelection, aContainer);
        byte* lNew = (byte*)NewZeroedBlock((uint)(SelectionOrderedOffset(aContainer) + 12));
        CopyNativeStringValue(InitEmptyNativeString((NativeStd.NativeString*)(lNew + 4)), (NativeStd.NativeString*)((byte*)aId + 4));
        CopyNativeStringValue(InitEmptyNativeString((NativeStd.NativeString*)(lNew + 32)), (NativeStd.NativeString*)((byte*)aId + 32));
        if (lSize > 60)
        {
            CopyBlock(lNew + 60, (byte*)aId + 60, (uint)(lSize - 60));
        }
        byte* lSequence = lHeader + SelectionSequenceOffset(aContainer);
        byte* lLink = lNew + SelectionSequenceOffset(aContainer);
        byte* lLast = (byte*)*(uint*)lSequence;
        *(uint*)lLink = (uint)lLast;
        *(uint*)(lLink + 4) = (uint)lSequence;
        *(uint*)(lLast + 4) = (uint)lLink;
        *(uint*)lSequence = (uint)lLink;
        *(int*)((byte*)aSelection + aContainer + 12) += 1;
        RelinkSelectionOrder(aSelection, aContainer);
        NotifySelectionChanged(aSelection);
    }

    /// <summary>
    /// Takes the node out of the sequence and frees it (with its id's copy); the ordered links are
    /// made again by the caller.
    /// </summary>
    static void UnlinkSelected(bc.SelectionImpl_t* aSelection, int aContainer, byte* aNode)
    {
        byte* lLink = aNode + SelectionSequenceOffset(aContainer);
        byte* lPrior = (byte*)*(uint*)lLink;
        byte* lNext = (byte*)*(uint*)(lLink + 4);
        *(uint*)(lPrior + 4) = (uint)lNext;
        *(uint*)lNext = (uint)lPrior;
        DestroyKeyedIdValue(aNode);
        @delete(aNode);
        *(int*)((byte*)aSelection + aContainer + 12) -= 1;
    }

    static void EraseSelected(bc.SelectionImpl_t* aSelection, int aContainer, void* aId)
    {
        foreach (long lNode in SelectedIds(aSelection, aContainer))
        {
            if (UserDataIdEquals((void*)lNode, aId, SelectionIdSize(aContainer)))
            {
                NotifyBeforeSelectionChanged(aSelection);
                UnlinkSelected(aSelection, aContainer, (byte*)lNode);
                RelinkSelectionOrder(aSelection, aContainer);
                NotifySelectionChanged(aSelection);
                return;
            }
        }
    }

    static readonly int[] SelectionContainers = { SelectedKmlOverlays, SelectedJnxOverlays, SelectedWaypoints, SelectedTracks, SelectedRoutes };

    /// <summary>
    /// Empties every container of the selection without telling anyone.
    /// </summary>
    static void EmptySelectionContainers(bc.SelectionImpl_t* aSelection)
    {
        foreach (int lContainer in SelectionContainers)
        {
            foreach (long lNode in SelectedIds(aSelection, lContainer))
            {
                UnlinkSelected(aSelection, lContainer, (byte*)lNode);
            }
            RelinkSelectionOrder(aSelection, lContainer);
        }
    }

    /// <summary>
    /// Empties the selection of its items; the selected group stays.
    /// </summary>
    internal static void ClearSelection(bc.SelectionImpl_t* aSelection)
    {
        NotifyBeforeSelectionChanged(aSelection);
        EmptySelectionContainers(aSelection);
        NotifySelectionChanged(aSelection);
    }

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.WaypointId_t* aId) => InsertActive(aSelection, SelectedWaypoints, aId);

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.RouteId_t* aId) => InsertActive(aSelection, SelectedRoutes, aId);

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.TrackId_t* aId) => InsertActive(aSelection, SelectedTracks, aId);

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.KmlOverlayDataId_t* aId) => InsertActive(aSelection, SelectedKmlOverlays, aId);

    internal static void SelectionInsert(bc.SelectionImpl_t* aSelection, gdb.JnxOverlayDataId_t* aId) => InsertActive(aSelection, SelectedJnxOverlays, aId);

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.WaypointId_t* aId) => EraseActive(aSelection, SelectedWaypoints, aId);

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.RouteId_t* aId) => EraseActive(aSelection, SelectedRoutes, aId);

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.TrackId_t* aId) => EraseActive(aSelection, SelectedTracks, aId);

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.KmlOverlayDataId_t* aId) => EraseActive(aSelection, SelectedKmlOverlays, aId);

    internal static void SelectionErase(bc.SelectionImpl_t* aSelection, gdb.JnxOverlayDataId_t* aId) => EraseActive(aSelection, SelectedJnxOverlays, aId);

    static gdb.Database_t* sEmptySelectionDatabase;

    /// <summary>
    /// The database the selection picks its items from: an empty one here.
    /// </summary>
    internal static gdb.Database_t* GetSelectionDisplayDatabase(bc.SelectionImpl_t* aSelection)
    {
        if (sEmptySelectionDatabase == null)
        {
            sEmptySelectionDatabase = (gdb.Database_t*)NewZeroedBlock((uint)sizeof(gdb.Database_t));
        }
        return sEmptySelectionDatabase;
    }
}
