using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct NodeTree
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 24.</summary>
        public NodeTreeBase._Node* _Myhead
        {
            get { fixed (NodeTree* lThis = &this) { return (NodeTreeBase._Node*)*(uint*)((byte*)lThis + 24); } }
            set { fixed (NodeTree* lThis = &this) { *(uint*)((byte*)lThis + 24) = (uint)value; } }
        }
    }

    internal partial struct NodeTree
    {
        internal unsafe partial struct const_iterator
        {
            /// <summary>The pointer kept in the 32-bit slot at offset 4.</summary>
            public NodeTreeBase._Node* _Ptr
            {
                get { fixed (const_iterator* lThis = &this) { return (NodeTreeBase._Node*)*(uint*)((byte*)lThis + 4); } }
                set { fixed (const_iterator* lThis = &this) { *(uint*)((byte*)lThis + 4) = (uint)value; } }
            }
        }
    }
}
