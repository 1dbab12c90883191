using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct ListIteratorBase3
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 4.</summary>
        public map.Clickable_t** _Ptr
        {
            get { fixed (ListIteratorBase3* lThis = &this) { return (map.Clickable_t**)*(uint*)((byte*)lThis + 4); } }
            set { fixed (ListIteratorBase3* lThis = &this) { *(uint*)((byte*)lThis + 4) = (uint)value; } }
        }
    }
}
