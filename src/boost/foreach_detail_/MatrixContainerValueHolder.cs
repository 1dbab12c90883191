using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.foreach_detail_
{
    // used as mat.MatrixContainer (33 bytes) in src/Module1.DeviceDownloads.cs:1042
    [StructLayout(LayoutKind.Sequential, Size = 33)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MatrixContainerValueHolder { }
}
