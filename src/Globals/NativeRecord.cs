/*
 * Gives a four-byte native struct pointer-based copy and destroy operations that forward to
 * Module1 routines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    [StructLayout(LayoutKind.Sequential, Size = 4), MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
    internal partial struct NativeRecord
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeRecord* target, NativeRecord* source)
        {
            // Both pointers pass through unchecked, so a null or dangling one reaches Module1 as
            // is.
            Module1.AssignAutoPath(target, source);
        }

        [SpecialName]
        public static unsafe void Destroy(NativeRecord* target)
        {
            Module1.DestroyGraphicsPathAutoPtr(target);
        }
    }
}
