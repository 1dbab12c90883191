using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // explicit layout: the fields and their offsets are in GraphicsPathAutoPtr.Fields.cs
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal unsafe partial struct GraphicsPathAutoPtr
    {
    }
}
