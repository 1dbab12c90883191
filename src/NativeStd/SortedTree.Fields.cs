/*
 * Places the 32-byte SortedTree's fields at fixed offsets; its node pointers, and the one in its
 * 8-byte const_iterator, sit in 4-byte slots reached through properties that pin the struct.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct SortedTree
    {
        [FieldOffset(12)]
        public TreeNodeAllocator _Mypair;

        /// <summary>The pointer kept in the 32-bit slot at offset 24.</summary>
        public SortedTreeVal._Node* _Myhead
        {
            // Reads the 4 bytes at +24 as a uint and widens them to a node pointer; the setter
            // writes the pointer cast to uint.
            get { fixed (SortedTree* lThis = &this) { return (SortedTreeVal._Node*)*(uint*)((byte*)lThis + 24); } }
            set { fixed (SortedTree* lThis = &this) { *(uint*)((byte*)lThis + 24) = (uint)value; } }
        }

        [FieldOffset(28)]
        public uint _Mysize;
    }

    internal partial struct SortedTree
    {
        internal unsafe partial struct const_iterator
        {
            /// <summary>The pointer kept in the 32-bit slot at offset 4.</summary>
            public SortedTreeVal._Node* _Ptr
            {
                // Uses the same 4-byte slot scheme as _Myhead, at +4.
                get { fixed (const_iterator* lThis = &this) { return (SortedTreeVal._Node*)*(uint*)((byte*)lThis + 4); } }
                set { fixed (const_iterator* lThis = &this) { *(uint*)((byte*)lThis + 4) = (uint)value; } }
            }
        }
    }
}
