/*
 * JnxContainerIsNoncopyable maps an empty native C++ class onto a single opaque byte of storage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.@foreach
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct JnxContainerIsNoncopyable { }
}
