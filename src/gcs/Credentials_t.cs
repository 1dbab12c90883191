using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gcs
{
    // allocated with new(196) in src/Module1.Credentials.cs:34
    [StructLayout(LayoutKind.Sequential, Size = 196)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Credentials_t { }
}
