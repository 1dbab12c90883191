/*
 * Maps C# members onto a 24-byte native struct with explicit layout: a nested value at offset 8,
 * and three pointer properties that each keep their value in their own 32-bit word at offsets 12,
 * 16 and 20.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct BufferView
    {
        /// <summary>
        /// Bytes 0 to 7 are mapped to no member in the code shown.
        /// </summary>
        [FieldOffset(8)]
        public BufferAllocator3 _Alval;

        /// <summary>The 32-bit slot at offset 12.</summary>
        public sbyte* _Myfirst
        {
            // The fixed statement pins this struct while the byte offset is added, and the stored
            // word is turned back into a pointer.
            get { fixed (BufferView* lThis = &this) { return (sbyte*)*(uint*)((byte*)lThis + 12); } }
            set { fixed (BufferView* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The 32-bit slot at offset 16.</summary>
        public sbyte* _Mylast
        {
            get { fixed (BufferView* lThis = &this) { return (sbyte*)*(uint*)((byte*)lThis + 16); } }
            set { fixed (BufferView* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }

        /// <summary>The 32-bit slot at offset 20.</summary>
        public sbyte* _Myend
        {
            get { fixed (BufferView* lThis = &this) { return (sbyte*)*(uint*)((byte*)lThis + 20); } }
            set { fixed (BufferView* lThis = &this) { *(uint*)((byte*)lThis + 20) = (uint)value; } }
        }
    }
}
