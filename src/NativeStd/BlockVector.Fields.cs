using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct BlockVector
    {
        [FieldOffset(8)]
        public BlockAllocator3 _Myalproxy;

        /// <summary>The pointer kept in the 32-bit slot at offset 12.</summary>
        public gdb.TrackLinePointBlock_t* _Myfirst
        {
            get { fixed (BlockVector* lThis = &this) { return (gdb.TrackLinePointBlock_t*)*(uint*)((byte*)lThis + 12); } }
            set { fixed (BlockVector* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 16.</summary>
        public gdb.TrackLinePointBlock_t* _Mylast
        {
            get { fixed (BlockVector* lThis = &this) { return (gdb.TrackLinePointBlock_t*)*(uint*)((byte*)lThis + 16); } }
            set { fixed (BlockVector* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 20.</summary>
        public gdb.TrackLinePointBlock_t* _Myend
        {
            get { fixed (BlockVector* lThis = &this) { return (gdb.TrackLinePointBlock_t*)*(uint*)((byte*)lThis + 20); } }
            set { fixed (BlockVector* lThis = &this) { *(uint*)((byte*)lThis + 20) = (uint)value; } }
        }
    }
}
