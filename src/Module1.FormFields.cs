// Module1.FormFields.cs: the multipart form fields, the node list and compact key set, and the
// points of Module1.NodeLists.cs.

using System;
using System.Runtime.InteropServices;
using geo;
using gdi;
using net;
using Globals;
using NativeStd;

unsafe internal partial class Module1
{
    // A form field (100 bytes) is handled as a plain record: copied byte for byte, owning nothing
    // that its vector must release.
    const uint FormFieldSize = 100;

    /// <summary>
    /// Destroys a range of form fields: they own nothing.
    /// </summary>
    internal static void DestroyFields(MultipartFormPost_t.Field_t* _First, MultipartFormPost_t.Field_t* _Last, NativeCopyConstructor* _Al)
    {
    }

    /// <summary>
    /// The field vector's operator=: its storage is released, then _Right's fields are copied into
    /// new storage of the same size.
    /// </summary>
    internal static MultipartFormPostCore* AssignMultipartFormPostCore(MultipartFormPostCore* a, MultipartFormPostCore* _Right)
    {
        if (a == _Right)
        {
            return a;
        }
        TidyFields(a);
        uint lCount = GetFieldCount(_Right);
        if (BuyFields(a, lCount))
        {
            byte* lFirst = (byte*)*(uint*)((byte*)a + 12);
            long lBytes = (long)lCount * FormFieldSize;
            Buffer.MemoryCopy((void*)*(uint*)((byte*)_Right + 12), lFirst, lBytes, lBytes);
            *(uint*)((byte*)a + 16) = (uint)(lFirst + lBytes);
        }
        return a;
    }

    /// <summary>
    /// The node list's operator=: its nodes are freed, then _Right's are copied in.
    /// </summary>
    internal static void AssignNodeList(NodeList2* a, NodeList2* _Right)
    {
        if (a != _Right)
        {
            TreeClear(a, null);
            CopyNodeList(a, _Right);
        }
    }

    internal static NodeList2.const_iterator* InitNodeListConstIterator(NodeList2.const_iterator* aIterator, TreeNodes._Node* _Pnode, NodeList2* _Plist)
    {
        TreeIteratorAt(aIterator, _Pnode, _Plist);
        return aIterator;
    }

    /// <summary>
    /// Sets a point's x and y.
    /// </summary>
    internal static Point_t* SetPoint(Point_t* aPoint, float aX, float aY)
    {
        *(float*)aPoint = aX;
        *((float*)aPoint + 1) = aY;
        return aPoint;
    }

    // The compact set of 32-bit keys: 20-byte nodes, key at +12, nil flag at +17.

    internal static TreeContainerCompact._Node* BuyCompactHeadNode(TreeContainerCompact* aTree)
    {
        return (TreeContainerCompact._Node*)BuyTreeHeadNode(UintNodeSize, UintNodeNil);
    }

    internal static sbyte* GetCompactIsNilFlag(TreeContainerCompact._Node* aNode)
    {
        return (sbyte*)((byte*)aNode + UintNodeNil);
    }

    internal static TreeContainerCompact._Node** GetCompactLeftmostRef(TreeContainerCompact* aTree)
    {
        return (TreeContainerCompact._Node**)TreeHead(aTree);
    }

    internal static TreeContainerCompact._Node** GetCompactRootRef(TreeContainerCompact* aTree)
    {
        return (TreeContainerCompact._Node**)(TreeHead(aTree) + 4);
    }

    internal static TreeContainerCompact._Node** GetCompactRightmostRef(TreeContainerCompact* aTree)
    {
        return (TreeContainerCompact._Node**)(TreeHead(aTree) + 8);
    }

    internal static TreeContainerCompact._Node* FindCompactMinNode(TreeContainerCompact._Node* aNode)
    {
        return (TreeContainerCompact._Node*)TreeMinimum((byte*)aNode, UintNodeNil);
    }

    internal static TreeContainerCompact._Node* FindCompactMaxNode(TreeContainerCompact._Node* aNode)
    {
        return (TreeContainerCompact._Node*)TreeMaximum((byte*)aNode, UintNodeNil);
    }

    internal static TreeContainerCompact._Node* CopyCompactSubtree(TreeContainerCompact* aTree, TreeContainerCompact._Node* aRoot, TreeContainerCompact._Node* aWhere)
    {
        return (TreeContainerCompact._Node*)CopyTreeSubtree(aTree, (byte*)aRoot, (byte*)aWhere, UintNodeSize, UintNodeNil);
    }
}
