using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace msclr
{
    // used as ListFolderEventsHandleRaw (8 bytes) in src/Module1.FolderLists.cs:561
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ListFolderEventsHandle { }
}
