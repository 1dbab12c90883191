using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // no offset is read or written through a pointer to it yet
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ListenerTreeNodes
    {
        // furthest access: +12, 8 bytes (bc.ProfileSelection_t.Listener_t*), in src/Module1.ProfileListeners.cs:829
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        internal struct _Node
        {
        }
    }
}
