/*
 * Nests a native C++ struct with no fields inside the partial struct ItemLabel_t of mpl.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    internal partial struct ItemLabel_t
    {
        /// <summary>
        /// It is one byte wide and is reached by the name ItemLabel_t.CompareLabelName_t.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct CompareLabelName_t { }
    }
}
