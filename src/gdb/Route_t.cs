using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +160, 8 bytes (Globals.RouteTrailSlot), in src/Module1.RouteWaypoints.cs:725
    [StructLayout(LayoutKind.Sequential, Size = 168)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Route_t
    {
        // used as gdb.RouteWaypoint_t (376 bytes) in src/Module1.DatabaseEvents.cs:357
        [StructLayout(LayoutKind.Sequential, Size = 376)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Segment_t { }

        // furthest access: +16, 1 byte (NativeStd.ItemList.ItemIteratorBase), in src/Module1.ProfileListeners.cs:530
        [StructLayout(LayoutKind.Sequential, Size = 17)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct const_iterator { }

        // furthest access: +4, 12 bytes (NativeStd.KeyContainer.IteratorBase), in src/Module1.ListViewDrawing.cs:433
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct const_via_iterator { }

        // furthest access: +16, 1 byte (NativeStd.fh.ItemIterator), in src/Module1.DatabaseEvents.cs:396
        [StructLayout(LayoutKind.Sequential, Size = 17)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct iterator { }

        // furthest access: +4, 12 bytes (NativeStd.KeyContainer.IteratorBase), in src/Module1.DatabaseEvents.cs:369
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct via_iterator { }
    }
}
