using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct NodeSet2
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 24.</summary>
        public NodeTreeBase._Node* _Myhead
        {
            get { fixed (NodeSet2* lThis = &this) { return (NodeTreeBase._Node*)*(uint*)((byte*)lThis + 24); } }
            set { fixed (NodeSet2* lThis = &this) { *(uint*)((byte*)lThis + 24) = (uint)value; } }
        }
    }

    internal partial struct NodeSet2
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
