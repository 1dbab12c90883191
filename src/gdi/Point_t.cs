/*
 * Eight-byte native point struct with sequential layout, whose only managed member copies one
 * point onto another through Module1.AssignNativeObject.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdi
{
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct Point_t
    {
        [SpecialName]
        public static unsafe void CopyPoint(Point_t* target, Point_t* source)
        {
            Module1.AssignNativeObject(target, source);
        }
    }
}
