using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +8, 8 bytes (WaypointRTree.Node*), in src/Module1.ActivityProfiles.cs:237
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WaypointRTree
    {
        // furthest access: a EnTree.const_iterator at +20, in src/Module1.ActivityProfiles.cs:276
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        internal struct Branch
        {
        }

        // allocated with @new(232u) in src/Module1.RoutePreferences.cs:171
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 232)]
        internal struct Node
        {
        }
    }
}
