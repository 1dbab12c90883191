/*
 * Declares five opaque native value types, each with a static SwapValues that passes both pointers
 * to Module1.SwapNative. No fields are declared on the managed side, so managed code only handles
 * these values through pointers and never reads their contents itself.
 */
using NativeStd;

namespace NativeStd
{
    /// <summary>
    /// These attributes mark the struct as a native C++ class type, which is why it has no managed
    /// fields.
    /// </summary>
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct SwapRefA
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void SwapValues(SwapRefA* aLeft, SwapRefA* aRight)
        {
            // Both pointers must refer to valid objects of this type. The exchange is done
            // entirely by Module1.SwapNative.
            Module1.SwapNative(aLeft, aRight);
        }
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct SwapRefB
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void SwapValues(SwapRefB* aLeft, SwapRefB* aRight)
        {
            Module1.SwapNative(aLeft, aRight);
        }
    }

    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct SwapRefC
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void SwapValues(SwapRefC* aLeft, SwapRefC* aRight)
        {
            Module1.SwapNative(aLeft, aRight);
        }
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct SwapRefD
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void SwapValues(SwapRefD* aLeft, SwapRefD* aRight)
        {
            Module1.SwapNative(aLeft, aRight);
        }
    }

    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct SwapRefE
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void SwapValues(SwapRefE* aLeft, SwapRefE* aRight)
        {
            Module1.SwapNative(aLeft, aRight);
        }
    }
}
