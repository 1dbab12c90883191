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
    }
}
