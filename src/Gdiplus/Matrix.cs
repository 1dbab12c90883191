using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Gdiplus
{
    /// <summary>GDI+ matrix wrapper: the native matrix it holds, then the last failure a call on it reported.</summary>
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct Matrix
    {
        public Matrix* NativeMatrix;

        public Status LastStatus;
    }
}
