/*
 * Declares a native C++ value type whose only member, Assign, passes both slot pointers to
 * Module1.Identity.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace NativeStd
{
    [MiscellaneousBits(64)]
    [DebugInfoInPDB, NativeCppClass]
    internal struct NativeSlot2
    {
        [SpecialName]
        public unsafe static void Assign(NativeSlot2* a, NativeSlot2* b)
        {
            Module1.Identity(a, b);
        }
    }
}
