using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 4 bytes (int), in src/Module1.PropertiesDisplay.cs:686
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    internal struct NodeHeader2
    {
        // furthest access: +4, 4 bytes (int), in src/Module1.PropertiesDisplay.cs:509
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct ConstIterator
        {
        }

        // no offset is read or written through a pointer to it yet
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        internal struct Iterator
        {
        }

        // furthest access: +4, 1 bytes (addr), in src/Module1.generated.cs:92
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 5)]
        internal struct NodeLink
        {
        }
    }
}
