/*
 * Gives the same two 32-bit pointer slots at offsets 12 and 16; the slot at 16 ends at byte 20,
 * the struct's full size.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct ItemVectorBase
    {
        /// <summary>The 32-bit slot at offset 12.</summary>
        public sbyte* _Myfirst
        {
            get { fixed (ItemVectorBase* lThis = &this) { return (sbyte*)*(uint*)((byte*)lThis + 12); } }
            set { fixed (ItemVectorBase* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The 32-bit slot at offset 16.</summary>
        public sbyte* _Mylast
        {
            get { fixed (ItemVectorBase* lThis = &this) { return (sbyte*)*(uint*)((byte*)lThis + 16); } }
            // The setter converts the pointer to a 32-bit value before storing it at offset 16.
            set { fixed (ItemVectorBase* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }
    }
}
