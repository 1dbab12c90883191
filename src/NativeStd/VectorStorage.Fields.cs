using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct VectorStorage
    {
        [FieldOffset(8)]
        public VectorAllocator2 data;

        /// <summary>The pointer kept in the 32-bit slot at offset 12.</summary>
        public map.Clickable_t** first
        {
            get { fixed (VectorStorage* lThis = &this) { return (map.Clickable_t**)*(uint*)((byte*)lThis + 12); } }
            set { fixed (VectorStorage* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 16.</summary>
        public map.Clickable_t** last
        {
            get { fixed (VectorStorage* lThis = &this) { return (map.Clickable_t**)*(uint*)((byte*)lThis + 16); } }
            set { fixed (VectorStorage* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 20.</summary>
        public map.Clickable_t** end
        {
            get { fixed (VectorStorage* lThis = &this) { return (map.Clickable_t**)*(uint*)((byte*)lThis + 20); } }
            set { fixed (VectorStorage* lThis = &this) { *(uint*)((byte*)lThis + 20) = (uint)value; } }
        }
    }
}
