/*
 * Assignment between two NativeValueS values, a native struct, done through pointers to both.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace NativeStd
{
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeValueS
    {
        [SpecialName]
        public unsafe static void Assign(NativeValueS* thisPtr, NativeValueS* aOther)
        {
            // Uses the same Module1.AssignNativeObject helper as NativeValueQ.
            Module1.AssignNativeObject(thisPtr, aOther);
        }
    }
}
