/*
 * Assignment between two NativeValueA values, a native struct, done through pointers to both.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace NativeStd
{
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeValueA
    {
        [SpecialName]
        public unsafe static void Assign(NativeValueA* thisPtr, NativeValueA* aOther)
        {
            // All the work is left to Module1.AssignDxaRef.
            Module1.AssignDxaRef(thisPtr, aOther);
        }
    }
}
