/*
 * Adds a one-byte Myval field to the native node.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal partial struct TreeMapNodesD
    {
        internal unsafe partial struct _Node
        {
            /// <summary>
            /// Sits at byte 12 of the 18-byte explicit layout.
            /// </summary>
            [FieldOffset(12)]
            public byte Myval;
        }
    }
}
