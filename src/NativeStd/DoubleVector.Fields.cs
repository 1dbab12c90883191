/*
 * Exposes the fields of a 24-byte native vector of doubles: an allocator proxy at offset 8 and
 * three pointer slots at offsets 12, 16 and 20, each read and written as a 4-byte value.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct DoubleVector
    {
        [FieldOffset(8)]
        public DoubleAllocator _Myalproxy;

        /// <summary>The 32-bit slot at offset 12.</summary>
        public double* _Myfirst
        {
            // fixed pins the struct so its address can be offset by bytes; the getter widens the
            // stored uint to a pointer, and the setter stores only the pointer's low 32 bits.
            get { fixed (DoubleVector* lThis = &this) { return (double*)*(uint*)((byte*)lThis + 12); } }
            set { fixed (DoubleVector* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The 32-bit slot at offset 16.</summary>
        public double* _Mylast
        {
            get { fixed (DoubleVector* lThis = &this) { return (double*)*(uint*)((byte*)lThis + 16); } }
            set { fixed (DoubleVector* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }

        /// <summary>The 32-bit slot at offset 20.</summary>
        public double* _Myend
        {
            get { fixed (DoubleVector* lThis = &this) { return (double*)*(uint*)((byte*)lThis + 20); } }
            set { fixed (DoubleVector* lThis = &this) { *(uint*)((byte*)lThis + 20) = (uint)value; } }
        }
    }
}
