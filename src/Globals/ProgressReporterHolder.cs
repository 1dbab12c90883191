using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    /// <summary>Observer slot of a progress reporter: the reporter it is attached to, or null.</summary>
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct ProgressReporterHolder
    {
        public thr.ProgressReporterIntf_t* mpPointee;
    }
}
