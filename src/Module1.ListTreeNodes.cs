// Module1.ListTreeNodes.cs: the list tree, map tree and hash tree nodes, name vectors, owned pointers,
// message boxes, dropped files and GDI objects of Module1.ListTrees.cs.

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

unsafe internal partial class Module1
{
    // The map tree (MapTreeBase): values of an int and a wide string, 48-byte nodes, nil at +45.
    const int MapTreeNodeNil = 45;

    internal static sbyte* GetMapIsNilFlag(NativeStd.MapTreeBase._Node* aNode) => (sbyte*)((byte*)aNode + MapTreeNodeNil);

    internal static NativeStd.MapTreeBase._Node** GetMapLeftLink(NativeStd.MapTreeBase._Node* aNode) => (NativeStd.MapTreeBase._Node**)aNode;

    internal static NativeStd.MapTreeBase._Node** GetMapParentLink(NativeStd.MapTreeBase._Node* aNode) => (NativeStd.MapTreeBase._Node**)((byte*)aNode + 4);

    internal static NativeStd.MapTreeBase._Node** GetMapRightLink(NativeStd.MapTreeBase._Node* aNode) => (NativeStd.MapTreeBase._Node**)((byte*)aNode + 8);

    // The hash tree of track ids (HashTableTree): 76-byte nodes, id at +12, nil at +73.

    internal static sbyte* GetHashIsNilFlag(NativeStd.HashTableTree._Node* aNode) => (sbyte*)((byte*)aNode + OverlayIdNodeNil);

    internal static NativeStd.HashTableTree._Node** GetHashLeftLink(NativeStd.HashTableTree._Node* aNode) => (NativeStd.HashTableTree._Node**)aNode;

    internal static NativeStd.HashTableTree._Node** GetHashParentLink(NativeStd.HashTableTree._Node* aNode) => (NativeStd.HashTableTree._Node**)((byte*)aNode + 4);

    internal static NativeStd.HashTableTree._Node** GetHashRightLink(NativeStd.HashTableTree._Node* aNode) => (NativeStd.HashTableTree._Node**)((byte*)aNode + 8);

    internal static NativeStd.HashTableTree._Node* FindHashLeftmostNode(NativeStd.HashTableTree._Node* aNode) =>
        (NativeStd.HashTableTree._Node*)TreeMinimum((byte*)aNode, OverlayIdNodeNil);

    internal static gdb.TrackId_t* GetTrackIdAddress(NativeStd.HashTableTree._Node* aNode) => (gdb.TrackId_t*)((byte*)aNode + 12);

    /// <summary>
    /// The list tree's destructor: every node, then the head. An entry holds plain values.
    /// </summary>
    internal static void ClearListTree(NativeStd.ListTree* aTree)
    {
        TreeDestroy(aTree, null);
    }

    /// <summary>
    /// A list tree entry holds plain values (ids and counts), so destroying one releases nothing.
    /// </summary>
    internal static void DestroyListTreeEntry(NativeStd.ListTreeEntry* aEntry)
    {
    }

    /// <summary>
    /// Constructs an empty vector of names: no storage.
    /// </summary>
    internal static void InitEntryVector(NativeStd.EntryVector* aVector)
    {
        *(int*)aVector = 0;
        *(int*)((byte*)aVector + 12) = 0;
        *(int*)((byte*)aVector + 16) = 0;
        *(int*)((byte*)aVector + 20) = 0;
    }

    /// <summary>
    /// Dereferences a checked iterator into a vector of wide strings; the end position is
    /// reported.
    /// </summary>
    internal static NativeStd.NativeString* GetDateBaseText(NativeStd.DateBase* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        byte* lVector = (byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator);
        NativeStd.NativeString* lString = (NativeStd.NativeString*)*(uint*)((byte*)aIterator + 4);
        if ((uint)lString >= *(uint*)(lVector + 16))
        {
            _invalid_parameter_noinfo();
        }
        return lString;
    }

    /// <summary>
    /// auto_ptr's destructor: the object it owns is deleted.
    /// </summary>
    internal static void DestroyAutoPtrStorage(NativeStd.AutoPtrStorage* aPointer)
    {
        void* lObject = (void*)*(uint*)aPointer;
        if (lObject != null)
        {
            @delete(lObject);
        }
        *(uint*)aPointer = 0;
    }

    /// <summary>
    /// An import data record holds plain values and references to the database it reads into,
    /// which it does not own.
    /// </summary>
    internal static void DestroyImportData(bc.ImportData_t* aData)
    {
    }

    /// <summary>
    /// The message box interface owns nothing.
    /// </summary>
    internal static void CloseMessageBoxIntf(tui.MessageBoxIntf_t* aMessageBox)
    {
    }

    /// <summary>
    /// Shows a message box with the Win32 style bits (buttons in the low nibble, icon in the next)
    /// and returns the Win32 id of the button pressed (IDOK 1, IDCANCEL 2, ... IDNO 7).
    /// </summary>
    internal static int DisplayMessageText(NativeStd.NativeString* aText, uint aStyle)
    {
        MessageBoxButtons lButtons;
        switch (aStyle & 0xFu)
        {
            case 1u: lButtons = MessageBoxButtons.OKCancel; break;
            case 2u: lButtons = MessageBoxButtons.AbortRetryIgnore; break;
            case 3u: lButtons = MessageBoxButtons.YesNoCancel; break;
            case 4u: lButtons = MessageBoxButtons.YesNo; break;
            case 5u: lButtons = MessageBoxButtons.RetryCancel; break;
            default: lButtons = MessageBoxButtons.OK; break;
        }
        MessageBoxIcon lIcon;
        switch (aStyle & 0xF0u)
        {
            case 0x10u: lIcon = MessageBoxIcon.Error; break;
            case 0x20u: lIcon = MessageBoxIcon.Question; break;
            case 0x30u: lIcon = MessageBoxIcon.Warning; break;
            case 0x40u: lIcon = MessageBoxIcon.Information; break;
            default: lIcon = MessageBoxIcon.None; break;
        }
        DialogResult lResult = MessageBox.Show(NativeStringText(aText), Application.ProductName, lButtons, lIcon);
        switch (lResult)
        {
            case DialogResult.OK: return 1;
            case DialogResult.Cancel: return 2;
            case DialogResult.Abort: return 3;
            case DialogResult.Retry: return 4;
            case DialogResult.Ignore: return 5;
            case DialogResult.Yes: return 6;
            case DialogResult.No: return 7;
            default: return 0;
        }
    }

    /// <summary>
    /// The dropped paths that name files (folders and missing paths are left out).
    /// </summary>
    internal static string[] FilterDroppedFiles(string[] aFiles)
    {
        if (aFiles == null)
        {
            return new string[0];
        }
        return aFiles.Where(lPath => !string.IsNullOrEmpty(lPath) && File.Exists(lPath)).ToArray();
    }

    /// <summary>
    /// GetObject for a bitmap handle: fills a BITMAP (type, width, height, bytes per row, planes,
    /// bits per pixel, bits) and returns the bytes written; 0 for a handle that names no bitmap or
    /// a buffer too small.
    /// </summary>
    internal static int GetObjectW(void* aHandle, int aSize, void* aBuffer)
    {
        IDisposable lObject;
        lock (sNativeHandles)
        {
            sNativeHandles.TryGetValue((int)aHandle, out lObject);
        }
        System.Drawing.Bitmap lBitmap = lObject as System.Drawing.Bitmap;
        if (lBitmap == null || aSize < 24 || aBuffer == null)
        {
            return 0;
        }
        int lBitsPerPixel = System.Drawing.Image.GetPixelFormatSize(lBitmap.PixelFormat);
        int* lBits = (int*)aBuffer;
        lBits[0] = 0;
        lBits[1] = lBitmap.Width;
        lBits[2] = lBitmap.Height;
        lBits[3] = (lBitmap.Width * lBitsPerPixel + 15) / 16 * 2;
        *(ushort*)(lBits + 4) = 1;
        *((ushort*)(lBits + 4) + 1) = (ushort)lBitsPerPixel;
        lBits[5] = 0;
        return 24;
    }
}
