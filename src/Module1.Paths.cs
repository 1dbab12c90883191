// Module1.Paths.cs: GDI+ memory, matrices and paths from libgdiplus, the graphics path
// vector, the cancel-request holder, and the word-valued trees of Module1.GraphicsPaths.cs.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    [DllImport("gdiplus", EntryPoint = "GdipAlloc")]
    static extern void* GdipAllocNative(UIntPtr size);

    internal static void* GdipAlloc(uint aSize) => GdipAllocNative(new UIntPtr(aSize));

    [DllImport("gdiplus")]
    internal static extern void GdipFree(void* ptr);

    [DllImport("gdiplus")]
    internal static extern Gdiplus.Status GdipDeleteMatrix(void* matrix);

    [DllImport("gdiplus")]
    internal static extern Gdiplus.Status GdipDeletePath(void* path);

    [DllImport("gdiplus")]
    internal static extern Gdiplus.Status GdipTransformPath(void* path, void* matrix);

    [DllImport("gdiplus")]
    internal static extern Gdiplus.Status GdipTranslateMatrix(void* matrix, float offsetX, float offsetY, Gdiplus.MatrixOrder order);

    // GDI+'s BitmapData with 64-bit pointers, as libgdiplus fills it.
    [StructLayout(LayoutKind.Sequential)]
    struct LockedBits
    {
        public int Width;
        public int Height;
        public int Stride;
        public int PixelFormat;
        public IntPtr Scan0;
        public IntPtr Reserved;
    }

    [DllImport("gdiplus", EntryPoint = "GdipBitmapLockBits")]
    static extern Gdiplus.Status GdipBitmapLockBitsNative(void* bitmap, Gdiplus.Rect* rect, uint flags, int format, LockedBits* lockedBitmapData);

    [DllImport("gdiplus", EntryPoint = "GdipBitmapUnlockBits")]
    static extern Gdiplus.Status GdipBitmapUnlockBitsNative(void* bitmap, LockedBits* lockedBitmapData);

    // The program reads BitmapData in its 32-bit layout (width, height, stride, format, then the
    // pixels' address in a 32-bit slot), so a lock hands it a copy of the pixels below 4 GiB and
    // the unlock copies them back for a writable lock.
    static readonly Dictionary<uint, LockedBits> sLockedBitmaps = new Dictionary<uint, LockedBits>();

    internal static Gdiplus.Status GdipBitmapLockBits(void* bitmap, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData)
    {
        LockedBits lBits;
        Gdiplus.Status lStatus = GdipBitmapLockBitsNative(bitmap, rect, flags, format, &lBits);
        if (lStatus != Gdiplus.Status.Ok)
        {
            return lStatus;
        }
        long lBytes = (long)Math.Abs(lBits.Stride) * lBits.Height;
        byte* lCopy = (byte*)@new((uint)lBytes);
        byte* lFirst = lBits.Stride < 0 ? (byte*)lBits.Scan0 + (long)lBits.Stride * (lBits.Height - 1) : (byte*)lBits.Scan0;
        Buffer.MemoryCopy(lFirst, lCopy, lBytes, lBytes);
        int* lData = (int*)lockedBitmapData;
        lData[0] = lBits.Width;
        lData[1] = lBits.Height;
        lData[2] = lBits.Stride;
        lData[3] = lBits.PixelFormat;
        lData[4] = (int)(lBits.Stride < 0 ? lCopy - (long)lBits.Stride * (lBits.Height - 1) : lCopy);
        lData[5] = (int)flags;
        lock (sLockedBitmaps)
        {
            sLockedBitmaps[(uint)lockedBitmapData] = lBits;
        }
        return lStatus;
    }

    internal static Gdiplus.Status GdipBitmapUnlockBits(void* bitmap, Gdiplus.BitmapData* lockedBitmapData)
    {
        LockedBits lBits;
        lock (sLockedBitmaps)
        {
            if (!sLockedBitmaps.TryGetValue((uint)lockedBitmapData, out lBits))
            {
                return Gdiplus.Status.InvalidParameter;
            }
            sLockedBitmaps.Remove((uint)lockedBitmapData);
        }
        int* lData = (int*)lockedBitmapData;
        long lBytes = (long)Math.Abs(lBits.Stride) * lBits.Height;
        byte* lCopy = lBits.Stride < 0 ? (byte*)(uint)lData[4] + (long)lBits.Stride * (lBits.Height - 1) : (byte*)(uint)lData[4];
        byte* lFirst = lBits.Stride < 0 ? (byte*)lBits.Scan0 + (long)lBits.Stride * (lBits.Height - 1) : (byte*)lBits.Scan0;
        // ImageLockModeWrite is 2.
        if ((lData[5] & 2) != 0)
        {
            Buffer.MemoryCopy(lCopy, lFirst, lBytes, lBytes);
        }
        @delete(lCopy);
        return GdipBitmapUnlockBitsNative(bitmap, &lBits);
    }

    // The graphics path vector holds plain pointers.

    /// <summary>
    /// Fills _Count raw slots at _Ptr with the pointer *_Val.
    /// </summary>
    internal static void UninitializedFillPathPointers(gdi.GraphicsPath_t** _Ptr, uint _Count, gdi.GraphicsPath_t** _Val, NativeStd.NativeBlock* _Al)
    {
        FillPathPointerSlots(_Ptr, _Count, _Val);
    }

    internal static void FillPathPointerSlots(gdi.GraphicsPath_t** _First, uint _Count, gdi.GraphicsPath_t** _Val)
    {
        uint lValue = *(uint*)_Val;
        for (uint i = 0; i < _Count; i++)
        {
            ((uint*)_First)[i] = lValue;
        }
    }

    static gdi.GraphicsPath_t** CopyPathPointers(gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Dest)
    {
        long lBytes = (byte*)_Last - (byte*)_First;
        if (lBytes > 0)
        {
            Buffer.MemoryCopy(_First, _Dest, lBytes, lBytes);
        }
        return (gdi.GraphicsPath_t**)((byte*)_Dest + lBytes);
    }

    internal static gdi.GraphicsPath_t** UninitializedMovePathPointers(gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Ptr, NativeStd.NativeBlock* _Al) =>
        CopyPathPointers(_First, _Last, _Ptr);

    internal static gdi.GraphicsPath_t** UninitializedCopyPathPointers(gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Dest, NativeStd.NativeBlock* _Al) =>
        CopyPathPointers(_First, _Last, _Dest);

    /// <summary>
    /// The cancel-request holder's destructor: the request it owns goes with it.
    /// </summary>
    internal static void DestroyCancelRequestHolder(NativeStd.CancelRequestAutoPtr* aHolder)
    {
        thr.CancelRequested_t* lRequest = (thr.CancelRequested_t*)*(uint*)aHolder;
        if (lRequest != null)
        {
            DisposeCancelRequested(lRequest);
            @delete(lRequest);
        }
        *(uint*)aHolder = 0;
    }

    /// <summary>
    /// The overlay pointer of a download status owns nothing: the overlay belongs to the map.
    /// </summary>
    internal static void ReleaseDownloadOverlayPointer(Globals.OverlayIntfRefPtr* aPointer)
    {
        *(uint*)aPointer = 0;
    }

    /// <summary>
    /// A JNX overlay id's destructor: the strings of its name (key at +0, name at +4).
    /// </summary>
    internal static void DestroyJnxOverlayDataId(gdb.JnxOverlayDataId_t* aId)
    {
        DestroyKeyedIdValue((byte*)aId);
    }

    // The trees of Module1.GraphicsPaths.cs whose values the sources never show (TreeMapNodesA to TreeMapNodesE), and the alert tree
    // UserAlertTree (whose UserAlert_t values Module1.Alerts.cs reads), are laid out for a one-word value: 20-byte nodes, value at
    // +12, colour at +16, nil flag at +17.
    const int WordNodeNil = 17;
    const uint WordNodeSize = 20;

    internal static sbyte* GetWordTreeNodeNilFlagA(NativeStd.TreeMapNodesA._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeMapNodesA._Node* FindWordTreeMinimumA(NativeStd.TreeMapNodesA._Node* aNode) => (NativeStd.TreeMapNodesA._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    /// <summary>
    /// Destroys a node's value: a one-word value owns nothing.
    /// </summary>
    internal static void DestroyWordTreeValueA(byte* aValue)
    {
    }

    internal static sbyte* GetWordTreeNodeNilFlagB(NativeStd.TreeMapNodesB._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeMapNodesB._Node* FindWordTreeMinimumB(NativeStd.TreeMapNodesB._Node* aNode) => (NativeStd.TreeMapNodesB._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    /// <summary>
    /// Destroys a node's value: a one-word value owns nothing.
    /// </summary>
    internal static void DestroyWordTreeValueB(byte* aValue)
    {
    }

    internal static sbyte* GetWordTreeNodeNilFlagC(NativeStd.TreeMapNodesC._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeMapNodesC._Node* FindWordTreeMinimumC(NativeStd.TreeMapNodesC._Node* aNode) => (NativeStd.TreeMapNodesC._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    /// <summary>
    /// Destroys a node's value: a one-word value owns nothing.
    /// </summary>
    internal static void DestroyWordTreeValueC(byte* aValue)
    {
    }

    internal static sbyte* GetWordTreeNodeNilFlagD(NativeStd.TreeMapNodesD._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeMapNodesD._Node* FindWordTreeMinimumD(NativeStd.TreeMapNodesD._Node* aNode) => (NativeStd.TreeMapNodesD._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    /// <summary>
    /// Destroys a node's value: a one-word value owns nothing.
    /// </summary>
    internal static void DestroyWordTreeValueD(byte* aValue)
    {
    }

    internal static sbyte* GetWordTreeNodeNilFlagE(NativeStd.TreeMapNodesE._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeMapNodesE._Node* FindWordTreeMinimumE(NativeStd.TreeMapNodesE._Node* aNode) => (NativeStd.TreeMapNodesE._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    /// <summary>
    /// Destroys a node's value: a one-word value owns nothing.
    /// </summary>
    internal static void DestroyWordTreeValueE(byte* aValue)
    {
    }

    // The same nodes as the five maps of Module1.WorkerThreads.cs name them.

    internal static sbyte* GetWordTreeNodeNilFlagA(NativeStd.TreeTraitsA._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeTraitsA._Node* FindWordTreeMinimumA(NativeStd.TreeTraitsA._Node* aNode) => (NativeStd.TreeTraitsA._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    internal static sbyte* GetWordTreeNodeNilFlagB(NativeStd.TreeTraitsB._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeTraitsB._Node* FindWordTreeMinimumB(NativeStd.TreeTraitsB._Node* aNode) => (NativeStd.TreeTraitsB._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    internal static sbyte* GetWordTreeNodeNilFlagC(NativeStd.TreeTraitsC._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeTraitsC._Node* FindWordTreeMinimumC(NativeStd.TreeTraitsC._Node* aNode) => (NativeStd.TreeTraitsC._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    internal static sbyte* GetWordTreeNodeNilFlagD(NativeStd.TreeTraitsD._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeTraitsD._Node* FindWordTreeMinimumD(NativeStd.TreeTraitsD._Node* aNode) => (NativeStd.TreeTraitsD._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    internal static sbyte* GetWordTreeNodeNilFlagE(NativeStd.TreeTraitsE._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.TreeTraitsE._Node* FindWordTreeMinimumE(NativeStd.TreeTraitsE._Node* aNode) => (NativeStd.TreeTraitsE._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    // The UserAlertTree tree.
    internal static sbyte* GetAlertTreeNodeNilFlag(NativeStd.UserAlertTree._Node* aNode) => (sbyte*)((byte*)aNode + WordNodeNil);

    internal static NativeStd.UserAlertTree._Node** GetAlertTreeRootLink(NativeStd.UserAlertTree* aTree) => (NativeStd.UserAlertTree._Node**)(TreeHead(aTree) + 4);

    internal static NativeStd.UserAlertTree._Node** GetAlertTreeLeftmostLink(NativeStd.UserAlertTree* aTree) => (NativeStd.UserAlertTree._Node**)TreeHead(aTree);

    internal static NativeStd.UserAlertTree._Node** GetAlertTreeRightmostLink(NativeStd.UserAlertTree* aTree) => (NativeStd.UserAlertTree._Node**)(TreeHead(aTree) + 8);

    internal static uint GetAlertTreeSize(NativeStd.UserAlertTree* aTree) => *(uint*)((byte*)aTree + 28);

    internal static NativeStd.UserAlertTree._Node* FindAlertTreeMinimum(NativeStd.UserAlertTree._Node* aNode) => (NativeStd.UserAlertTree._Node*)TreeMinimum((byte*)aNode, WordNodeNil);

    internal static NativeStd.UserAlertTree._Node* FindAlertTreeMaximum(NativeStd.UserAlertTree._Node* aNode) => (NativeStd.UserAlertTree._Node*)TreeMaximum((byte*)aNode, WordNodeNil);

    internal static NativeStd.UserAlertTree._Node* BuyAlertTreeHeadNode(NativeStd.UserAlertTree* aTree) => (NativeStd.UserAlertTree._Node*)BuyTreeHeadNode((int)WordNodeSize, WordNodeNil);

    internal static NativeStd.UserAlertTree._Node* CopyAlertSubtree(NativeStd.UserAlertTree* aTree, NativeStd.UserAlertTree._Node* aRoot, NativeStd.UserAlertTree._Node* aWhere) =>
        (NativeStd.UserAlertTree._Node*)CopyTreeSubtree(aTree, (byte*)aRoot, (byte*)aWhere, (int)WordNodeSize, WordNodeNil);

    /// <summary>
    /// The tree's destructor.
    /// </summary>
    internal static void DestroyAlertTree(NativeStd.UserAlertTree* aTree) => TreeDestroy(aTree, null);

    /// <summary>
    /// The tree's operator=.
    /// </summary>
    internal static void AssignAlertTree(NativeStd.UserAlertTree* aTree, NativeStd.UserAlertTree* aRight)
    {
        if (aTree != aRight)
        {
            TreeClear(aTree, null);
            CopyTreeFrom(aTree, aRight);
        }
    }
}
