// Module1.TreeErase.cs: erasing one element from the native red-black trees (std::set and
// std::map): the head node at offset 24 of the tree (its left, parent and right links hold the
// leftmost node, the root and the rightmost node), the count at 28; a node has its left, parent
// and right links at 0, 4 and 8, its value from 12, then a color byte (0 red, 1 black) and the
// nil byte that marks the head.

unsafe internal partial class Module1
{
    /// <summary>
    /// Every link is a 4-byte pointer at offset 0, 4 or 8, so these accessors match the node layout
    /// only where pointers are 4 bytes wide.
    /// </summary>
    static byte* EraseLeft(byte* aNode) => *(byte**)aNode;

    static byte* EraseParent(byte* aNode) => *(byte**)(aNode + 4);

    static byte* EraseRight(byte* aNode) => *(byte**)(aNode + 8);

    static void SetEraseLeft(byte* aNode, byte* aValue) => *(byte**)aNode = aValue;

    static void SetEraseParent(byte* aNode, byte* aValue) => *(byte**)(aNode + 4) = aValue;

    static void SetEraseRight(byte* aNode, byte* aValue) => *(byte**)(aNode + 8) = aValue;

    /// <summary>
    /// The matcher gets a pointer to a node's value, which begins 12 bytes into the node.
    /// </summary>
    internal delegate bool TreeValueMatch(byte* aValue);

    /// <summary>
    /// Erases the first element (in order) whose value aMatch accepts, if the tree holds one.
    /// </summary>
    internal static void TreeEraseKey(void* aTree, TreeValueMatch aMatch, int aNil)
    {
        byte* lHead = *(byte**)((byte*)aTree + 24);
        // A tree with no head node has never been set up and holds nothing to erase.
        if (lHead == null)
        {
            return;
        }
        // The walk starts at the head's left link, the leftmost node, and follows successors until
        // it reaches the nil-flagged head; on an empty tree the leftmost is the head, so the loop
        // body never runs.
        for (byte* lNode = EraseLeft(lHead); !IsTreeNil(lNode, aNil); lNode = TreeEraseSuccessor(lNode, aNil))
        {
            if (aMatch(lNode + 12))
            {
                TreeEraseNode(aTree, lNode, aNil);
                // The method returns right away because the erased node has been freed, and its
                // successor can no longer be computed from it.
                return;
            }
        }
    }

    static byte* TreeEraseSuccessor(byte* aNode, int aNil)
    {
        // With a right subtree, the successor is that subtree's minimum; for example, from a node
        // with key 5 and right child 8, whose left child is 6, the result is 6.
        if (!IsTreeNil(EraseRight(aNode), aNil))
        {
            aNode = EraseRight(aNode);
            while (!IsTreeNil(EraseLeft(aNode), aNil))
            {
                aNode = EraseLeft(aNode);
            }
            return aNode;
        }
        // Without a right subtree, the walk climbs while the node is a right child, and the first
        // ancestor reached from the left is the successor; past the rightmost node the climb ends
        // at the head.
        byte* lParent = EraseParent(aNode);
        while (!IsTreeNil(lParent, aNil) && aNode == EraseRight(lParent))
        {
            aNode = lParent;
            lParent = EraseParent(aNode);
        }
        return lParent;
    }

    /// <summary>
    /// This walk supplies the new leftmost node for the head's left link when the old leftmost is
    /// erased.
    /// </summary>
    static byte* TreeEraseMin(byte* aNode, int aNil)
    {
        while (!IsTreeNil(EraseLeft(aNode), aNil))
        {
            aNode = EraseLeft(aNode);
        }
        return aNode;
    }

    /// <summary>
    /// This walk supplies the new rightmost node for the head's right link when the old rightmost
    /// is erased.
    /// </summary>
    static byte* TreeEraseMax(byte* aNode, int aNil)
    {
        while (!IsTreeNil(EraseRight(aNode), aNil))
        {
            aNode = EraseRight(aNode);
        }
        return aNode;
    }

    static void TreeEraseRotateLeft(byte* aHead, byte* aWhere, int aNil)
    {
        byte* lNode = EraseRight(aWhere);
        SetEraseRight(aWhere, EraseLeft(lNode));
        // The parent link is set only on a real node, because writing through the head's parent
        // link would overwrite the tree's root.
        if (!IsTreeNil(EraseLeft(lNode), aNil))
        {
            SetEraseParent(EraseLeft(lNode), aWhere);
        }
        SetEraseParent(lNode, EraseParent(aWhere));
        // When the rotated node was the root, the head's parent link is updated so that the new
        // top of the subtree becomes the root.
        if (aWhere == EraseParent(aHead))
        {
            SetEraseParent(aHead, lNode);
        }
        else if (aWhere == EraseLeft(EraseParent(aWhere)))
        {
            SetEraseLeft(EraseParent(aWhere), lNode);
        }
        else
        {
            SetEraseRight(EraseParent(aWhere), lNode);
        }
        SetEraseLeft(lNode, aWhere);
        SetEraseParent(aWhere, lNode);
    }

    static void TreeEraseRotateRight(byte* aHead, byte* aWhere, int aNil)
    {
        byte* lNode = EraseLeft(aWhere);
        SetEraseLeft(aWhere, EraseRight(lNode));
        // As in the left rotation, the nil head's parent link holds the root and must not be
        // overwritten.
        if (!IsTreeNil(EraseRight(lNode), aNil))
        {
            SetEraseParent(EraseRight(lNode), aWhere);
        }
        SetEraseParent(lNode, EraseParent(aWhere));
        if (aWhere == EraseParent(aHead))
        {
            SetEraseParent(aHead, lNode);
        }
        else if (aWhere == EraseRight(EraseParent(aWhere)))
        {
            SetEraseRight(EraseParent(aWhere), lNode);
        }
        else
        {
            SetEraseLeft(EraseParent(aWhere), lNode);
        }
        SetEraseRight(lNode, aWhere);
        SetEraseParent(aWhere, lNode);
    }

    /// <summary>
    /// _Tree::erase(iterator): unlinks aErased, rebalances the tree, frees the node and lowers the
    /// count. The value's name strings (an id: strings at value offsets 4 and 32) are released with
    /// the node.
    /// </summary>
    static void TreeEraseNode(void* aTree, byte* aErased, int aNil)
    {
        const sbyte Red = 0, Black = 1;
        // The colour byte sits just before the nil byte; for example, with a 64-byte value the
        // value spans offsets 12 to 75, the colour is at 76 and aNil is 77.
        int lColor = aNil - 1;
        byte* lHead = *(byte**)((byte*)aTree + 24);
        byte* lNode = aErased;
        byte* lFix;
        // The fix-up parent is tracked separately because lFix may be the nil head, whose parent
        // link holds the root, not lFix's parent.
        byte* lFixParent;
        // A node with at most one child is spliced out itself, and lFix is its other child, which
        // may be nil.
        if (IsTreeNil(EraseLeft(lNode), aNil))
        {
            lFix = EraseRight(lNode);
        }
        else if (IsTreeNil(EraseRight(lNode), aNil))
        {
            lFix = EraseLeft(lNode);
        }
        else
        {
            // With two children, the successor is the minimum of the right subtree, so it has no
            // left child, and its right child becomes lFix.
            lNode = TreeEraseSuccessor(aErased, aNil);
            lFix = EraseRight(lNode);
        }

        if (lNode == aErased)
        {
            lFixParent = EraseParent(aErased);
            if (!IsTreeNil(lFix, aNil))
            {
                SetEraseParent(lFix, lFixParent);
            }
            // The spliced node's place is taken by lFix, whether that place is the root link in
            // the head or a child link in the parent.
            if (EraseParent(lHead) == aErased)
            {
                SetEraseParent(lHead, lFix);
            }
            else if (EraseLeft(lFixParent) == aErased)
            {
                SetEraseLeft(lFixParent, lFix);
            }
            else
            {
                SetEraseRight(lFixParent, lFix);
            }
            // An erased leftmost node has no left child, so the new leftmost is either its parent
            // or the minimum of its right child.
            if (EraseLeft(lHead) == aErased)
            {
                SetEraseLeft(lHead, IsTreeNil(lFix, aNil) ? lFixParent : TreeEraseMin(lFix, aNil));
            }
            if (EraseRight(lHead) == aErased)
            {
                SetEraseRight(lHead, IsTreeNil(lFix, aNil) ? lFixParent : TreeEraseMax(lFix, aNil));
            }
        }
        else
        {
            // In this branch the successor replaces aErased in the tree, and aErased's left
            // subtree moves under it.
            SetEraseParent(EraseLeft(aErased), lNode);
            SetEraseLeft(lNode, EraseLeft(aErased));
            // When the successor is aErased's own right child, lFix stays attached to it;
            // otherwise the successor leaves its parent, where lFix takes its left link, and it
            // adopts aErased's right subtree.
            if (lNode == EraseRight(aErased))
            {
                lFixParent = lNode;
            }
            else
            {
                lFixParent = EraseParent(lNode);
                if (!IsTreeNil(lFix, aNil))
                {
                    SetEraseParent(lFix, lFixParent);
                }
                SetEraseLeft(lFixParent, lFix);
                SetEraseRight(lNode, EraseRight(aErased));
                SetEraseParent(EraseRight(aErased), lNode);
            }
            // The leftmost and rightmost links need no update here, because a node with two
            // children can be neither.
            if (EraseParent(lHead) == aErased)
            {
                SetEraseParent(lHead, lNode);
            }
            else if (EraseLeft(EraseParent(aErased)) == aErased)
            {
                SetEraseLeft(EraseParent(aErased), lNode);
            }
            else
            {
                SetEraseRight(EraseParent(aErased), lNode);
            }
            SetEraseParent(lNode, EraseParent(aErased));
            // Swapping colours leaves in aErased the colour of the position that was actually
            // removed, which is the colour the next test checks.
            sbyte lSwap = *(sbyte*)(lNode + lColor);
            *(sbyte*)(lNode + lColor) = *(sbyte*)(aErased + lColor);
            *(sbyte*)(aErased + lColor) = lSwap;
        }

        // Removing a black position leaves one black too few on lFix's path; the loop moves that
        // shortfall upward until it reaches the root or a red node, which is then painted black.
        if (*(sbyte*)(aErased + lColor) == Black)
        {
            for (; lFix != EraseParent(lHead) && *(sbyte*)(lFix + lColor) == Black; lFix = lFixParent)
            {
                // lNode is lFix's sibling; this side handles lFix as a left child, and the else
                // branch mirrors it.
                if (lFix == EraseLeft(lFixParent))
                {
                    lNode = EraseRight(lFixParent);
                    // A red sibling is made black through a recolour and a rotation, so that the
                    // remaining cases see a black sibling.
                    if (*(sbyte*)(lNode + lColor) == Red)
                    {
                        *(sbyte*)(lNode + lColor) = Black;
                        *(sbyte*)(lFixParent + lColor) = Red;
                        TreeEraseRotateLeft(lHead, lFixParent, aNil);
                        lNode = EraseRight(lFixParent);
                    }
                    // A nil sibling can lend nothing, so the shortfall moves up to the parent.
                    if (IsTreeNil(lNode, aNil))
                    {
                        lFix = lFixParent;
                    }
                    else if (*(sbyte*)(EraseLeft(lNode) + lColor) == Black && *(sbyte*)(EraseRight(lNode) + lColor) == Black)
                    {
                        *(sbyte*)(lNode + lColor) = Red;
                        lFix = lFixParent;
                    }
                    else
                    {
                        // When the sibling's far child is black, a rotation at the sibling makes
                        // the far child red before the final rotation.
                        if (*(sbyte*)(EraseRight(lNode) + lColor) == Black)
                        {
                            *(sbyte*)(EraseLeft(lNode) + lColor) = Black;
                            *(sbyte*)(lNode + lColor) = Red;
                            TreeEraseRotateRight(lHead, lNode, aNil);
                            lNode = EraseRight(lFixParent);
                        }
                        *(sbyte*)(lNode + lColor) = *(sbyte*)(lFixParent + lColor);
                        *(sbyte*)(lFixParent + lColor) = Black;
                        *(sbyte*)(EraseRight(lNode) + lColor) = Black;
                        TreeEraseRotateLeft(lHead, lFixParent, aNil);
                        // After the final rotation the black heights balance again, so the loop
                        // ends.
                        break;
                    }
                }
                else
                {
                    lNode = EraseLeft(lFixParent);
                    if (*(sbyte*)(lNode + lColor) == Red)
                    {
                        *(sbyte*)(lNode + lColor) = Black;
                        *(sbyte*)(lFixParent + lColor) = Red;
                        TreeEraseRotateRight(lHead, lFixParent, aNil);
                        lNode = EraseLeft(lFixParent);
                    }
                    if (IsTreeNil(lNode, aNil))
                    {
                        lFix = lFixParent;
                    }
                    else if (*(sbyte*)(EraseRight(lNode) + lColor) == Black && *(sbyte*)(EraseLeft(lNode) + lColor) == Black)
                    {
                        *(sbyte*)(lNode + lColor) = Red;
                        lFix = lFixParent;
                    }
                    else
                    {
                        if (*(sbyte*)(EraseLeft(lNode) + lColor) == Black)
                        {
                            *(sbyte*)(EraseRight(lNode) + lColor) = Black;
                            *(sbyte*)(lNode + lColor) = Red;
                            TreeEraseRotateLeft(lHead, lNode, aNil);
                            lNode = EraseLeft(lFixParent);
                        }
                        *(sbyte*)(lNode + lColor) = *(sbyte*)(lFixParent + lColor);
                        *(sbyte*)(lFixParent + lColor) = Black;
                        *(sbyte*)(EraseLeft(lNode) + lColor) = Black;
                        TreeEraseRotateRight(lHead, lFixParent, aNil);
                        break;
                    }
                }
            }
            *(sbyte*)(lFix + lColor) = Black;
        }

        // The two strings live in the node's memory and are released before the node is freed.
        TidyNativeString((NativeStd.NativeString*)(aErased + 12 + 4));
        TidyNativeString((NativeStd.NativeString*)(aErased + 12 + 32));
        @delete(aErased);
        int* lCount = (int*)((byte*)aTree + 28);
        // The count is lowered only while it is positive, so it never goes below zero.
        if (*lCount > 0)
        {
            *lCount -= 1;
        }
    }
}
