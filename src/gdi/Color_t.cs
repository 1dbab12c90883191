using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdi
{
    /// <summary>
    /// Native value type with a fixed 4-byte layout; copies go through the native assignment
    /// helper.
    /// </summary>
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct Color_t
    {
        /// <summary>
        /// Copies source into target in place; both pointers must be valid and non-null.
        /// </summary>
        [SpecialName]
        public static unsafe void CopyColor(Color_t* target, Color_t* source)
        {
            Module1.AssignNativeObject(target, source);
        }

        // The colour is one 32-bit ARGB value, as Gdiplus::Color holds it (see SetColorRgb and
        // GetColorAlpha): alpha in the top byte, then red, green and blue.
        public unsafe byte GetA()
        {
            fixed (Color_t* lThis = &this) { return (byte)(*(uint*)lThis >> 24); }
        }

        public unsafe byte GetR()
        {
            fixed (Color_t* lThis = &this) { return (byte)(*(uint*)lThis >> 16); }
        }

        public unsafe byte GetG()
        {
            fixed (Color_t* lThis = &this) { return (byte)(*(uint*)lThis >> 8); }
        }

        public unsafe byte GetB()
        {
            fixed (Color_t* lThis = &this) { return (byte)*(uint*)lThis; }
        }
    }
}
