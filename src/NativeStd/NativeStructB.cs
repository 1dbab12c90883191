/*
 * Opaque native struct whose only managed member copies one instance onto another through
 * Module1.AssignNativeObject.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace NativeStd
{
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(64)]
    internal struct NativeStructB
    {
        [SpecialName]
        public static unsafe void CopyStructB(NativeStructB* target, NativeStructB* source)
        {
            Module1.AssignNativeObject(target, source);
        }
    }
}
