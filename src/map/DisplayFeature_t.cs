/*
 * Native 68-byte value type for a map display feature, used from managed code through pointers.
 * Its special copy and destroy members forward to Module1 helpers, so copying and freeing run
 * native code.
 */
namespace map
{
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    using geo;
    using mpl;

    [StructLayout(LayoutKind.Sequential, Size = 68)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [global::System.Runtime.CompilerServices.NativeCppClass]
    [global::System.Runtime.CompilerServices.UnsafeValueType]
    internal partial struct DisplayFeature_t
    {
        [global::System.Runtime.CompilerServices.SpecialName]
        public static unsafe void MarshalCopy(DisplayFeature_t* a, DisplayFeature_t* b)
        {
            Module1.DisplayFeatureCopy(a, b);
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public static unsafe void MarshalDestroy(DisplayFeature_t* a)
        {
            Module1.DisplayFeatureDestroy(a);
        }
    }
}
