// Module1.TreeInsert.cs: the device's request set and the profile selection's listener set
// (insert through TreeInsertUnique of Module1.TreeWalk.cs), and equal ranges of a tree. The
// requests are ordered by the object each owns at offset 4, so no two are equivalent.

using NativeStd;

unsafe internal partial class Module1
{
    /// <summary>The first node whose key is not less than aKey (lower_bound), or the head.</summary>
    static byte* TreeLowerBound(void* aTree, byte* aKey, int aNil, TreeKeyLess aLess)
    {
        byte* lHead = TreeHead(aTree);
        byte* lNode = TreeParentOf(lHead);
        byte* lBound = lHead;
        while (*(sbyte*)(lNode + aNil) == 0)
        {
            if (aLess(lNode + 12, aKey))
            {
                lNode = TreeRightOf(lNode);
            }
            else
            {
                lBound = lNode;
                lNode = TreeLeftOf(lNode);
            }
        }
        return lBound;
    }

    /// <summary>The first node whose key is greater than aKey (upper_bound), or the head.</summary>
    static byte* TreeUpperBound(void* aTree, byte* aKey, int aNil, TreeKeyLess aLess)
    {
        byte* lHead = TreeHead(aTree);
        byte* lNode = TreeParentOf(lHead);
        byte* lBound = lHead;
        while (*(sbyte*)(lNode + aNil) == 0)
        {
            if (aLess(aKey, lNode + 12))
            {
                lBound = lNode;
                lNode = TreeLeftOf(lNode);
            }
            else
            {
                lNode = TreeRightOf(lNode);
            }
        }
        return lBound;
    }

    // The device's requests (8-byte values, ordered by LessThanKeyValue).
    static bool RequestLess(byte* aLeft, byte* aRight) => LessThanKeyValue((ProgressRequest*)aLeft, (ProgressRequest*)aRight);

    internal static void InsertRequest(RequestTree* _Tree, ProgressRequest* _Val)
    {
        TreeInsertUnique(_Tree, (byte*)_Val, RequestNodeSize, RequestNodeNil - 1, RequestLess, (aTarget, aSource) => CopyBlock(aTarget, aSource, 8), out _);
    }

    /// <summary>equal_range: the iterators of the lower and the upper bound of _Keyval.</summary>
    internal static void ComputeEqualRange(RequestTree* _Tree, RequestIteratorPair* _Result, ProgressRequest* _Keyval)
    {
        TreeIteratorAt(_Result, TreeLowerBound(_Tree, (byte*)_Keyval, RequestNodeNil, RequestLess), _Tree);
        TreeIteratorAt((byte*)_Result + 8, TreeUpperBound(_Tree, (byte*)_Keyval, RequestNodeNil, RequestLess), _Tree);
    }

    // The profile selection's listeners: a set of listener addresses.
    static bool ListenerLess(byte* aLeft, byte* aRight) => *(uint*)aLeft < *(uint*)aRight;

    /// <summary>insert of a listener: the iterator of its node, then whether it was added.</summary>
    internal static void InsertListenerNode(TreeMap2* _Tree, ListenerInsertResult* _Result, bc.ProfileSelection_t.Listener_t** _Keyval)
    {
        byte* lNode = TreeInsertUnique(_Tree, (byte*)_Keyval, ListenerNodeSize, ListenerNodeNil - 1, ListenerLess, (aTarget, aSource) => *(int*)aTarget = *(int*)aSource, out bool lInserted);
        TreeIteratorAt(_Result, lNode, _Tree);
        *(bool*)((byte*)_Result + 8) = lInserted;
    }

    /// <summary>The listener set's destructor.</summary>
    internal static void DestroyListenerTree(TreeMap2* _Tree) => TreeDestroy(_Tree, null);
}
