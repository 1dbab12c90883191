/*
 * Reads and writes the 4-byte value at byte offset 4 of ItemVectorIterator as a pointer, pinning
 * the struct with fixed to address its bytes.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct ItemVectorIterator
    {
        /// <summary>The 32-bit slot at offset 4.</summary>
        public sbyte* _Ptr
        {
            // The stored uint is widened to pointer width before being returned.
            get { fixed (ItemVectorIterator* lThis = &this) { return (sbyte*)*(uint*)((byte*)lThis + 4); } }
            set { fixed (ItemVectorIterator* lThis = &this) { *(uint*)((byte*)lThis + 4) = (uint)value; } }
        }
    }
}
