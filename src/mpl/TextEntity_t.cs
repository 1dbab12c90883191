/*
 * A 28-byte native C++ struct of mpl whose only managed content is a nested enum of text-entity
 * kinds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // used as NativeStd.IlBuffer (28 bytes) in src/Module1.ItemRendering.cs:198
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TextEntity_t
    {
        /// <summary>
        /// The five members run from 0 to 4 with no gaps, so default(Type_t) is the left-justify
        /// member. A cast from any value outside 0..4 names no member.
        /// </summary>
        internal enum Type_t
        {
            TEXT_ENTITY_LEFT_JUSTIFY_E = 0,
            TEXT_ENTITY_CENTER_JUSTIFY_E = 1,
            TEXT_ENTITY_RIGHT_JUSTIFY_E = 2,
            TEXT_ENTITY_MONOSPACE_E = 3,
            TEXT_ENTITY_RULLER_CENTERS_E = 4,
        }
    }
}
