/*
 * ProjectorIntf_t is an opaque native struct with a one-byte sequential layout and no fields to
 * read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ProjectorIntf_t { }
}
