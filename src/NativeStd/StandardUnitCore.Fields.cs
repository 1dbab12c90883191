/*
 * Reads and writes a double pointer kept as a 32-bit value at byte offset 4 of the 12-byte struct.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct StandardUnitCore
    {
        /// <summary>The 32-bit slot at offset 4.</summary>
        public double* _Ptr
        {
            // Pins the struct with fixed to get its address, then reads the four bytes at offset 4
            // as the pointer.
            get { fixed (StandardUnitCore* lThis = &this) { return (double*)*(uint*)((byte*)lThis + 4); } }
            set { fixed (StandardUnitCore* lThis = &this) { *(uint*)((byte*)lThis + 4) = (uint)value; } }
        }
    }
}
