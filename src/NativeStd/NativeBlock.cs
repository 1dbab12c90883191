/*
 * Gives a native struct a pointer-based copy operation that forwards target and source, unchecked,
 * to a Module1 routine.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace NativeStd
{
    [NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
    internal struct NativeBlock
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeBlock* target, NativeBlock* source)
        {
            Module1.AssignPathAllocator(target, source);
        }
    }
}
