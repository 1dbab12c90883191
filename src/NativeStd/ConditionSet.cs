using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 4 bytes (int), in src/Module1.KeyedLookups.cs:1000
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct ConditionSet
    {
        // furthest access: +4, 8 bytes (NativeStd.ConditionNodeBase._Node*), in src/Module1.KeyedLookups.cs:1076
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct ConditionSetConstNode
        {
        }

        // furthest access: +4, 4 bytes (int), in src/Module1.NearestLists.cs:1168
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct ConditionSetLink
        {
        }

        // no offset is read or written through a pointer to it yet
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        internal struct ConditionSetNode
        {
        }

        // furthest access: +4, 8 bytes (NativeStd.lg._Node*), in src/Module1.TrackSegments.cs:28
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct kl
        {
        }
    }
}
