/*
 * Wraps a single native adventure pointer in a sequential native C++ layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    /// <summary>Holds one adventure through its pointer.</summary>
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct AdventureHolder
    {
        /// <summary>
        /// The only field, so the struct is exactly one pointer wide.
        /// </summary>
        public adv.Adventure_t* mpAdventure;
    }
}
