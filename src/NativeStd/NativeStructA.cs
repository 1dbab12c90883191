/*
 * Opaque native struct whose only managed member copies one instance onto another through
 * Module1.AssignNativeObject.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace NativeStd
{
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeStructA
    {
        [SpecialName]
        public static unsafe void CopyStructA(NativeStructA* target, NativeStructA* source)
        {
            Module1.AssignNativeObject(target, source);
        }
    }
}
