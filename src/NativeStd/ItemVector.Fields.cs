/*
 * Exposes two pointers stored as 32-bit values at offsets 12 and 16, each read or written through
 * the struct's address pinned for that one access.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct ItemVector
    {
        /// <summary>The 32-bit slot at offset 12.</summary>
        public sbyte* _Myfirst
        {
            // Pinning keeps the address fixed while the slot at offset 12 is read and widened to a
            // pointer.
            get { fixed (ItemVector* lThis = &this) { return (sbyte*)*(uint*)((byte*)lThis + 12); } }
            set { fixed (ItemVector* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The 32-bit slot at offset 16.</summary>
        public sbyte* _Mylast
        {
            get { fixed (ItemVector* lThis = &this) { return (sbyte*)*(uint*)((byte*)lThis + 16); } }
            set { fixed (ItemVector* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }
    }
}
