/*
 * Fixes the tree node's byte layout: left, parent and right links at offsets 0, 4 and 8, then the
 * value at 12 and a nil flag at 17.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal partial struct NodeTreeBase
    {
        internal unsafe partial struct _Node
        {
            [FieldOffset(0)]
            public _Node* _Left;

            [FieldOffset(4)]
            public _Node* _Parent;

            [FieldOffset(8)]
            public _Node* _Right;

            [FieldOffset(12)]
            public NodeValue3 _Myval;

            [FieldOffset(17)]
            public sbyte _Isnil;
        }
    }
}
