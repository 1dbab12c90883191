using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Gdiplus
{
    /// <summary>GDI+ path wrapper: the native path it holds, then the last failure a call on it reported.</summary>
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct GraphicsPath
    {
        public GpPath* NativePath;

        public Status LastStatus;
    }
}
