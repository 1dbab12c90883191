// Module1.Tracks.cs: the track vectors' elements (track iterators of 20 bytes, track ids of
// 64 bytes), named as Module1.TrackVectors.cs names them.

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using bc;
using gdb;
using Globals;
using NativeStd;
using boost.multi_index.detail;
using ch;

unsafe internal partial class Module1
{
    // Track iterators (20 bytes) and track ids (64 bytes).
    internal static void ConstructTrack(gdb.Track_t.iterator* _Ptr, gdb.Track_t.iterator* _Val) => CopyBlock(_Ptr, _Val, 20);
    internal static gdb.Track_t.iterator* UninitializedCopyTracks(gdb.Track_t.iterator* _First, gdb.Track_t.iterator* _Last, gdb.Track_t.iterator* _Dest, NativeBlockA* _Al) =>
        (gdb.Track_t.iterator*)CopyPlainElements(_First, _Last, _Dest, 20);
    internal static gdb.Track_t.iterator* UninitializedMoveTracks(gdb.Track_t.iterator* _First, gdb.Track_t.iterator* _Last, gdb.Track_t.iterator* _Dest, NativeBlockA* _Al) =>
        (gdb.Track_t.iterator*)CopyPlainElements(_First, _Last, _Dest, 20);
    internal static void UninitializedFillTracks(gdb.Track_t.iterator* _First, uint _Count, gdb.Track_t.iterator* _Val, NativeBlockA* _Al) =>
        FillPlainElements(_First, _Count, _Val, 20);
    internal static TrackId_t* UninitializedCopyTrackIds(TrackId_t* _First, TrackId_t* _Last, TrackId_t* _Dest, SwapOperator* _Al) =>
        (TrackId_t*)CopyPlainElements(_First, _Last, _Dest, 64);
    internal static TrackId_t* UninitializedMoveTrackIds(TrackId_t* _First, TrackId_t* _Last, TrackId_t* _Dest, SwapOperator* _Al) =>
        (TrackId_t*)CopyPlainElements(_First, _Last, _Dest, 64);
    internal static void UninitializedFillTrackIds(TrackId_t* _First, uint _Count, TrackId_t* _Val, SwapOperator* _Al) =>
        FillPlainElements(_First, _Count, _Val, 64);
    internal static void SwapTrackIdValues(TrackId_t* _Left, TrackId_t* _Right) => SwapBlocks(_Left, _Right, 64);
    internal static void DestroyTrackIdValue(TrackId_t* _Ptr)
    {
    }


    /// <summary>A track iterator (20 bytes) made as a copy of another, as a pair's members are.</summary>
    internal static void ResetTrackIterator(gdb.Track_t.iterator* _This, gdb.Track_t.iterator* _Val) => CopyBlock(_This, _Val, 20);

    /// <summary>Assigning an unchecked multi-index iterator copies the node it holds.</summary>
    internal static void CopyUncheckedIterator(boost.multi_index.detail.MultiIndexNodeRm* _This, boost.multi_index.detail.MultiIndexNodeRm* _It, _Unchanged_checked_iterator_base_type_tag __unnamed002) =>
        *(int*)_This = *(int*)_It;

    /// <summary>Constructs a node pointer in place as a copy of another.</summary>
    internal static void ConstructNodePtr(NodeList._Node** _Ptr, NodeList._Node** _Val) => *_Ptr = *_Val;

    /// <summary>Assigns a track id (64 bytes, handled as a plain record).</summary>
    internal static void AssignTrackId(TrackId_t* _Dest, TrackId_t* _Val) => CopyBlock(_Dest, _Val, 64);
}
