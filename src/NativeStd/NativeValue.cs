/*
 * Declares a native C++ value type whose Assign operation passes its target operand to a Module1
 * helper.
 */
namespace NativeStd
{
    using Microsoft.VisualC;
    using System.Runtime.CompilerServices;

    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(0x40)]
    internal struct NativeValue
    {
        [SpecialName]
        public static unsafe void Assign(NativeValue* _Left, NativeValue* _Right)
        {
            Module1.PassThroughNodeHandle(_Left);
        }
    }
}
