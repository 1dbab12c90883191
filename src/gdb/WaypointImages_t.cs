using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // used as gdi.DynamicImageList_t (32 bytes) in src/bc/BulkEditWaypointPropertiesTab_t.cs:35
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct WaypointImages_t { }
}
