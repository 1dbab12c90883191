/*
 * Assignment between two NativeValueC values, a native struct, done through pointers to both.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace NativeStd
{
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeValueC
    {
        [SpecialName]
        public unsafe static void Assign(NativeValueC* thisPtr, NativeValueC* aOther)
        {
            // All the work is left to Module1.AssignDxcRef.
            Module1.AssignDxcRef(thisPtr, aOther);
        }
    }
}
