/*
 * Maintains a red-black tree container, a vector of uints and a vector of 40-byte track elements
 * through raw offsets, and adds icon, form-geometry and device helpers around them. The tree keeps
 * a pointer to its head node at +24 and its size at +28. Every node holds left, parent and right
 * links at 0, 4 and 8, a color byte at 80 and a nil byte at 81. The head is itself a nil node: its
 * parent link holds the root, and its left and right links hold the smallest and largest nodes.
 * The vectors keep first, last and end-of-storage pointers at +12, +16 and +20, with an allocator
 * slot at +8. Checked iterators keep their container proxy in the first word and their position at
 * +4; each step or comparison first checks that binding through the shared proxy helpers.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using adv;
using bc;
using gdb;
using gdx;
using Globals;
using mstorcm1;
using Native;
using NativeStd;
using xml;
using Device_t = bc.Device_t;

internal partial class Module1
{


    /// <summary>
    /// Copies p3 bytes from p2 to p0, with p1 as the destination's size. Buffer.MemoryCopy throws
    /// ArgumentOutOfRangeException when p3 exceeds p1, and it handles overlapping ranges, so the
    /// method can stand in for a memmove. Success returns 0 and failure throws, so no error code is
    /// ever returned.
    /// </summary>
    public static unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3)
    {
        System.Buffer.MemoryCopy(p2, p0, p1, p3);
        return 0;
    }

    /// <summary>
    /// The adventure pointer and the selection flag are ignored, so every adventure gets the same
    /// icon whether selected or not. IndexOfKey returns -1 when the image list has no image under
    /// that key.
    /// </summary>
    internal static unsafe int GetAdventureIconIndex(gdx.Adventure_t* aAdventure, ImageList aFolderImageList, [MarshalAs(UnmanagedType.U1)] bool aIsSelected)
    {
        int result = aFolderImageList.Images.IndexOfKey("Adventure.png");
        return result;
    }

    /// <summary>
    /// As with adventures, the group and the selection flag play no part; only the key is looked
    /// up.
    /// </summary>
    internal static int GetDisplayGroupIconIndex(DisplayGroup_t aDisplayGroup, ImageList aFolderImageList, [MarshalAs(UnmanagedType.U1)] bool aIsSelected)
    {
        int result = aFolderImageList.Images.IndexOfKey("GeocacheQuery.png");
        return result;
    }

    /// <summary>
    /// Returns the index of the info-tag key, or -1 when it is absent; the tag and the selection
    /// flag are not read.
    /// </summary>
    internal static int GetInfoTagIconIndex(InfoTag_t aInfoTag, ImageList aFolderImageList, [MarshalAs(UnmanagedType.U1)] bool aIsSelected)
    {
        int result = aFolderImageList.Images.IndexOfKey("WhatIsThis.png");
        return result;
    }

    /// <summary>
    /// Each step of this chain casts the same pointer to the next base type, down to
    /// ReleaseTreeCore. None of the levels in between releases anything of its own.
    /// </summary>
    internal static unsafe void ReleaseTreeRoot(TreeRootBase* a)
    {
        ReleaseTreeHead((TreeHeadBase*)a);
    }

    internal static unsafe void ReleaseTreeHead(TreeHeadBase* a)
    {
        ReleaseTreeNodeBase((TreeNodeBase*)a);
    }

    internal static unsafe void ReleaseTreeNodeBase(TreeNodeBase* a)
    {
        ReleaseTreeLink((TreeLinkBase*)a);
    }

    internal static unsafe void ReleaseTreeLink(TreeLinkBase* a)
    {
        ReleaseTreeCore((TreeCoreBase*)a);
    }

    /// <summary>
    /// Returns its argument unchanged, so the allocator base is the object itself.
    /// </summary>
    internal static unsafe NativeCppValue2* PassThroughAllocBase(NativeCppValue2* a)
    {
        return a;
    }

    /// <summary>
    /// The left link is the node's first word; the parent and right links follow at 4 and 8.
    /// </summary>
    internal static unsafe TreeNodeBase._Node** GetNodeLeftLink3(TreeNodeBase._Node* _Pnode)
    {
        return (TreeNodeBase._Node**)_Pnode;
    }

    internal static unsafe TreeNodeBase._Node** GetNodeParentLink(TreeNodeBase._Node* _Pnode)
    {
        return (TreeNodeBase._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe TreeNodeBase._Node** GetNodeRightLink3(TreeNodeBase._Node* _Pnode)
    {
        return (TreeNodeBase._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// The head's left link holds the smallest node, so this is begin. In an empty tree that link
    /// points back at the head, so begin equals end.
    /// </summary>
    internal static unsafe TreeContainer2.iterator* GetBeginIterator(TreeContainer2* a, TreeContainer2.iterator* b)
    {
        ConstructIterator(b, *GetHeadLeftSlot(a), a);
        return b;
    }

    /// <summary>
    /// End is the head node itself, read from +24.
    /// </summary>
    internal static unsafe TreeContainer2.iterator* GetEndIterator(TreeContainer2* a, TreeContainer2.iterator* b)
    {
        ConstructIterator(b, *(TreeNodeBase._Node**)((byte*)a + 24), a);
        return b;
    }

    /// <summary>
    /// Makes an empty tree. The new head is marked nil, and its root, left and right links all
    /// point at itself, which gives an empty tree begin == end. The size is zeroed. The head must
    /// exist before any begin, end or insertion reads +24.
    /// </summary>
    internal static unsafe void InitializeTreeHead(TreeContainer2* a)
    {
        *(TreeNodeBase._Node**)((byte*)a + 24) = AllocateTreeHeadNode(a);
        *GetNodeIsNilFlag2(*(TreeNodeBase._Node**)((byte*)a + 24)) = 1;
        *GetHeadRootSlot(a) = *(TreeNodeBase._Node**)((byte*)a + 24);
        *GetHeadLeftSlot(a) = *(TreeNodeBase._Node**)((byte*)a + 24);
        *GetHeadRightSlot(a) = *(TreeNodeBase._Node**)((byte*)a + 24);
        *(int*)((byte*)a + 28) = 0;
    }

    /// <summary>
    /// Picks the first allocator and ignores the second.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeCppValue2* SelectAllocBase(NativeCppValue2* a, NativeCppValue2* b)
    {
        return a;
    }

    /// <summary>
    /// The count is ignored; one node block is deleted. ReleaseTreeNode must already have destroyed
    /// the node's value.
    /// </summary>
    internal static unsafe void FreeTreeNode(TreeNodeAllocator2* _Al, TreeNodeBase._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Destroying a link slot does nothing, because ReleaseNodeSlot2 is empty: a slot holds only a
    /// pointer.
    /// </summary>
    internal static unsafe void ReleaseNodeLinkSlot(TreeValueAllocator* _Al, TreeNodeBase._Node** _Ptr)
    {
        ReleaseNodeSlot2(_Ptr);
    }

    /// <summary>
    /// A nonzero byte at 81 marks a nil node. The head is the nil node every walk stops at.
    /// </summary>
    internal static unsafe sbyte* GetNodeIsNilFlag2(TreeNodeBase._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 81);
    }

    /// <summary>
    /// Erases all nodes under the root, then relinks the head to itself and zeroes the size. The
    /// root must be read before the head's slots are reset, or the erase would start at the head
    /// and free nothing.
    /// </summary>
    internal static unsafe void ClearTree(TreeContainer2* a)
    {
        EraseSubtree(a, *GetHeadRootSlot(a));
        *GetHeadRootSlot(a) = *(TreeNodeBase._Node**)((byte*)a + 24);
        *(int*)((byte*)a + 28) = 0;
        *GetHeadLeftSlot(a) = *(TreeNodeBase._Node**)((byte*)a + 24);
        *GetHeadRightSlot(a) = *(TreeNodeBase._Node**)((byte*)a + 24);
    }

    /// <summary>
    /// In the head node, the left link is the leftmost node, the right link the rightmost node, and
    /// the parent link the root.
    /// </summary>
    internal static unsafe TreeNodeBase._Node** GetHeadLeftSlot(TreeContainer2* a)
    {
        return GetNodeLeftLink3(*(TreeNodeBase._Node**)((byte*)a + 24));
    }

    internal static unsafe TreeNodeBase._Node** GetHeadRightSlot(TreeContainer2* a)
    {
        return GetNodeRightLink3(*(TreeNodeBase._Node**)((byte*)a + 24));
    }

    internal static unsafe TreeNodeBase._Node** GetHeadRootSlot(TreeContainer2* a)
    {
        return GetNodeParentLink(*(TreeNodeBase._Node**)((byte*)a + 24));
    }

    /// <summary>
    /// A mutable iterator is built with the const iterator's code, since both share one layout.
    /// </summary>
    internal static unsafe TreeContainer2.iterator* ConstructIterator(TreeContainer2.iterator* a, TreeNodeBase._Node* _Pnode, TreeContainer2* _Plist)
    {
        InitConstIterator((TreeContainer2.const_iterator*)a, _Pnode, _Plist);
        return a;
    }

    /// <summary>
    /// Both iterators must be bound and must belong to the same container; otherwise
    /// _invalid_parameter_noinfo is called. After that, equality is the node pointer at +4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameConstIterator(TreeContainer2.const_iterator* a, TreeContainer2.const_iterator* _Right)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a) || !AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // Compares the node positions only; the container binding was checked above.
        return *(uint*)((byte*)a + 4) == *(uint*)((byte*)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentConstIterator2(TreeContainer2.const_iterator* a, TreeContainer2.const_iterator* _Right)
    {
        return !IsSameConstIterator(a, _Right);
    }

    /// <summary>
    /// The color byte sits at 80, just before the nil byte at 81.
    /// </summary>
    internal static unsafe sbyte* GetNodeColorFlag(TreeNodeBase._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 80);
    }

    /// <summary>
    /// Frees a whole subtree. The right subtree is handled by recursion, and the left spine by a
    /// loop, so recursion depth follows right links only. For a node N with children L and R: R's
    /// subtree is erased first, L is saved, N's value is destroyed and its memory deleted, then the
    /// loop continues at L. The walk ends at a nil node, so the head is never freed.
    /// </summary>
    internal static unsafe void EraseSubtree(TreeContainer2* a, TreeNodeBase._Node* _Rootnode)
    {
        TreeNodeBase._Node* ptr = _Rootnode;
        while (*GetNodeIsNilFlag2(ptr) == 0)
        {
            EraseSubtree(a, *GetNodeRightLink3(ptr));
            // The left child is read before the node is freed, because the link is gone
            // afterwards.
            ptr = *GetNodeLeftLink3(ptr);
            // The value is destroyed first (FreeNodeMemory with flag 0); FreeTreeNode then deletes
            // the memory.
            ReleaseTreeNode((TreeNodeAllocator2*)((byte*)a + 12), _Rootnode);
            FreeTreeNode((TreeNodeAllocator2*)((byte*)a + 12), _Rootnode, 1u);
            _Rootnode = ptr;
        }
    }

    /// <summary>
    /// Left rotation about _Wherenode. Its right child takes its place, _Wherenode becomes that
    /// child's left child, and the child's old left subtree becomes _Wherenode's right subtree. The
    /// in-order sequence stays the same.
    /// </summary>
    internal static unsafe void RotateTreeLeft(TreeContainer2* a, TreeNodeBase._Node* _Wherenode)
    {
        TreeNodeBase._Node* ptr = *GetNodeRightLink3(_Wherenode);
        *GetNodeRightLink3(_Wherenode) = *GetNodeLeftLink3(ptr);
        // A nil child's parent link is not written. The head is a nil node whose parent slot holds
        // the root, so writing it would move the root.
        if (*GetNodeIsNilFlag2(*GetNodeLeftLink3(ptr)) == 0)
        {
            *GetNodeParentLink(*GetNodeLeftLink3(ptr)) = _Wherenode;
        }
        *GetNodeParentLink(ptr) = *GetNodeParentLink(_Wherenode);
        // When the rotated node was the root, the head's root slot is redirected. Otherwise the
        // parent's left or right link that held it is redirected.
        if (_Wherenode == *GetHeadRootSlot(a))
        {
            *GetHeadRootSlot(a) = ptr;
        }
        else if (_Wherenode == *GetNodeLeftLink3(*GetNodeParentLink(_Wherenode)))
        {
            *GetNodeLeftLink3(*GetNodeParentLink(_Wherenode)) = ptr;
        }
        else
        {
            *GetNodeRightLink3(*GetNodeParentLink(_Wherenode)) = ptr;
        }
        *GetNodeLeftLink3(ptr) = _Wherenode;
        *GetNodeParentLink(_Wherenode) = ptr;
    }

    /// <summary>
    /// Follows right links, so this returns the largest node of the subtree.
    /// _Pnode must not be the nil sentinel.
    /// </summary>
    internal static unsafe TreeNodeBase._Node* FindRightmostNode3(TreeNodeBase._Node* _Pnode)
    {
        while (*GetNodeIsNilFlag2(*GetNodeRightLink3(_Pnode)) == 0)
        {
            _Pnode = *GetNodeRightLink3(_Pnode);
        }
        return _Pnode;
    }

    /// <summary>
    /// Follows left links, so this returns the smallest node of the subtree. The in-order
    /// successor step relies on this.
    /// </summary>
    internal static unsafe TreeNodeBase._Node* FindLeftmostNode3(TreeNodeBase._Node* _Pnode)
    {
        while (*GetNodeIsNilFlag2(*GetNodeLeftLink3(_Pnode)) == 0)
        {
            _Pnode = *GetNodeLeftLink3(_Pnode);
        }
        return _Pnode;
    }

    /// <summary>
    /// Right rotation, the mirror of RotateTreeLeft: the left child rises, and its right subtree
    /// moves under _Wherenode's left link.
    /// </summary>
    internal static unsafe void RotateTreeRight(TreeContainer2* a, TreeNodeBase._Node* _Wherenode)
    {
        TreeNodeBase._Node* ptr = *GetNodeLeftLink3(_Wherenode);
        *GetNodeLeftLink3(_Wherenode) = *GetNodeRightLink3(ptr);
        // Same rule as in the left rotation: a nil node's parent link, which in the head is the
        // root slot, is left alone.
        if (*GetNodeIsNilFlag2(*GetNodeRightLink3(ptr)) == 0)
        {
            *GetNodeParentLink(*GetNodeRightLink3(ptr)) = _Wherenode;
        }
        *GetNodeParentLink(ptr) = *GetNodeParentLink(_Wherenode);
        if (_Wherenode == *GetHeadRootSlot(a))
        {
            *GetHeadRootSlot(a) = ptr;
        }
        else if (_Wherenode == *GetNodeRightLink3(*GetNodeParentLink(_Wherenode)))
        {
            *GetNodeRightLink3(*GetNodeParentLink(_Wherenode)) = ptr;
        }
        else
        {
            *GetNodeLeftLink3(*GetNodeParentLink(_Wherenode)) = ptr;
        }
        *GetNodeRightLink3(ptr) = _Wherenode;
        *GetNodeParentLink(_Wherenode) = ptr;
    }

    internal static unsafe TreeNodeBase._Node* AllocateTreeNodes(TreeNodeAllocator2* a, uint _Count)
    {
        return AllocateArray(_Count, (TreeNodeBase._Node*)null);
    }

    /// <summary>
    /// Destroys the node's value without freeing its memory, because flag 0 reaches FreeNodeMemory.
    /// </summary>
    internal static unsafe void ReleaseTreeNode(TreeNodeAllocator2* a, TreeNodeBase._Node* _Ptr)
    {
        FreeTreeNodeStorage(_Ptr);
    }

    /// <summary>
    /// Copies a node pointer into the raw slot at _Ptr through placement allocation.
    /// </summary>
    internal static unsafe void ConstructNodeLinkSlot(TreeValueAllocator* _Al, TreeNodeBase._Node** _Ptr, TreeNodeBase._Node** _Val)
    {
        AllocateNodeValue2(_Ptr, _Val);
    }

    /// <summary>
    /// Resets the iterator base, stores the node at +4, then binds the container through
    /// AdoptContainer. A null container is reported through _invalid_parameter_noinfo. If that
    /// handler returns, AdoptContainer leaves the iterator unbound.
    /// </summary>
    internal static unsafe TreeContainer2.const_iterator* InitConstIterator(TreeContainer2.const_iterator* a, TreeNodeBase._Node* _Pnode, TreeContainer2* _Plist)
    {
        DestroyIteratorWrapper((TreeIteratorWrapper*)a);
        *(TreeNodeBase._Node**)((byte*)a + 4) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*)a, (_Container_base_aux*)_Plist);
        return a;
    }

    /// <summary>
    /// Prefix ++ of the tree iterator; StepIteratorForward does the work and the same iterator is
    /// returned.
    /// </summary>
    internal static unsafe TreeContainer2.const_iterator* AdvanceConstIterator5(TreeContainer2.const_iterator* a)
    {
        StepIteratorForward(a);
        return a;
    }

    /// <summary>
    /// Reads the node position at +4 without any checks.
    /// </summary>
    internal static unsafe TreeNodeBase._Node* GetIteratorNode4(TreeContainer2.const_iterator* a)
    {
        return *(TreeNodeBase._Node**)((byte*)a + 4);
    }

    /// <summary>
    /// Destroying the wrapper only resets the iterator base to unbound; no memory is freed.
    /// </summary>
    internal static unsafe TreeIteratorWrapper* DestroyIteratorWrapper(TreeIteratorWrapper* a)
    {
        DestroyIteratorBase((TreeIteratorBase2*)a);
        return a;
    }

    internal static unsafe TreeIteratorBase2* DestroyIteratorBase(TreeIteratorBase2* a)
    {
        InitIteratorBaseAux((_Iterator_base_aux*)a);
        return a;
    }

    /// <summary>
    /// Moves to the in-order successor. An unbound iterator, or one at end (a nil node), is
    /// reported through _invalid_parameter_noinfo, and the position is not moved when it is at end.
    /// </summary>
    internal static unsafe void StepIteratorForward(TreeContainer2.const_iterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        // Stepping past end is invalid, because the head has no successor.
        if (*GetNodeIsNilFlag2(*(TreeNodeBase._Node**)((byte*)a + 4)) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetNodeIsNilFlag2(*GetNodeRightLink3(*(TreeNodeBase._Node**)((byte*)a + 4))) == 0)
        {
            *(TreeNodeBase._Node**)((byte*)a + 4) = FindLeftmostNode3(*GetNodeRightLink3(*(TreeNodeBase._Node**)((byte*)a + 4)));
        }
        else
        {
            // With no right subtree, the walk climbs while the current node is its parent's right
            // child. It stops at the first parent reached from its left side, or at a nil node.
            // For keys 1, 2, 3 with 2 at the root: from 1 the first parent is 2, reached from the
            // left, so the result is 2. From 3 the walk climbs to 2, whose parent is nil, so the
            // result is the head, which is end.
            TreeNodeBase._Node* ptr;
            while (true)
            {
                ptr = *GetNodeParentLink(*(TreeNodeBase._Node**)((byte*)a + 4));
                if (*GetNodeIsNilFlag2(ptr) != 0 || *(TreeNodeBase._Node**)((byte*)a + 4) != *GetNodeRightLink3(ptr))
                {
                    break;
                }
                *(TreeNodeBase._Node**)((byte*)a + 4) = ptr;
            }
            *(TreeNodeBase._Node**)((byte*)a + 4) = ptr;
        }
    }

    /// <summary>
    /// Empty: a link slot owns nothing.
    /// </summary>
    internal static unsafe void ReleaseNodeSlot2(TreeNodeBase._Node** _Ptr)
    {
    }

    internal static unsafe TreeValueAllocator* SelectValueAllocator(TreeValueAllocator* a, NativeCppValue2* b)
    {
        return a;
    }

    internal static unsafe TreeNodeAllocator2* SelectNodeAllocator(TreeNodeAllocator2* a, NativeCppValue2* b)
    {
        return a;
    }

    /// <summary>
    /// Flag 0 destroys the value only; the caller deletes the memory separately.
    /// </summary>
    internal static unsafe void FreeTreeNodeStorage(TreeNodeBase._Node* _Ptr)
    {
        FreeNodeMemory(_Ptr, 0u);
    }

    /// <summary>
    /// Placement-constructs a node pointer at _Ptr. The copy is skipped only when PlacementAllocate
    /// returns null.
    /// </summary>
    internal static unsafe void AllocateNodeValue2(TreeNodeBase._Node** _Ptr, TreeNodeBase._Node** _Val)
    {
        void* ptr = (void*)_Ptr;
        TreeNodeBase._Node** ptr2 = (TreeNodeBase._Node**)PlacementAllocate(4u, ptr);
        if (ptr2 != null)
        {
            *ptr2 = *_Val;
        }
    }

    internal static unsafe AllocatorHolder* SelectHwAllocator(AllocatorHolder* a, NativeCppValue2* b)
    {
        return a;
    }

    /// <summary>
    /// Destroys the node's value, then deletes the node's memory too only when bit 0 of b is set.
    /// Every call shown passes 0, so memory is freed by FreeTreeNode instead. The address is
    /// returned either way.
    /// </summary>
    internal static unsafe void* FreeNodeMemory(TreeNodeBase._Node* a, uint b)
    {
        DestroyNodeHead(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void DestroyNodeHead(TreeNodeBase._Node* a)
    {
        // The node's 68-byte value (nil flag at 81) starts with an overlay id (key, two name
        // strings), as in the JNX overlay map of Module1.DeviceDownloads.cs; the rest owns no storage.
        DestroyKeyedIdValue((byte*)a + 12);
    }

    /// <summary>
    /// Stores CircleUnits divided by 2 × PiValue. For example, with CircleUnits of 360 and PiValue
    /// near 3.14159 the result is about 57.30. Callers that convert must call this after
    /// CircleUnits or PiValue change.
    /// </summary>
    internal static void UpdateRadiansPerUnit()
    {
        RadiansPerUnit = CircleUnits / (2.0 * PiValue);
    }

    /// <summary>
    /// With PiValue near 3.14159, 180 / PiValue is about 57.2958.
    /// </summary>
    internal static void UpdateDegreesPerUnit()
    {
        DegreesPerUnit = 180.0 / PiValue;
    }

    /// <summary>
    /// Interpolates size and center linearly: aFactor 1 gives the start, and 0 gives the finish.
    /// For example, start width 100, finish width 300 and factor 0.25 give 300 + (int)(-200 × 0.25)
    /// = 250. The casts truncate each step toward zero.
    /// </summary>
    internal static void AnimateFormTransition(Point aStartPoint, Size aStartSize, Point aFinishPoint, Size aFinishSize, double aFactor, Form aForm)
    {
        int num = aFinishSize.Width + (int)((aStartSize.Width - aFinishSize.Width) * aFactor);
        int num2 = aFinishSize.Height + (int)((aStartSize.Height - aFinishSize.Height) * aFactor);
        Point point = new Point(aFinishPoint.X + (int)((aStartPoint.X - aFinishPoint.X) * aFactor), aFinishPoint.Y + (int)((aStartPoint.Y - aFinishPoint.Y) * aFactor));
        aForm.Width = num;
        aForm.Height = num2;
        // The interpolated point is treated as the center, so half the new size is subtracted to
        // get the top-left location.
        Point location = new Point(point.X - num / 2, point.Y - num2 / 2);
        aForm.Location = location;
    }

    /// <summary>
    /// Returns the control's center in screen coordinates. A form's Bounds are used as they stand;
    /// any other control maps its client rectangle to the screen.
    /// </summary>
    internal static Point GetControlCenterPoint(Control aControl)
    {
        Rectangle bounds;
        if (aControl is Form)
        {
            bounds = aControl.Bounds;
        }
        else
        {
            Rectangle clientRectangle = aControl.ClientRectangle;
            bounds = aControl.RectangleToScreen(clientRectangle);
        }
        Rectangle rectangle = bounds;
        // The half sizes come from the control's full Width and Height, not the client rectangle.
        // For example, origin (100, 50) with size 80 by 40 gives (140, 70).
        return new Point(rectangle.X + aControl.Width / 2, rectangle.Y + aControl.Height / 2);
    }

    internal static double GetBoatDefaultFuelFlow()
    {
        double result = BoatTag_t.DefaultFuelFlow;
        return result;
    }

    internal static double GetBoatDefaultCruisingSpeed()
    {
        double result = BoatTag_t.DefaultCruisingSpeed;
        return result;
    }

    /// <summary>
    /// Like the degree factor, this is 180 divided by a base value. It must be rerun whenever
    /// AltitudeScaleBase changes.
    /// </summary>
    internal static void UpdateAltitudeDegreeScale()
    {
        AltitudeDegreeScale = 180.0 / AltitudeScaleBase;
    }

    /// <summary>
    /// Returns the shared device object from Singleton_t.
    /// </summary>
    internal static DorlerenDevice_t GetDorlerenDeviceInstance()
    {
        DorlerenDevice_t result = Singleton_t<DorlerenDevice_t>.Instance;
        return result;
    }

    /// <summary>
    /// A file type's destructor is just the destructor of its XML file type base.
    /// </summary>
    internal static unsafe void DisposeFileType(FileType_t* a)
    {
        DestroyXmlFileTypeBase((XmlFileTypeBase*)a);
    }

    /// <summary>
    /// The custom maps extension keeps three fields at 20, 24 and 28 and a block at 32.
    /// </summary>
    internal static unsafe XmlCustomMapsField* GetCustomMapsFirstBlock(CustomMapsExtension_t* a)
    {
        return (XmlCustomMapsField*)((byte*)a + 20);
    }

    internal static unsafe XmlCustomMapsField* GetCustomMapsSecondBlock(CustomMapsExtension_t* a)
    {
        return (XmlCustomMapsField*)((byte*)a + 24);
    }

    internal static unsafe XmlCustomMapsField* GetCustomMapsThirdBlock(CustomMapsExtension_t* a)
    {
        return (XmlCustomMapsField*)((byte*)a + 28);
    }

    internal static unsafe XmlCustomMapsBlock* GetCustomMapsFourthBlock(CustomMapsExtension_t* a)
    {
        return (XmlCustomMapsBlock*)((byte*)a + 32);
    }

    /// <summary>
    /// Several models share an icon. Chartplotter and GPSMAP models both get the chartplotter icon,
    /// and any model not listed falls to mass storage.
    /// </summary>
    internal static Device_t.IconType_t MapDeviceModelToIconType(DorlerenXmlDevice_t.DeviceModelType_t aDeviceType)
    {
        Device_t.IconType_t result;
        switch (aDeviceType)
        {
            case DorlerenXmlDevice_t.DeviceModelType_t.eColorado:
                result = Device_t.IconType_t.eColorado;
                break;
            case DorlerenXmlDevice_t.DeviceModelType_t.eChartplotter:
                result = Device_t.IconType_t.eChartplotter;
                break;
            case DorlerenXmlDevice_t.DeviceModelType_t.eNuvi:
                result = Device_t.IconType_t.CarDevice;
                break;
            case DorlerenXmlDevice_t.DeviceModelType_t.eOregon:
                result = Device_t.IconType_t.eOregon;
                break;
            case DorlerenXmlDevice_t.DeviceModelType_t.eZumo:
                result = Device_t.IconType_t.Motorbike;
                break;
            case DorlerenXmlDevice_t.DeviceModelType_t.eRecHandheld:
                result = Device_t.IconType_t.eRecHandheld;
                break;
            case DorlerenXmlDevice_t.DeviceModelType_t.eGpsMap:
                result = Device_t.IconType_t.eChartplotter;
                break;
            default:
                result = Device_t.IconType_t.eMassStorage;
                break;
        }
        return result;
    }

    /// <summary>
    /// File types are 32 bytes each, so the byte span from first (+12) to last (+16) is shifted
    /// right by 5. For example, a span of 96 bytes gives 3.
    /// </summary>
    internal static unsafe uint GetFileTypeCount(FileTypeList* a)
    {
        return (uint)(*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12) >> 5);
    }

    /// <summary>
    /// Positions at or past the count are reported through _invalid_parameter_noinfo. If that
    /// handler returns, the address is still computed as first + _Pos × 32.
    /// </summary>
    internal static unsafe FileType_t* GetFileTypeAt(FileTypeList* a, uint _Pos)
    {
        if (_Pos >= GetFileTypeCount(a))
        {
            _invalid_parameter_noinfo();
        }
        return (FileType_t*)(*(int*)((byte*)a + 12) + (int)(_Pos * 32));
    }

    internal static unsafe uint GetXmlBufferSize(XmlBuffer* a)
    {
        return (uint)(*(int*)((byte*)a + 4));
    }

    internal static unsafe void ClearGloValue(GloValueHolder* a)
    {
        ResetGloValueHolder(a);
    }

    /// <summary>
    /// A holder counts as set when its first word is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasGloValue(GloValueHolder* a)
    {
        return *(int*)a != 0;
    }

    /// <summary>
    /// The interface pointer is the slot's second word.
    /// </summary>
    internal static unsafe DorlerenDeviceFileIntf_t* GetDeviceFileInterface(GloDeviceFileSlot* a)
    {
        return *(DorlerenDeviceFileIntf_t**)((byte*)a + 4);
    }

    /// <summary>
    /// The vector's allocator slot at +8 is handed to the unchecked copy.
    /// </summary>
    internal static unsafe uint* CopyRangeToUintVector(UintVector* a, UintIterator _First, UintIterator _Last, uint* _Ptr)
    {
        return UncheckedCopyUintRange(_First, _Last, _Ptr, (NativeMoveAdapter*)((byte*)a + 8));
    }

    /// <summary>
    /// Returns the raw position at +4 of a checked iterator without checking its binding.
    /// </summary>
    internal static unsafe uint* UnwrapCheckedUintIterator(UintIterator* _It)
    {
        _Different_checked_iterator_base_type_tag tag = default(_Different_checked_iterator_base_type_tag);
        return UnwrapDifferentCheckedIterator(_It, tag);
    }

    internal static unsafe _Scalar_ptr_iterator_tag SelectScalarIteratorTag(UintIterator* a, uint** b)
    {
        _Scalar_ptr_iterator_tag _Scalar_ptr_iterator_tag = default(_Scalar_ptr_iterator_tag);
        return _Scalar_ptr_iterator_tag;
    }

    /// <summary>
    /// Copies the uints of [_First, _Last) to _Dest as a byte block and returns _Dest plus the
    /// count. For example, 3 elements copy 12 bytes and return _Dest + 3. An empty range copies
    /// nothing but still returns _Dest.
    /// </summary>
    internal static unsafe uint* MoveScalarRange(uint* _First, uint* _Last, uint* _Dest, NativeMoveAdapter* allocator, _Scalar_ptr_iterator_tag iteratorTag, _Range_checked_iterator_tag rangeTag)
    {
        uint num = (uint)(_Last - _First);
        uint* result = _Dest + num;
        if (num > 0u)
        {
            memmove_s(_Dest, num * 4u, _First, num * 4u);
        }
        return result;
    }

    internal static unsafe uint* UnwrapDifferentCheckedIterator(UintIterator* _It, _Different_checked_iterator_base_type_tag tag)
    {
        return GetRawIteratorPointer(_It);
    }

    internal static unsafe uint* GetRawIteratorPointer(UintIterator* a)
    {
        return *(uint**)((byte*)a + 4);
    }

    /// <summary>
    /// uints are 4 bytes, so the span from +12 to +16 is shifted right by 2.
    /// </summary>
    internal static unsafe uint GetUintVectorSize(UintVector* a)
    {
        return (uint)(*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12) >> 2);
    }

    /// <summary>
    /// Returns the allocator's maximum element count. ReserveUintVector compares requests against
    /// this value.
    /// </summary>
    internal static unsafe uint GetUintVectorCapacity(UintVector* a)
    {
        return GetUintAllocatorMaxSize((NativeMoveAdapter*)((byte*)a + 8));
    }

    internal static unsafe uint* AllocateUintBlock(NativeMoveAdapter* a, uint _Count)
    {
        return AllocateUintArray(_Count, 0);
    }

    /// <summary>
    /// All three pointers are zeroed first, so a zero request leaves the vector without storage.
    /// Only a zero request returns false. A request above the allocator's maximum goes to
    /// ThrowLengthError. Otherwise a block is allocated with last equal to first (no elements yet)
    /// and end at first + 4 × capacity; for example, a capacity of 5 puts end 20 bytes past first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveUintVector(UintVector* a, uint _Capacity)
    {
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (GetUintVectorCapacity(a) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                *(int*)((byte*)a + 12) = (int)AllocateUintBlock((NativeMoveAdapter*)((byte*)a + 8), _Capacity);
                *(int*)((byte*)a + 16) = *(int*)((byte*)a + 12);
                *(int*)((byte*)a + 20) = *(int*)((byte*)a + 12) + (int)_Capacity * 4;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// End is built from last at +16, and begin from first at +12, both bound to this vector.
    /// </summary>
    internal static unsafe UintVectorIterator* GetVectorEndIterator(UintVector* a, UintVectorIterator* b)
    {
        InitVectorIterator(b, *(uint**)((byte*)a + 16), (_Container_base_aux*)a);
        return b;
    }

    internal static unsafe UintVectorIterator* InitVectorIterator(UintVectorIterator* a, uint* _Ptr, _Container_base_aux* _Pvector)
    {
        InitUintIterator((UintIterator*)a, _Ptr, _Pvector);
        return a;
    }

    internal static unsafe UintVectorIterator* GetVectorBeginIterator(UintVector* a, UintVectorIterator* b)
    {
        InitVectorIterator(b, *(uint**)((byte*)a + 12), (_Container_base_aux*)a);
        return b;
    }

    internal static unsafe void DestroyUintVectorBase(UintVectorBase* a)
    {
        DestroyUintVectorStorage((UintVectorStorage*)a);
    }

    /// <summary>
    /// Empty, because uints need no destruction.
    /// </summary>
    internal static unsafe void ReleaseScalarRange(uint* _First, uint* _Last, NativeMoveAdapter* _Al, _Scalar_ptr_iterator_tag iteratorTag)
    {
    }

    internal static unsafe _Scalar_ptr_iterator_tag SelectScalarPtrTag(uint** a, uint** b)
    {
        _Scalar_ptr_iterator_tag _Scalar_ptr_iterator_tag = default(_Scalar_ptr_iterator_tag);
        return _Scalar_ptr_iterator_tag;
    }

    internal static unsafe void DestroyVectorRange(UintVector* a, uint* _First, uint* _Last)
    {
        ReleaseScalarRange(_First, _Last, (NativeMoveAdapter*)((byte*)a + 8), default(_Scalar_ptr_iterator_tag));
    }

    internal static unsafe void FreeUintBlock(NativeMoveAdapter* a, uint* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Frees the block, if any, then zeroes all three pointers. A second call finds no block and
    /// frees nothing. The element count passed to FreeUintBlock is the capacity, (end - first)
    /// &gt;&gt; 2, and FreeUintBlock ignores it.
    /// </summary>
    internal static unsafe void ClearUintVectorStorage(UintVector* a)
    {
        if (*(int*)((byte*)a + 12) != 0)
        {
            DestroyVectorRange(a, *(uint**)((byte*)a + 12), *(uint**)((byte*)a + 16));
            FreeUintBlock((NativeMoveAdapter*)((byte*)a + 8), *(uint**)((byte*)a + 12), (uint)(*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12) >> 2));
        }
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
    }

    /// <summary>
    /// The model type is the int at +8.
    /// </summary>
    internal static unsafe DorlerenXmlDevice_t.DeviceModelType_t GetDorlerenXmlModelType(DorlerenXmlDevice_t* a)
    {
        return (DorlerenXmlDevice_t.DeviceModelType_t)(*(int*)((byte*)a + 8));
    }

    /// <summary>
    /// Assigning the interface already held changes nothing. Otherwise the held interface, if any,
    /// goes to ReleaseReference, and the new pointer is stored. The new pointer then goes through
    /// ReleaseDeviceFileInterface, which passes it to ReleaseReference unless it is null.
    /// </summary>
    internal static unsafe void AssignDeviceFileInterface(GloDeviceFileSlot* a, DorlerenDeviceFileIntf_t* aPointee)
    {
        if (GetDeviceFileInterface(a) != aPointee)
        {
            if (GetDeviceFileInterface(a) != null)
            {
                ReleaseReference(GetDeviceFileInterface(a));
            }
            *(DorlerenDeviceFileIntf_t**)((byte*)a + 4) = aPointee;
            ReleaseDeviceFileInterface(a);
        }
    }

    internal static unsafe DorlerenDeviceFileIntf_t* GetBxlDeviceFileInterface(GloDeviceFileView* a)
    {
        return *(DorlerenDeviceFileIntf_t**)((byte*)a + 4);
    }

    /// <summary>
    /// A null interface is skipped, so the slot can be empty.
    /// </summary>
    internal static unsafe void ReleaseDeviceFileInterface(GloDeviceFileSlot* a)
    {
        if (GetDeviceFileInterface(a) == null)
        {
            return;
        }
        ReleaseReference(GetDeviceFileInterface(a));
    }

    internal static unsafe void SetAsyncDeviceXfer(GloAsyncXferSlot* a, AsyncDeviceXferIntf_t* aPtr)
    {
        InitAsyncXferRef((AsyncXferRef*)a, aPtr);
    }

    /// <summary>
    /// End of the track vector: its last pointer at +16, bound to the vector.
    /// </summary>
    internal static unsafe TrackIterator* GetTrackVectorEndIterator(NativeStd.NativeRecord* a, TrackIterator* b)
    {
        BindIteratorToVectorPtr(b, *(ElementNode**)((byte*)a + 16), (_Container_base_aux*)a);
        return b;
    }

    internal static unsafe ElementNode* GetTrackPointer(TrackIteratorBase* a)
    {
        return GetCheckedIteratorPointer(a);
    }

    /// <summary>
    /// The iterator must be bound and must lie before the container's last pointer at +16 (an
    /// unsigned compare). The step is 40 bytes, one track element.
    /// </summary>
    internal static unsafe TrackIteratorBase* IncrementTrackIterator(TrackIteratorBase* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(uint*)((byte*)a + 4) >= *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 40;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTrackIteratorDifferent(TrackIteratorBase* a, TrackIteratorBase* _Right)
    {
        return !AreTrackIteratorsEqual(a, _Right);
    }

    /// <summary>
    /// Dereferencing needs a bound iterator whose node differs from the container's word at +24.
    /// That word marks the position that cannot be dereferenced.
    /// </summary>
    internal static unsafe gdb.TrackId_t* GetTrackIdFromConstIterator(TrackIdList.const_iterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 24))
        {
            _invalid_parameter_noinfo();
        }
        return GetTrackIdPointer(*(void**)((byte*)a + 4));
    }

    /// <summary>
    /// Divides the span between +12 and +20 by 40. ReserveTrackVector sets these to the start and
    /// end of the reserved block, so reserving 3 gives 120 / 40 = 3. With no block the result is 0.
    /// </summary>
    internal static unsafe uint GetTrackVectorCount(NativeStd.NativeRecord* a)
    {
        int num;
        if (*(int*)((byte*)a + 12) == 0)
        {
            num = 0;
        }
        else
        {
            num = (*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) / 40;
        }
        return (uint)num;
    }

    /// <summary>
    /// Same pattern as ReserveUintVector with 40-byte elements: pointers are cleared first, zero
    /// returns false, a request above GetTrackMaxCount goes to ThrowLengthError, and otherwise last
    /// equals first and end is first + 40 × capacity.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveTrackVector(NativeStd.NativeRecord* a, uint _Capacity)
    {
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (GetTrackMaxCount(a) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                *(int*)((byte*)a + 12) = (int)AllocateTrackBlock((ElementSlot*)((byte*)a + 8), _Capacity);
                *(int*)((byte*)a + 16) = *(int*)((byte*)a + 12);
                *(int*)((byte*)a + 20) = *(int*)((byte*)a + 12) + (int)_Capacity * 40;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Constructs _Count copies of _Val in raw storage and returns the end. For example, 3 copies
    /// end 120 bytes past _Ptr.
    /// </summary>
    internal static unsafe ElementNode* UninitializedFillTrackRange(NativeStd.NativeRecord* a, ElementNode* _Ptr, uint _Count, ElementNode* _Val)
    {
        UncheckedFillTrackRange(_Ptr, _Count, _Val, (ElementSlot*)((byte*)a + 8));
        return (ElementNode*)((byte*)_Ptr + _Count * 40u);
    }

    internal static unsafe ElementSlot* SelectTrackAllocator(ElementSlot* a)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe ElementSlot* AssignTrackAllocator(ElementSlot* a, ElementSlot* _Al)
    {
        return a;
    }

    /// <summary>
    /// The reference is taken on the object whose address is at +4, offset by 8 bytes. An empty
    /// slot is skipped.
    /// </summary>
    internal static unsafe void ReleaseGloTrackBuffer(GloTrackBuffer* a)
    {
        if (*(int*)((byte*)a + 4) == 0)
        {
            return;
        }
        ReleaseReference(*(byte**)((byte*)a + 4) + 8);
    }

    /// <summary>
    /// Comparing iterators that are unbound, or bound to different containers, is reported through
    /// _invalid_parameter_noinfo; otherwise positions are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreTrackIteratorsEqual(TrackIteratorBase* a, TrackIteratorBase* _Right)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a) || !AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4);
    }

    internal static unsafe uint GetTrackMaxCount(NativeStd.NativeRecord* a)
    {
        return GetTrackMaxCountLimit((ElementSlot*)((byte*)a + 8));
    }

    internal static unsafe ElementNode* AllocateTrackBlock(ElementSlot* a, uint _Count)
    {
        return AllocateTrackArray(_Count, 0);
    }

    /// <summary>
    /// The byte distance is divided by the element size. For example, positions 200 bytes apart
    /// give 5, and the sign follows a minus _Right.
    /// </summary>
    internal static unsafe int GetTrackIteratorDistance(TrackIteratorBase* a, TrackIteratorBase* _Right)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a) || !AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)a + 4) - *(int*)((byte*)_Right + 4)) / 40;
    }

    /// <summary>
    /// The constant is positive, so this returns 107374182 and the 1u branch is never taken. The
    /// allocator argument is not read.
    /// </summary>
    internal static unsafe uint GetTrackMaxCountLimit(ElementSlot* a)
    {
        uint num = 107374182u;
        uint result;
        if (0u < num)
        {
            result = num;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    internal static unsafe TrackIterator* OffsetTrackIterator(TrackIterator* a, int _Off)
    {
        AdvanceTrackIteratorChecked((TrackIteratorBase*)a, _Off);
        return a;
    }

    /// <summary>
    /// The new position must stay within [first, last] of the container at +12 and +16, compared
    /// unsigned; landing exactly on last (end) is allowed. For example, _Off of -2 moves 80 bytes
    /// back.
    /// </summary>
    internal static unsafe TrackIteratorBase* AdvanceTrackIteratorChecked(TrackIteratorBase* a, int _Off)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((byte*)a + 4) + _Off * 40) > *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 16) || (uint)(*(int*)((byte*)a + 4) + _Off * 40) < *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + _Off * 40;
        return a;
    }

    internal static unsafe ElementNode* CopyTrackRange(NativeStd.NativeRecord* a, ElementNode* _First, ElementNode* _Last, ElementNode* _Ptr)
    {
        return UncheckedCopyTrackRange(_First, _Last, _Ptr, (ElementSlot*)((byte*)a + 8));
    }

    internal static unsafe AllocatorHolder* SelectHwFromTrackAllocator(AllocatorHolder* a, ElementSlot* b)
    {
        return a;
    }

    internal static unsafe ElementNode* UnwrapTrackIteratorPtr(ElementNode** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadIteratorBase(_It, tag);
    }

    internal static unsafe random_access_iterator_tag* SelectRandomAccessTag(random_access_iterator_tag* a, ElementNode** b, ElementNode** c)
    {
        return a;
    }

    /// <summary>
    /// Assigns _Val into each already-built 40-byte element of [_First, _Last).
    /// UninitializedFillTrackRange is the one that builds elements in raw storage.
    /// </summary>
    internal static unsafe void FillTrackRange(ElementNode* _First, ElementNode* _Last, ElementNode* _Val)
    {
        while (_First != _Last)
        {
            AssignElement(_First, _Val);
            _First = (ElementNode*)((byte*)_First + 40);
        }
    }

    internal static unsafe _Swap_move_tag SelectMoveSwapTag(ElementNode** a)
    {
        _Swap_move_tag result = default(_Swap_move_tag);
        return result;
    }
}
