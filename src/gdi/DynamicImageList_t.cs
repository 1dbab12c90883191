using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdi
{
    // furthest access: +12, 20 bytes (NativeStd.PointerVector), in src/Module1.FolderLists.cs:210
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DynamicImageList_t { }
}
