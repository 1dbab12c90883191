// Module1.TreeWalk.cs: walking the native red-black trees (std::map / std::set) without
// knowing their value type. In these trees every empty child link points at the head node
// (tree+24), which also serves as end(); so a node is nil exactly when it is the head, and the
// head's parent link holds the root, its left link the leftmost node and its right link the
// rightmost node. Links: left +0, parent +4, right +8; the count is at tree+28.

unsafe internal partial class Module1
{
    internal static byte* TreeHead(void* aTree) => (byte*)*(uint*)((byte*)aTree + 24);

    static byte* TreeLeftOf(byte* aNode) => (byte*)*(uint*)aNode;

    static byte* TreeParentOf(byte* aNode) => (byte*)*(uint*)(aNode + 4);

    static byte* TreeRightOf(byte* aNode) => (byte*)*(uint*)(aNode + 8);

    /// <summary>
    /// The leftmost node of the subtree at aNode (a real node).
    /// </summary>
    internal static byte* TreeMinNode(byte* aNode, byte* aHead)
    {
        while (TreeLeftOf(aNode) != aHead)
        {
            aNode = TreeLeftOf(aNode);
        }
        return aNode;
    }

    /// <summary>
    /// The rightmost node of the subtree at aNode (a real node).
    /// </summary>
    internal static byte* TreeMaxNode(byte* aNode, byte* aHead)
    {
        while (TreeRightOf(aNode) != aHead)
        {
            aNode = TreeRightOf(aNode);
        }
        return aNode;
    }

    /// <summary>
    /// The in-order successor of aNode; the head after the last node. Stepping past end() is
    /// reported as an invalid parameter.
    /// </summary>
    internal static byte* TreeNextNode(byte* aNode, byte* aHead)
    {
        if (aNode == aHead)
        {
            _invalid_parameter_noinfo();
        }
        if (TreeRightOf(aNode) != aHead)
        {
            return TreeMinNode(TreeRightOf(aNode), aHead);
        }
        byte* lParent = TreeParentOf(aNode);
        while (lParent != aHead && aNode == TreeRightOf(lParent))
        {
            aNode = lParent;
            lParent = TreeParentOf(aNode);
        }
        return lParent;
    }

    /// <summary>
    /// The in-order predecessor of aNode; from end() the rightmost node. Stepping before begin()
    /// is reported as an invalid parameter.
    /// </summary>
    internal static byte* TreePreviousNode(byte* aNode, byte* aHead)
    {
        if (aNode == aHead)
        {
            byte* lLast = TreeRightOf(aHead);
            if (lLast == aHead)
            {
                _invalid_parameter_noinfo();
            }
            return lLast;
        }
        if (TreeLeftOf(aNode) != aHead)
        {
            return TreeMaxNode(TreeLeftOf(aNode), aHead);
        }
        byte* lParent = TreeParentOf(aNode);
        while (lParent != aHead && aNode == TreeLeftOf(lParent))
        {
            aNode = lParent;
            lParent = TreeParentOf(aNode);
        }
        if (lParent == aHead)
        {
            _invalid_parameter_noinfo();
        }
        return lParent;
    }

    internal unsafe delegate void TreeValueAction(byte* aNode);

    internal unsafe delegate void TreeValueCopy(byte* aTarget, byte* aSource);

    /// <summary>
    /// Frees the subtree at aNode: each node's value goes through aDestroy (when given), then the
    /// node itself goes back to operator delete.
    /// </summary>
    internal static void TreeEraseSubtree(byte* aNode, byte* aHead, TreeValueAction aDestroy)
    {
        while (aNode != aHead)
        {
            TreeEraseSubtree(TreeRightOf(aNode), aHead, aDestroy);
            byte* lLeft = TreeLeftOf(aNode);
            aDestroy?.Invoke(aNode);
            @delete(aNode);
            aNode = lLeft;
        }
    }

    /// <summary>
    /// Empties the tree: every node is freed, the head links back to itself, the count is 0.
    /// </summary>
    internal static void TreeClear(void* aTree, TreeValueAction aDestroy)
    {
        byte* lHead = TreeHead(aTree);
        if (lHead == null)
        {
            return;
        }
        TreeEraseSubtree(TreeParentOf(lHead), lHead, aDestroy);
        *(uint*)(lHead + 4) = (uint)lHead;
        *(uint*)lHead = (uint)lHead;
        *(uint*)(lHead + 8) = (uint)lHead;
        *(int*)((byte*)aTree + 28) = 0;
    }

    /// <summary>
    /// The tree's destructor: every node and then the head are freed.
    /// </summary>
    internal static void TreeDestroy(void* aTree, TreeValueAction aDestroy)
    {
        byte* lHead = TreeHead(aTree);
        if (lHead == null)
        {
            return;
        }
        TreeClear(aTree, aDestroy);
        @delete(lHead);
        *(uint*)((byte*)aTree + 24) = 0;
    }

    // Copies the subtree at aSource (of a tree whose head is aSourceHead) under aParent, with the
    // target's head aHead as nil; returns the new subtree root. Nodes are aNodeSize bytes; links,
    // colour and the nil flag (the two bytes at aColorOffset) are copied, the value through aCopy.
    static byte* TreeCopySubtree(byte* aSource, byte* aSourceHead, byte* aParent, byte* aHead, uint aNodeSize, int aColorOffset, TreeValueCopy aCopy)
    {
        if (aSource == aSourceHead)
        {
            return aHead;
        }
        byte* lNode = (byte*)@new(aNodeSize);
        *(uint*)lNode = (uint)aHead;
        *(uint*)(lNode + 4) = (uint)aParent;
        *(uint*)(lNode + 8) = (uint)aHead;
        lNode[aColorOffset] = aSource[aColorOffset];
        lNode[aColorOffset + 1] = 0;
        aCopy(lNode, aSource);
        *(uint*)lNode = (uint)TreeCopySubtree(TreeLeftOf(aSource), aSourceHead, lNode, aHead, aNodeSize, aColorOffset, aCopy);
        *(uint*)(lNode + 8) = (uint)TreeCopySubtree(TreeRightOf(aSource), aSourceHead, lNode, aHead, aNodeSize, aColorOffset, aCopy);
        return lNode;
    }

    /// <summary>
    /// The tree's operator=: its nodes are freed, then aSource's are copied in with their colours,
    /// so the copy keeps the same shape.
    /// </summary>
    internal static void TreeAssign(void* aTree, void* aSource, uint aNodeSize, int aColorOffset, TreeValueAction aDestroy, TreeValueCopy aCopy)
    {
        if (aTree == aSource)
        {
            return;
        }
        TreeClear(aTree, aDestroy);
        byte* lHead = TreeHead(aTree);
        byte* lSourceHead = TreeHead(aSource);
        byte* lRoot = TreeCopySubtree(TreeParentOf(lSourceHead), lSourceHead, lHead, lHead, aNodeSize, aColorOffset, aCopy);
        *(uint*)(lHead + 4) = (uint)lRoot;
        if (lRoot != lHead)
        {
            *(uint*)lHead = (uint)TreeMinNode(lRoot, lHead);
            *(uint*)(lHead + 8) = (uint)TreeMaxNode(lRoot, lHead);
        }
        *(int*)((byte*)aTree + 28) = *(int*)((byte*)aSource + 28);
    }

    /// <summary>
    /// Binds a tree iterator (container word, then node) to aNode of aTree.
    /// </summary>
    internal static void TreeIteratorAt(void* aIterator, void* aNode, void* aTree)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aIterator);
        *(uint*)((byte*)aIterator + 4) = (uint)aNode;
        if (aTree == null)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, (NativeStd._Container_base_aux*)aTree);
    }

    /// <summary>
    /// Moves a bound tree iterator to the next node.
    /// </summary>
    internal static void TreeIteratorIncrement(void* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        byte* lHead = TreeHead(GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator));
        byte** lNode = (byte**)((byte*)aIterator + 4);
        *(uint*)lNode = (uint)TreeNextNode((byte*)*(uint*)lNode, lHead);
    }

    /// <summary>
    /// Moves a bound tree iterator to the previous node.
    /// </summary>
    internal static void TreeIteratorDecrement(void* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        byte* lHead = TreeHead(GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator));
        byte** lNode = (byte**)((byte*)aIterator + 4);
        *(uint*)lNode = (uint)TreePreviousNode((byte*)*(uint*)lNode, lHead);
    }

    /// <summary>
    /// Two iterators are equal when they belong to the same container and sit on the same node;
    /// comparing an unbound iterator or iterators of two containers is reported.
    /// </summary>
    internal static bool TreeIteratorsEqual(void* aLeft, void* aRight)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aLeft) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)aLeft, (NativeStd._Iterator_base_aux*)aRight))
        {
            _invalid_parameter_noinfo();
        }
        return *(uint*)((byte*)aLeft + 4) == *(uint*)((byte*)aRight + 4);
    }

    /// <summary>
    /// The value of the node a bound iterator sits on (aValueOffset into the node); end() is
    /// reported.
    /// </summary>
    internal static byte* TreeIteratorValue(void* aIterator, int aValueOffset)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        byte* lNode = (byte*)*(uint*)((byte*)aIterator + 4);
        if (lNode == TreeHead(GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator)))
        {
            _invalid_parameter_noinfo();
        }
        return lNode + aValueOffset;
    }

    internal unsafe delegate bool TreeKeyLess(byte* aLeft, byte* aRight);

    static byte TreeColor(byte* aNode, int aColorOffset) => aNode[aColorOffset];

    // VC9's colours: red 0, black 1.
    const byte TreeRed = 0;
    const byte TreeBlack = 1;

    static void TreeRotateLeft(byte* aHead, byte* aNode)
    {
        byte* lPivot = TreeRightOf(aNode);
        *(uint*)(aNode + 8) = (uint)TreeLeftOf(lPivot);
        if (TreeLeftOf(lPivot) != aHead)
        {
            *(uint*)(TreeLeftOf(lPivot) + 4) = (uint)aNode;
        }
        *(uint*)(lPivot + 4) = (uint)TreeParentOf(aNode);
        if (aNode == TreeParentOf(aHead))
        {
            *(uint*)(aHead + 4) = (uint)lPivot;
        }
        else if (aNode == TreeLeftOf(TreeParentOf(aNode)))
        {
            *(uint*)TreeParentOf(aNode) = (uint)lPivot;
        }
        else
        {
            *(uint*)(TreeParentOf(aNode) + 8) = (uint)lPivot;
        }
        *(uint*)lPivot = (uint)aNode;
        *(uint*)(aNode + 4) = (uint)lPivot;
    }

    static void TreeRotateRight(byte* aHead, byte* aNode)
    {
        byte* lPivot = TreeLeftOf(aNode);
        *(uint*)aNode = (uint)TreeRightOf(lPivot);
        if (TreeRightOf(lPivot) != aHead)
        {
            *(uint*)(TreeRightOf(lPivot) + 4) = (uint)aNode;
        }
        *(uint*)(lPivot + 4) = (uint)TreeParentOf(aNode);
        if (aNode == TreeParentOf(aHead))
        {
            *(uint*)(aHead + 4) = (uint)lPivot;
        }
        else if (aNode == TreeRightOf(TreeParentOf(aNode)))
        {
            *(uint*)(TreeParentOf(aNode) + 8) = (uint)lPivot;
        }
        else
        {
            *(uint*)TreeParentOf(aNode) = (uint)lPivot;
        }
        *(uint*)(lPivot + 8) = (uint)aNode;
        *(uint*)(aNode + 4) = (uint)lPivot;
    }

    /// <summary>
    /// set::insert / map::insert of a unique key: when no node holds a key equivalent to aKey, a
    /// new node (aNodeSize bytes, value at +12 built by aConstruct from aKey, colour at
    /// aColorOffset and nil flag just after it) is linked in and the tree rebalanced. Returns the
    /// node that holds the key and whether it is new.
    /// </summary>
    internal static byte* TreeInsertUnique(void* aTree, byte* aKey, uint aNodeSize, int aColorOffset, TreeKeyLess aLess, TreeValueCopy aConstruct, out bool aInserted)
    {
        byte* lHead = TreeHead(aTree);
        byte* lTry = TreeParentOf(lHead);
        byte* lWhere = lHead;
        bool lAddLeft = true;
        while (lTry != lHead)
        {
            lWhere = lTry;
            lAddLeft = aLess(aKey, lTry + 12);
            lTry = lAddLeft ? TreeLeftOf(lTry) : TreeRightOf(lTry);
        }
        byte* lPrevious = lWhere;
        if (lAddLeft)
        {
            lPrevious = lWhere == TreeLeftOf(lHead) ? null : TreePreviousNode(lWhere, lHead);
        }
        if (lPrevious != null && !aLess(lPrevious + 12, aKey))
        {
            aInserted = false;
            return lPrevious;
        }
        byte* lNode = (byte*)@new(aNodeSize);
        *(uint*)lNode = (uint)lHead;
        *(uint*)(lNode + 4) = (uint)lWhere;
        *(uint*)(lNode + 8) = (uint)lHead;
        lNode[aColorOffset] = TreeRed;
        lNode[aColorOffset + 1] = 0;
        aConstruct(lNode + 12, aKey);
        *(int*)((byte*)aTree + 28) += 1;
        if (lWhere == lHead)
        {
            *(uint*)(lHead + 4) = (uint)lNode;
            *(uint*)lHead = (uint)lNode;
            *(uint*)(lHead + 8) = (uint)lNode;
        }
        else if (lAddLeft)
        {
            *(uint*)lWhere = (uint)lNode;
            if (lWhere == TreeLeftOf(lHead))
            {
                *(uint*)lHead = (uint)lNode;
            }
        }
        else
        {
            *(uint*)(lWhere + 8) = (uint)lNode;
            if (lWhere == TreeRightOf(lHead))
            {
                *(uint*)(lHead + 8) = (uint)lNode;
            }
        }
        byte* lNew = lNode;
        while (TreeParentOf(lNode) != lHead && TreeColor(TreeParentOf(lNode), aColorOffset) == TreeRed)
        {
            byte* lParent = TreeParentOf(lNode);
            byte* lGrand = TreeParentOf(lParent);
            if (lParent == TreeLeftOf(lGrand))
            {
                byte* lUncle = TreeRightOf(lGrand);
                if (lUncle != lHead && TreeColor(lUncle, aColorOffset) == TreeRed)
                {
                    lParent[aColorOffset] = TreeBlack;
                    lUncle[aColorOffset] = TreeBlack;
                    lGrand[aColorOffset] = TreeRed;
                    lNode = lGrand;
                }
                else
                {
                    if (lNode == TreeRightOf(lParent))
                    {
                        lNode = lParent;
                        TreeRotateLeft(lHead, lNode);
                    }
                    TreeParentOf(lNode)[aColorOffset] = TreeBlack;
                    TreeParentOf(TreeParentOf(lNode))[aColorOffset] = TreeRed;
                    TreeRotateRight(lHead, TreeParentOf(TreeParentOf(lNode)));
                }
            }
            else
            {
                byte* lUncle = TreeLeftOf(lGrand);
                if (lUncle != lHead && TreeColor(lUncle, aColorOffset) == TreeRed)
                {
                    lParent[aColorOffset] = TreeBlack;
                    lUncle[aColorOffset] = TreeBlack;
                    lGrand[aColorOffset] = TreeRed;
                    lNode = lGrand;
                }
                else
                {
                    if (lNode == TreeLeftOf(lParent))
                    {
                        lNode = lParent;
                        TreeRotateRight(lHead, lNode);
                    }
                    TreeParentOf(lNode)[aColorOffset] = TreeBlack;
                    TreeParentOf(TreeParentOf(lNode))[aColorOffset] = TreeRed;
                    TreeRotateLeft(lHead, TreeParentOf(TreeParentOf(lNode)));
                }
            }
        }
        TreeParentOf(lHead)[aColorOffset] = TreeBlack;
        aInserted = true;
        return lNew;
    }

    /// <summary>
    /// lower_bound: the first node (value at +12) whose value is not ordered before aKey, or the
    /// head when there is none.
    /// </summary>
    internal static byte* TreeLowerBound(void* aTree, byte* aKey, TreeKeyLess aLess)
    {
        byte* lHead = TreeHead(aTree);
        byte* lNode = TreeParentOf(lHead);
        byte* lBound = lHead;
        while (lNode != lHead)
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
}
