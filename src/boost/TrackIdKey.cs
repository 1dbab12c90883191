using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost
{
    // used as boost.multi_index.detail.MultiIndexNodeRm (8 bytes) in src/Module1.generated.cs:847
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TrackIdKey { }
}
