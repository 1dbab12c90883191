// Module1.TreeNavigation.cs: the walk, copy and teardown shared by the native ordered trees (maps and
// sets) that Module1's helpers work on.

using System;

unsafe internal partial class Module1
{
    // A tree node keeps its left, parent and right links at offsets 0, 4 and 8 and its value from
    // offset 12; the colour byte and the nil byte follow the value, at offsets that depend on the
    // value's size. A tree keeps its head node at offset 24 and its size at offset 28; the head's
    // left link is the leftmost node, its parent the root and its right the rightmost node.

    static byte* TreeMinimum(byte* aNode, int aNilOffset)
    {
        while (aNode[aNilOffset] == 0 && ((byte*)*(int*)aNode)[aNilOffset] == 0)
        {
            aNode = (byte*)*(int*)aNode;
        }
        return aNode;
    }

    static byte* TreeMaximum(byte* aNode, int aNilOffset)
    {
        while (((byte*)*(int*)(aNode + 8))[aNilOffset] == 0)
        {
            aNode = (byte*)*(int*)(aNode + 8);
        }
        return aNode;
    }

    /// <summary>
    /// The in-order successor of a node; past the rightmost node the head. Stepping from the head
    /// (the end position) is reported as an invalid parameter.
    /// </summary>
    static byte* TreeNext(byte* aNode, int aNilOffset)
    {
        if (aNode[aNilOffset] != 0)
        {
            _invalid_parameter_noinfo();
            return aNode;
        }
        byte* lRight = (byte*)*(int*)(aNode + 8);
        if (lRight[aNilOffset] == 0)
        {
            return TreeMinimum(lRight, aNilOffset);
        }
        byte* lParent;
        while ((lParent = (byte*)*(int*)(aNode + 4))[aNilOffset] == 0 && aNode == (byte*)*(int*)(lParent + 8))
        {
            aNode = lParent;
        }
        return lParent;
    }

    /// <summary>
    /// The in-order predecessor; from the head (the end position) the rightmost node.
    /// </summary>
    static byte* TreePrevious(byte* aNode, int aNilOffset)
    {
        if (aNode[aNilOffset] != 0)
        {
            return (byte*)*(int*)(aNode + 8);
        }
        byte* lLeft = (byte*)*(int*)aNode;
        if (lLeft[aNilOffset] == 0)
        {
            return TreeMaximum(lLeft, aNilOffset);
        }
        byte* lParent;
        while ((lParent = (byte*)*(int*)(aNode + 4))[aNilOffset] == 0 && aNode == (byte*)*(int*)lParent)
        {
            aNode = lParent;
        }
        if (aNode[aNilOffset] != 0)
        {
            _invalid_parameter_noinfo();
        }
        return lParent;
    }

    /// <summary>
    /// Moves a checked tree iterator (container proxy at 0, node at 4) to the next node.
    /// </summary>
    static void StepTreeIterator(void* aIterator, int aNilOffset)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        int* lSlot = (int*)((byte*)aIterator + 4);
        *lSlot = (int)TreeNext((byte*)*lSlot, aNilOffset);
    }

    /// <summary>
    /// A new head node for an empty tree: links null, coloured black and not yet flagged nil (the
    /// callers flag it and point its links at itself).
    /// </summary>
    static byte* NewTreeHead(uint aNodeSize, int aNilOffset)
    {
        byte* lHead = (byte*)AllocateElements(1u, aNodeSize);
        *(int*)lHead = 0;
        *(int*)(lHead + 4) = 0;
        *(int*)(lHead + 8) = 0;
        lHead[aNilOffset - 1] = 1;
        lHead[aNilOffset] = 0;
        return lHead;
    }

    /// <summary>
    /// Frees a subtree without rebalancing, after handing each value to aDestroyValue (may be
    /// null for values that own nothing).
    /// </summary>
    static void EraseTreeSubtree(byte* aNode, int aNilOffset, delegate*<byte*, void> aDestroyValue)
    {
        while (aNode[aNilOffset] == 0)
        {
            EraseTreeSubtree((byte*)*(int*)(aNode + 8), aNilOffset, aDestroyValue);
            byte* lLeft = (byte*)*(int*)aNode;
            if (aDestroyValue != null)
            {
                aDestroyValue(aNode + 12);
            }
            @delete(aNode);
            aNode = lLeft;
        }
    }

    /// <summary>
    /// Copies a subtree under aParent; the copies' empty links point at aHead. aCopyValue builds the
    /// copy of a value in raw storage (null: the value's bytes are copied).
    /// </summary>
    static byte* CopyTreeSubtree(byte* aRoot, byte* aParent, byte* aHead, uint aNodeSize, int aNilOffset, delegate*<byte*, byte*, void> aCopyValue)
    {
        byte* lNewRoot = aHead;
        if (aRoot[aNilOffset] == 0)
        {
            byte* lNode = (byte*)AllocateElements(1u, aNodeSize);
            *(int*)lNode = (int)aHead;
            *(int*)(lNode + 4) = (int)aParent;
            *(int*)(lNode + 8) = (int)aHead;
            if (aCopyValue != null)
            {
                aCopyValue(lNode + 12, aRoot + 12);
            }
            else
            {
                Buffer.MemoryCopy(aRoot + 12, lNode + 12, aNilOffset - 13, aNilOffset - 13);
            }
            lNode[aNilOffset - 1] = aRoot[aNilOffset - 1];
            lNode[aNilOffset] = 0;
            lNewRoot = lNode;
            *(int*)lNode = (int)CopyTreeSubtree((byte*)*(int*)aRoot, lNode, aHead, aNodeSize, aNilOffset, aCopyValue);
            *(int*)(lNode + 8) = (int)CopyTreeSubtree((byte*)*(int*)(aRoot + 8), lNode, aHead, aNodeSize, aNilOffset, aCopyValue);
        }
        return lNewRoot;
    }
}
