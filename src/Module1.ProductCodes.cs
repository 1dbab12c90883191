/*
 * Connects native map, path and product-code structures to managed code by reading and writing
 * fixed byte offsets, and starts an external installer process. Native observer callbacks reach
 * managed handler objects through GCHandle values stored as 32-bit integers. An Allocate call
 * keeps the handler alive and stores its handle, the Notify and Get calls look it up, and Free
 * releases it and zeroes the slot, so Free must come after every lookup. The byte-key map,
 * sub-region map and plain-code set are red-black trees walked with checked iterators: each
 * iterator keeps its node pointer at offset 4 and its container through AdoptContainer, and each
 * lookup searches from the head node stored at offset 24 of the container. Smaller helpers copy
 * pointer arrays, fill byte runs and size ListView columns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using gdi;
using bc;
using NativeStd;
using Gdiplus;
using unl;
using Globals;
using ac;

internal partial class Module1
{
  /// <summary>
  /// Copies the 4-byte pointers in [_First, _Last) to _Dest with memmove_s, so the source and
  /// destination ranges may overlap, and returns the end of the written range. For example, three
  /// pointers span 12 bytes: num1 is 12 &gt;&gt; 2 = 3, 12 bytes are copied, and the result is
  /// _Dest + 12. The three tag parameters only select this overload and are never read.
  /// </summary>
  internal static unsafe gdi.GraphicsPath_t** CopyPathPointersForward (gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Dest, NativeStd.random_access_iterator_tag _, NativeStd._Scalar_ptr_iterator_tag __2, NativeStd._Range_checked_iterator_tag __3)
  {
    int num1 = (int) ((long) _Last - (long) _First >> 2);
    gdi.GraphicsPath_t** _GraphicsPath_tPtr2;
    // The end pointer is computed before the copy, so an empty or reversed range (num1 <= 0)
    // copies nothing and still returns a pointer derived from _Dest.
    gdi.GraphicsPath_t** _GraphicsPath_tPtr1 = (gdi.GraphicsPath_t**) ((long) _Dest + (long) (num1 * 4));
    if (num1 > 0)
      Module1.memmove_s((void*) _Dest, (uint) (num1 * 4), (void*) _First, (uint) (num1 * 4));
    _GraphicsPath_tPtr2 = _GraphicsPath_tPtr1;
    return _GraphicsPath_tPtr2;
  }

  /// <summary>
  /// The first int of the managed GraphicsPath wrapper holds the native path handle passed to
  /// GdipGetPathPoints. RecordPathStatus receives the call's status together with the path, and its
  /// result is what the caller gets.
  /// </summary>
  internal static unsafe Gdiplus.Status GetPathPointsChecked (Gdiplus.GraphicsPath* a, Gdiplus.PointF* points, int count)
  {
    Gdiplus.Status status = Module1.RecordPathStatus(a, Module1.GdipGetPathPoints(*(int*) a, points, count));
    return status;
  }

  /// <summary>
  /// A null matrix reaches GdipFlattenPath as a null pointer. Otherwise the native matrix handle is
  /// read from the first int of the wrapper, as with the path.
  /// </summary>
  internal static unsafe Gdiplus.Status FlattenPathChecked (Gdiplus.GraphicsPath* a, Gdiplus.Matrix* matrix, float flatness)
  {
    Gdiplus.Matrix* matrixPtr = (Gdiplus.Matrix*) 0;
    if (matrix != null)
      matrixPtr = (Gdiplus.Matrix*) *(int*) matrix;
    Gdiplus.Status status = Module1.RecordPathStatus(a, Module1.GdipFlattenPath(*(int*) a, matrixPtr, flatness));
    return status;
  }

  /// <summary>
  /// Sets RadianScale to HalfCircleValue divided by 180, so multiplying a value by RadianScale
  /// rescales it so that 180 maps to HalfCircleValue.
  /// </summary>
  internal static void ComputeRadianScale ()
  {
    Module1.RadianScale = Module1.HalfCircleValue / 180.0;
  }

  /// <summary>
  /// The observer keeps its MapEventsHandle 8 bytes past the pointer it receives. The handle is
  /// resolved to the managed MapEvents_t, which then gets the scale notification.
  /// </summary>
  internal static unsafe void NotifyScaleUpdated (bc.MapEventsObserver_t* a)
  {
    Module1.GetMapEventsHandler((MapEventsHandle*) ((long) a + 8)).OnScaleUpdated();
  }

  internal static unsafe void NotifyScreenSizeChanged (bc.MapEventsObserver_t* a)
  {
    Module1.GetMapEventsHandler((MapEventsHandle*) ((long) a + 8)).OnScreenSizeChanged();
  }

  /// <summary>
  /// The offset expression a - 4 + 8 comes to a + 4, so this callback reads its handle 4 bytes past
  /// its pointer, while the other two Notify methods read 8 bytes past theirs.
  /// </summary>
  internal static unsafe void NotifyMapFinishedDrawing (bc.MapEventsObserver_t* a)
  {
    Module1.GetMapEventsHandler((MapEventsHandle*) ((long) a - 4L + 8L)).OnMapFinishedDrawing();
  }

  /// <summary>
  /// GCHandle.Alloc keeps the handler reachable until FreeMapEventsHandle runs. The handle is
  /// stored as a 32-bit int in the native slot, and a is returned so the call can be used as an
  /// initializer.
  /// </summary>
  internal static unsafe MapEventsHandle* AllocateMapEventsHandle (MapEventsHandle* a, bc.MapEvents_t t)
  {
    IntPtr num = (IntPtr) System.Runtime.InteropServices.GCHandle.Alloc((object) t);
    *(int*) a = num.ToInt32();
    return a;
  }

  /// <summary>
  /// Releases the handle and writes zero to the slot. A later GetMapEventsHandler on the same slot
  /// would convert a zero IntPtr to a GCHandle, and that conversion throws.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void FreeMapEventsHandle (MapEventsHandle* a)
  {
    IntPtr num = new IntPtr(*(int*) a);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) num;
    gcHandle.Free();
    *(int*) a = 0;
  }

  /// <summary>
  /// Rebuilds the GCHandle from the int in the slot and casts its Target. The cast throws
  /// InvalidCastException if the handle refers to an object that is not a MapEvents_t.
  /// </summary>
  internal static unsafe bc.MapEvents_t GetMapEventsHandler (MapEventsHandle* a)
  {
    bc.MapEvents_t mapEvents_t;
    IntPtr num = new IntPtr(*(int*) a);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) num;
    mapEvents_t = (bc.MapEvents_t) gcHandle.Target;
    return mapEvents_t;
  }

  /// <summary>
  /// Starts the installer with no device and no database path, so only the analytics and product
  /// arguments are sent.
  /// </summary>
  internal static void LaunchInstaller ()
  {
    Module1.LaunchInstaller((bc.Device_t) null, string.Empty);
  }

  internal static void LaunchInstaller (bc.Device_t aDevice)
  {
    Module1.LaunchInstaller(aDevice, string.Empty);
  }

  /// <summary>
  /// Builds the installer command line and starts it. The order is an analytics flag, then the
  /// current product id, then either a unit id or a drive prefix followed by the quoted database
  /// path. For example, with analytics on, product field 42, unit id 7 and path C:\db, Arguments
  /// becomes /Analytics 1 /ProductId 42 /UsbUnitId 7 "C:\db". With an empty path each part still
  /// ends in a space, because QuoteArgument returns the empty string unchanged.
  /// </summary>
  internal static unsafe void LaunchInstaller (bc.Device_t aDevice, string aDatabaseFilePath)
  {
    Process process = (Process) null;
    bc.RemovableMedia_t removableMediaT1 = (bc.RemovableMedia_t) null;
    // The error dialog appears when IsInstallerMissing returns false, which only happens when
    // GetInstallerPath is blank. In that case no process is created.
    if (!Module1.IsInstallerMissing())
      System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Control.FromHandle(Module1.GetApplication().MainWindowHandle.Handle), string.Format(Module1.GetResManager2().GetString("Error launching {0}.").Replace("\\n", "\n"), (object) "MapInstall"), Module1.GetResManager2().GetString("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
    else {
      try {
        process = new Process();
        // GetStringChars yields the installer path as characters, and a managed string is built
        // from them to serve as FileName.
        string string1 = new string(Module1.GetStringChars(Module1.GetInstallerPath()));
        process.StartInfo.FileName = string1;
        if (Module1.IsOptionEnabled(Module1.GetAnalyticsOption()))
          process.StartInfo.Arguments += "/Analytics 1 ";
        else
          process.StartInfo.Arguments += "/Analytics 0 ";
        System.Diagnostics.ProcessStartInfo startInfo1 = process.StartInfo;
        // The product id comes from GetProductField156 applied to the display collection's current
        // product. Like every other part of the command line, it is followed by a space.
        startInfo1.Arguments += "/ProductId " + Module1.GetProductField156(Module1.GetMapDisplayCollection().CurrentProduct()) + " ";
        if (aDevice != null) {
          // A device that has a unit id takes the /UsbUnitId branch even if it is also a
          // RemovableMedia_t. Only devices without a unit id are tested for the drive-prefix form.
          if (aDevice.HasUnitId) {
            System.Diagnostics.ProcessStartInfo startInfo2 = process.StartInfo;
            startInfo2.Arguments = startInfo2.Arguments + "/UsbUnitId " + (object) aDevice.UnitId() + " " + Module1.QuoteArgument(aDatabaseFilePath);
          }
          else {
            removableMediaT1 = aDevice as bc.RemovableMedia_t;
            // A device that has no unit id and is not a RemovableMedia_t adds no device arguments
            // at all. The database path is then left out as well.
            if (removableMediaT1 != null) {
              System.Diagnostics.ProcessStartInfo startInfo2 = process.StartInfo;
              startInfo2.Arguments = startInfo2.Arguments + "/DriveLetter " + removableMediaT1.VolumePrefix + " " + Module1.QuoteArgument(aDatabaseFilePath);
            }
          }
        }
        // Process.Start raises Win32Exception when the executable cannot be launched, for example
        // when the file is missing. The catch below turns that case into the same error dialog as
        // a blank path. Any other exception propagates to the caller.
        process.Start();
      }
      catch (Win32Exception) {
        // The resource text stores line breaks as a literal backslash followed by n. Replace turns
        // them into real newlines before {0} is filled in.
        System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Control.FromHandle(Module1.GetApplication().MainWindowHandle.Handle), string.Format(Module1.GetResManager2().GetString("Error launching {0}.").Replace("\\n", "\n"), (object) "MapInstall"), Module1.GetResManager2().GetString("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
      }
    }
  }

  /// <summary>
  /// Wraps a non-empty value in double quotes so a path containing spaces stays a single argument.
  /// Null and empty values are returned unchanged, so nothing extra is added to the command line.
  /// </summary>
  private static string QuoteArgument (string aValue)
  {
    if (string.IsNullOrEmpty(aValue))
      return aValue;
    return "\"" + aValue + "\"";
  }

  /// <summary>
  /// Returns true when GetInstallerPath is not blank and false when it is. LaunchInstaller depends
  /// on this polarity to decide whether to start the process.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsInstallerMissing ()
  {
    int num1;
    if (!Module1.IsPathBlank(Module1.GetInstallerPath()))
      num1 = 1;
    else
      num1 = 0;
    bool flag1 = num1 != 0;
    return flag1;
  }

  /// <summary>
  /// Resets the iterator base first and then zeroes the int at offset 4, leaving the iterator bound
  /// to no node. The same pointer is returned.
  /// </summary>
  internal static unsafe NativeStd.GenericList.const_iterator* ResetIterator (NativeStd.GenericList.const_iterator* a)
  {
    Module1.ResetIteratorBase((NativeStd.TreeIteratorBase*)((NativeStd.GenericListIteratorBase*) a));
    *(int*) ((long) a + 4L) = 0;
    return a;
  }

  /// <summary>
  /// Same handle lookup as the map-event callbacks: the MapProductComboHandle sits 8 bytes past the
  /// observer pointer, and the combo refreshes its selected product.
  /// </summary>
  internal static unsafe void NotifyMapProductChanged (bc.MapProductObserverNative* a)
  {
    Module1.GetProductCombo((MapProductComboHandle*) ((long) a + 8)).MapProductChanged();
  }

  internal static unsafe void NotifyProductListingUpdated (bc.DirectoryObserverNative* a)
  {
    Module1.GetProductCombo((MapProductComboHandle*) ((long) a + 8)).UpdateProductListing();
  }

  /// <summary>
  /// Receives this event and does nothing, so the combo ignores this notification from the
  /// directory observer.
  /// </summary>
  internal static unsafe void HandleProductEventNoOp (bc.DirectoryObserverNative* a, uint* b)
  {
  }

  /// <summary>
  /// Keeps the combo object alive through a GCHandle whose value is stored as a 32-bit int in the
  /// slot. FreeProductComboHandle must be called to release it.
  /// </summary>
  internal static unsafe MapProductComboHandle* AllocateProductComboHandle (MapProductComboHandle* a, bc.MapProductCombo_t t)
  {
    IntPtr num = (IntPtr) System.Runtime.InteropServices.GCHandle.Alloc((object) t);
    *(int*) a = num.ToInt32();
    return a;
  }

  /// <summary>
  /// Frees the handle and zeroes the slot. Any later GetProductCombo on this slot would convert a
  /// zero IntPtr, and that conversion throws.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void FreeProductComboHandle (MapProductComboHandle* a)
  {
    IntPtr num = new IntPtr(*(int*) a);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) num;
    gcHandle.Free();
    *(int*) a = 0;
  }

  internal static unsafe bc.MapProductCombo_t GetProductCombo (MapProductComboHandle* a)
  {
    bc.MapProductCombo_t mapProductComboT;
    IntPtr num = new IntPtr(*(int*) a);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) num;
    mapProductComboT = (bc.MapProductCombo_t) gcHandle.Target;
    return mapProductComboT;
  }

  /// <summary>
  /// Menu counterpart of the combo callbacks: the MapProductMenuHandle is read 8 bytes past the
  /// observer pointer, and the menu item is told that the product changed.
  /// </summary>
  internal static unsafe void NotifyMenuProductChanged (bc.MapProductMenuObserverNative* a)
  {
    Module1.GetProductMenuItem((MapProductMenuHandle*) ((long) a + 8)).MapProductChanged();
  }

  internal static unsafe void NotifyMenuListingUpdated (bc.MapProductMenuListingNative* a)
  {
    Module1.GetProductMenuItem((MapProductMenuHandle*) ((long) a + 8)).UpdateProductListing();
  }

  /// <summary>
  /// Receives this menu-listing event and does nothing.
  /// </summary>
  internal static unsafe void HandleMenuEventNoOp (bc.MapProductMenuListingNative* a, uint* b)
  {
  }

  /// <summary>
  /// Keeps the menu item reachable through a GCHandle stored as a 32-bit int. FreeProductMenuHandle
  /// must later release it.
  /// </summary>
  internal static unsafe MapProductMenuHandle* AllocateProductMenuHandle (MapProductMenuHandle* a, bc.MapProductMenuItem_t t)
  {
    IntPtr num = (IntPtr) System.Runtime.InteropServices.GCHandle.Alloc((object) t);
    *(int*) a = num.ToInt32();
    return a;
  }

  /// <summary>
  /// Frees the handle and clears the slot to zero, so a later lookup through this slot throws
  /// instead of reaching a freed handle.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void FreeProductMenuHandle (MapProductMenuHandle* a)
  {
    IntPtr num = new IntPtr(*(int*) a);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) num;
    gcHandle.Free();
    *(int*) a = 0;
  }

  internal static unsafe bc.MapProductMenuItem_t GetProductMenuItem (MapProductMenuHandle* a)
  {
    bc.MapProductMenuItem_t mapProductMenuItemT;
    IntPtr num = new IntPtr(*(int*) a);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) num;
    mapProductMenuItemT = (bc.MapProductMenuItem_t) gcHandle.Target;
    return mapProductMenuItemT;
  }

  /// <summary>
  /// ScaleFactor becomes ScaleBase divided by twice HalfCircleAngle. For example, a ScaleBase of
  /// 720 with a HalfCircleAngle of 180 gives 720 / 360 = 2.
  /// </summary>
  internal static void ComputeScaleFactor ()
  {
    Module1.ScaleFactor = Module1.ScaleBase / (2.0 * Module1.HalfCircleAngle);
  }

  /// <summary>
  /// InverseAngleScale is 180 divided by HalfCircleAngle, so it equals 1 exactly when
  /// HalfCircleAngle is 180.
  /// </summary>
  internal static void ComputeInverseAngleScale ()
  {
    Module1.InverseAngleScale = 180.0 / Module1.HalfCircleAngle;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsFlagSet (tdb.Strings_t* a)
  {
    bool flag1 = *(sbyte*) a != (sbyte) 0;
    return flag1;
  }

  /// <summary>
  /// Stores the four identifiers through SetItemFields and returns a, so the call can be used as an
  /// initializer.
  /// </summary>
  internal static unsafe Item_t* InitializeItem (Item_t* a, uint* aFamily, uint* aProduct, uint* aRegion, uint* aSubregion)
  {
    Module1.SetItemFields(a, aFamily, aProduct, aRegion, aSubregion);
    return a;
  }

  /// <summary>
  /// Returns the first 32-bit field of the item, reinterpreted as unsigned.
  /// </summary>
  internal static unsafe uint GetItemValue (Item_t* a)
  {
    uint num1 = (uint) *(int*) a;
    return num1;
  }

  /// <summary>
  /// Reinterprets the expire record's memory as a Vector2 without copying, so writes through the
  /// result change the record itself.
  /// </summary>
  internal static unsafe Globals.Vector2* AsExpireRecord (Expire_t* a)
  {
    Globals.Vector2* vectorPtr1 = (Globals.Vector2*) a;
    return vectorPtr1;
  }

  /// <summary>
  /// Reinterprets the decryptor's memory as an UnlockStruct_t without copying.
  /// </summary>
  internal static unsafe UnlockStruct_t* AsUnlockStruct (Decryptor_t* a)
  {
    UnlockStruct_t* unlockStructTPtr1 = (UnlockStruct_t*) a;
    return unlockStructTPtr1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool AreCodesEqual (PlainCode_t* a, PlainCode_t* rhs)
  {
    bool flag1 = Module1.IsFqLess((NativeStd.NativeString*) ((long) a + 56L), (NativeStd.NativeString*) ((long) rhs + 56L));
    return flag1;
  }

  /// <summary>
  /// The string at offset 56 is the same field that AreCodesEqual orders by, so it also acts as the
  /// set's key.
  /// </summary>
  internal static unsafe NativeStd.NativeString* GetCodeBuffer (PlainCode_t* a)
  {
    NativeStd.NativeString* num = (NativeStd.NativeString*) ((long) a + 56L);
    return num;
  }

  /// <summary>
  /// The expire part starts at byte 84 of a PlainCode_t and the item part at byte 92, so these
  /// fields overlap the code record rather than being copies.
  /// </summary>
  internal static unsafe Expire_t* GetExpirePart (PlainCode_t* a)
  {
    Expire_t* expireTPtr1 = (Expire_t*) ((long) a + 84L);
    return expireTPtr1;
  }

  internal static unsafe Item_t* GetItemPart (PlainCode_t* a)
  {
    Item_t* itemTPtr1 = (Item_t*) ((long) a + 92L);
    return itemTPtr1;
  }

  /// <summary>
  /// The first cipher buffer starts at offset 4 and the second at offset 36 of the unlocker. Bytes
  /// 0 and 1 are read by IsUnlockerActive.
  /// </summary>
  internal static unsafe NativeStd.CipherBuffer* GetUnlockerCipher (Unlocker_t* a)
  {
    NativeStd.CipherBuffer* bufferPtr2 = (NativeStd.CipherBuffer*) ((long) a + 4L);
    return bufferPtr2;
  }

  internal static unsafe NativeStd.CipherBuffer* GetUnlockerSecondPart (Unlocker_t* a)
  {
    NativeStd.CipherBuffer* bufferPtr2 = (NativeStd.CipherBuffer*) ((long) a + 36L);
    return bufferPtr2;
  }

  /// <summary>
  /// Returns true only when byte 1 and byte 0 of the unlocker are both nonzero. If byte 1 is zero,
  /// byte 0 is never read.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsUnlockerActive (Unlocker_t* a)
  {
    int num1;
    if ((int) *(sbyte*) ((long) a + 1L) != 0 && (int) *(sbyte*) a != 0)
      num1 = 1;
    else
      num1 = 0;
    bool flag1 = num1 != 0;
    return flag1;
  }

  /// <summary>
  /// Adds a row with the name in the first column and the comment in the second. A CipherCode_t
  /// built from the native code goes in Tag, so code that handles a selected row can recover the
  /// code from the row.
  /// </summary>
  internal static unsafe void AddCodeListItem (System.Windows.Forms.ListView aCodesList, string aName, string aComment, NativeStd.NativeString* aCode)
  {
    System.Windows.Forms.ListViewItem listViewItem1 = (System.Windows.Forms.ListViewItem) null;
    listViewItem1 = new System.Windows.Forms.ListViewItem(aName);
    listViewItem1.SubItems.Add(aComment);
    listViewItem1.Tag = (object) new ay.CipherCode_t(aCode);
    aCodesList.Items.Add(listViewItem1);
  }

  /// <summary>
  /// Gives each column the larger of its header-fit width and its content-fit width. For example, a
  /// header that needs 80 pixels and content that needs 50 ends at 80, and reversed values end at
  /// 50.
  /// </summary>
  internal static void AutoSizeColumns (System.Windows.Forms.ListView aListView)
  {
    System.Windows.Forms.ColumnHeader columnHeader1 = (System.Windows.Forms.ColumnHeader) null;
    System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator) null;
    enumerator = aListView.Columns.GetEnumerator();
    try {
      while (enumerator.MoveNext()) {
        columnHeader1 = (System.Windows.Forms.ColumnHeader) enumerator.Current;
        columnHeader1.AutoResize(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
        // The header width has to be read before the content resize, because the second AutoResize
        // overwrites Width.
        int width = columnHeader1.Width;
        columnHeader1.AutoResize(System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
        columnHeader1.Width = System.Math.Max(width, columnHeader1.Width);
      }
    }
    finally {
      // The column enumerator is disposed only if it implements IDisposable, even when resizing
      // throws part way through the loop.
      System.IDisposable disposable = (object) enumerator as System.IDisposable;
      if (disposable != null)
        disposable.Dispose();
    }
  }

  /// <summary>
  /// Binds b to the head node stored at offset 24 of the byte-key map. That node is the one
  /// dereference rejects, so this iterator marks the end of the map.
  /// </summary>
  internal static unsafe ByteKeyMap.const_iterator* InitHeadIterator (ByteKeyMap* a, ByteKeyMap.const_iterator* b)
  {
    Module1.SetEvIteratorNode(b, *(ByteKeyMapTree._Node**) ((long) a + 24L), a);
    ByteKeyMap.const_iterator* constIterator1 = b;
    return constIterator1;
  }

  /// <summary>
  /// Sub-region counterpart of InitHeadIterator: the iterator points at the container's head node
  /// at offset 24.
  /// </summary>
  internal static unsafe SubRegionKeyMap.const_iterator* InitCodeHeadIterator (SubRegionKeyMap* a, SubRegionKeyMap.const_iterator* b)
  {
    Module1.SetEwIteratorNode(b, *(SubRegionKeyMapTree._Node**) ((long) a + 24L), a);
    SubRegionKeyMap.const_iterator* constIterator1 = b;
    return constIterator1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsProductStatusSet (Globals.ProductStatusNative* a)
  {
    int num1;
    if (*(int*) a != 0)
      num1 = 1;
    else
      num1 = 0;
    bool flag1 = num1 != 0;
    return flag1;
  }

  /// <summary>
  /// Goes through DereferenceEv, so an iterator that is unbound or at the head node triggers
  /// _invalid_parameter_noinfo instead of reading the head's value.
  /// </summary>
  internal static unsafe ByteKeyMapValue* GetEvNode (ByteKeyMap.const_iterator* a)
  {
    ByteKeyMapValue* valuePtr1 = Module1.DereferenceEv(a);
    return valuePtr1;
  }

  internal static unsafe SubRegionKeyMapValue* GetEwNode (SubRegionKeyMap.const_iterator* a)
  {
    SubRegionKeyMapValue* valuePtr1 = Module1.DereferenceEw(a);
    return valuePtr1;
  }

  /// <summary>
  /// The begin iterator uses the node in the head's offset-0 slot, which is the node GetMinimumNode
  /// reaches by following offset-0 links.
  /// </summary>
  internal static unsafe PlainCodeSet.const_iterator* InitBeginIterator (PlainCodeSet* a, PlainCodeSet.const_iterator* b)
  {
    Module1.SetIteratorNode(b, *Module1.GetRootNodeSlot(a), a);
    PlainCodeSet.const_iterator* constIterator1 = b;
    return constIterator1;
  }

  /// <summary>
  /// Binds b to the head node itself, which is the value that IncrementCodeIterator and the
  /// lower-bound search use as the end position.
  /// </summary>
  internal static unsafe PlainCodeSet.const_iterator* InitEndIterator (PlainCodeSet* a, PlainCodeSet.const_iterator* b)
  {
    Module1.SetIteratorNode(b, *(PlainCodeSetTree._Node**) ((long) a + 24L), a);
    PlainCodeSet.const_iterator* constIterator1 = b;
    return constIterator1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsCollectionEmpty (PlainCodeSet* a)
  {
    int num1;
    if (Module1.GetCollectionSize(a) == 0U)
      num1 = 1;
    else
      num1 = 0;
    bool flag1 = num1 != 0;
    return flag1;
  }

  internal static unsafe PlainCodeSetValue* GetCollectionValue (PlainCodeSet.const_iterator* a)
  {
    PlainCodeSetValue* valuePtr1 = Module1.GetIteratorCodeValue(a);
    return valuePtr1;
  }

  /// <summary>
  /// Advances a in place through IncrementCodeIterator and returns the same pointer, so the call
  /// can be chained as a pre-increment.
  /// </summary>
  internal static unsafe PlainCodeSet.const_iterator* AdvanceIterator (PlainCodeSet.const_iterator* a)
  {
    Module1.IncrementCodeIterator(a);
    PlainCodeSet.const_iterator* constIterator1 = a;
    return constIterator1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool AreIteratorsDifferent (PlainCodeSet.const_iterator* a, PlainCodeSet.const_iterator* _Right)
  {
    int num1;
    if (!Module1.AreIteratorsEqual(a, _Right))
      num1 = 1;
    else
      num1 = 0;
    bool flag1 = num1 != 0;
    return flag1;
  }

  /// <summary>
  /// A byte-key node's key is its value's leading bytes, which start at node offset 12.
  /// </summary>
  internal static unsafe byte* GetNodeKeyBytes (ByteKeyMapTree._Node* _Pnode)
  {
    byte* numPtr1 = Module1.GetValueBytes(Module1.GetNodeValueEv(_Pnode));
    return numPtr1;
  }

  /// <summary>
  /// Binds b to the lower-bound node for _Keyval: the first node whose key is not less than it, or
  /// the head node when there is none.
  /// </summary>
  internal static unsafe ByteKeyMap.const_iterator* FindIteratorByKey (ByteKeyMap* a, ByteKeyMap.const_iterator* b, byte* _Keyval)
  {
    Module1.SetEvIteratorNode(b, Module1.FindLowerBoundEv(a, _Keyval), a);
    ByteKeyMap.const_iterator* constIterator1 = b;
    return constIterator1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsKeyLess (ByteKeyCompare* a, byte* _Left, byte* _Right)
  {
    int num1;
    if ((int) *_Left < (int) *_Right)
      num1 = 1;
    else
      num1 = 0;
    bool flag1 = num1 != 0;
    return flag1;
  }

  internal static unsafe tdb.SubRegionKey_t* GetNodeSubRegionKey (SubRegionKeyMapTree._Node* _Pnode)
  {
    tdb.SubRegionKey_t* subRegionKeyPtr1 = Module1.GetValueSubRegionKey(Module1.GetNodeValueEw(_Pnode));
    return subRegionKeyPtr1;
  }

  /// <summary>
  /// Binds b to the first sub-region node whose key is not less than _Keyval, or to the head node
  /// when every key is smaller.
  /// </summary>
  internal static unsafe SubRegionKeyMap.const_iterator* FindSubRegionIterator (SubRegionKeyMap* a, SubRegionKeyMap.const_iterator* b, tdb.SubRegionKey_t* _Keyval)
  {
    Module1.SetEwIteratorNode(b, Module1.FindLowerBoundEw(a, _Keyval), a);
    SubRegionKeyMap.const_iterator* constIterator1 = b;
    return constIterator1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsSubRegionKeyLess (SubRegionKeyCompare* a, tdb.SubRegionKey_t* _Left, tdb.SubRegionKey_t* _Right)
  {
    bool flag1 = Module1.IsSubRegionKeyOrdered(_Left, _Right);
    return flag1;
  }

  /// <summary>
  /// Rejects an iterator with no container, and one whose node equals the container's head node at
  /// offset 24. Then it returns the node's value, which starts at offset 12.
  /// </summary>
  internal static unsafe ByteKeyMapValue* DereferenceEv (ByteKeyMap.const_iterator* a)
  {
    if (!Module1.IteratorHasContainer((_Iterator_base_aux*) a))
      Module1._invalid_parameter_noinfo();
    if (*(int*) ((long) a + 4L) == *(int*) ((long) Module1.GetIteratorContainer((_Iterator_base_aux*) a) + 24L))
      Module1._invalid_parameter_noinfo();
    ByteKeyMapValue* valuePtr1 = Module1.GetNodeValueEv(*(ByteKeyMapTree._Node**) ((long) a + 4L));
    return valuePtr1;
  }

  internal static unsafe SubRegionKeyMapValue* DereferenceEw (SubRegionKeyMap.const_iterator* a)
  {
    if (!Module1.IteratorHasContainer((_Iterator_base_aux*) a))
      Module1._invalid_parameter_noinfo();
    if (*(int*) ((long) a + 4L) == *(int*) ((long) Module1.GetIteratorContainer((_Iterator_base_aux*) a) + 24L))
      Module1._invalid_parameter_noinfo();
    SubRegionKeyMapValue* valuePtr1 = Module1.GetNodeValueEw(*(SubRegionKeyMapTree._Node**) ((long) a + 4L));
    return valuePtr1;
  }

  /// <summary>
  /// Turns a set node into its PlainCode_t by taking the value at node offset 12 and reinterpreting
  /// it. Nothing is copied.
  /// </summary>
  internal static unsafe PlainCode_t* GetNodePlainCode (PlainCodeSetTree._Node* _Pnode)
  {
    PlainCode_t* plainCodePtr1 = Module1.GetPlainCodeValue(Module1.GetNodeCodeValue(_Pnode));
    return plainCodePtr1;
  }

  /// <summary>
  /// The element count is kept in the int at offset 28 of the set and read as unsigned.
  /// </summary>
  internal static unsafe uint GetCollectionSize (PlainCodeSet* a)
  {
    uint num1 = (uint) *(int*) ((long) a + 28L);
    return num1;
  }

  /// <summary>
  /// Binds b to the lower-bound node for _Keyval through FindLowerBoundCode, using the string order
  /// set by IsPlainCodeLess.
  /// </summary>
  internal static unsafe PlainCodeSet.const_iterator* FindPlainCodeIterator (PlainCodeSet* a, PlainCodeSet.const_iterator* b, PlainCode_t* _Keyval)
  {
    Module1.SetIteratorNode(b, Module1.FindLowerBoundCode(a, _Keyval), a);
    PlainCodeSet.const_iterator* constIterator1 = b;
    return constIterator1;
  }

  /// <summary>
  /// Returns the head node's offset-0 slot, which holds the leftmost node and so the set's first
  /// element.
  /// </summary>
  internal static unsafe PlainCodeSetTree._Node** GetRootNodeSlot (PlainCodeSet* a)
  {
    PlainCodeSetTree._Node** nodePtr1 = Module1.GetNodeLeftSlot(*(PlainCodeSetTree._Node**) ((long) a + 24L));
    return nodePtr1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsPlainCodeLess (PlainCodeCompare* a, PlainCode_t* _Left, PlainCode_t* _Right)
  {
    bool flag1 = Module1.AreCodesEqual(_Left, _Right);
    return flag1;
  }

  /// <summary>
  /// Resets the iterator, stores the node at offset 4 and then binds the container. The node is
  /// written before the null check, so a null _Plist still leaves the node stored when
  /// _invalid_parameter_noinfo is reached.
  /// </summary>
  internal static unsafe PlainCodeSet.const_iterator* SetIteratorNode (PlainCodeSet.const_iterator* a, PlainCodeSetTree._Node* _Pnode, PlainCodeSet* _Plist)
  {
    Module1.ResetCodeIterator((PlainCodeSetIterator*) a);
    *(PlainCodeSetTree._Node**) ((long) a + 4L) = _Pnode;
    if (_Plist == null)
      Module1._invalid_parameter_noinfo();
    Module1.AdoptContainer((_Iterator_base_aux*) a, (_Container_base_aux*) _Plist);
    return a;
  }

  /// <summary>
  /// Same checks as DereferenceEv, applied to the code set. The head node at offset 24 stands for
  /// end and cannot be dereferenced.
  /// </summary>
  internal static unsafe PlainCodeSetValue* GetIteratorCodeValue (PlainCodeSet.const_iterator* a)
  {
    if (!Module1.IteratorHasContainer((_Iterator_base_aux*) a))
      Module1._invalid_parameter_noinfo();
    if (*(int*) ((long) a + 4L) == *(int*) ((long) Module1.GetIteratorContainer((_Iterator_base_aux*) a) + 24L))
      Module1._invalid_parameter_noinfo();
    PlainCodeSetValue* valuePtr1 = Module1.GetNodeCodeValue(*(PlainCodeSetTree._Node**) ((long) a + 4L));
    return valuePtr1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool AreIteratorsEqual (PlainCodeSet.const_iterator* a, PlainCodeSet.const_iterator* _Right)
  {
    if (!Module1.IteratorHasContainer((_Iterator_base_aux*) a) || !Module1.AreIteratorBasesEqual((_Iterator_base_aux*) a, (_Iterator_base_aux*) _Right))
      Module1._invalid_parameter_noinfo();
    int num1;
    if (*(int*) ((long) a + 4L) == *(int*) ((long) _Right + 4L))
      num1 = 1;
    else
      num1 = 0;
    bool flag1 = num1 != 0;
    return flag1;
  }

  /// <summary>
  /// In-order successor step. In this node layout offset 0 is the left link, offset 8 is the right
  /// link and offset 4 is the parent link, even though the getter names suggest otherwise.
  /// Advancing from the head node, whose byte at offset 161 is nonzero, triggers
  /// _invalid_parameter_noinfo.
  /// </summary>
  internal static unsafe void IncrementCodeIterator (PlainCodeSet.const_iterator* a)
  {
    if (!Module1.IteratorHasContainer((_Iterator_base_aux*) a))
      Module1._invalid_parameter_noinfo();
    if ((int) *Module1.GetNodeColor2(*(PlainCodeSetTree._Node**) ((long) a + 4L)) != 0)
      Module1._invalid_parameter_noinfo();
    else if ((int) *Module1.GetNodeColor2(*Module1.GetNodeParentSlot(*(PlainCodeSetTree._Node**) ((long) a + 4L))) == 0)
      *(PlainCodeSetTree._Node**) ((long) a + 4L) = Module1.GetMinimumNode(*Module1.GetNodeParentSlot(*(PlainCodeSetTree._Node**) ((long) a + 4L)));
    else {
      PlainCodeSetTree._Node* _Pnode;
      // Otherwise the loop climbs through the offset-4 links while the current node is its
      // parent's right child. It stops at the first ancestor reached from a left child, or at the
      // head node once the last element has been passed, which gives end.
      while (true) {
        _Pnode = *Module1.GetNodeRightSlot(*(PlainCodeSetTree._Node**) ((long) a + 4L));
        if ((int) *Module1.GetNodeColor2(_Pnode) != 0 || *(int*) ((long) a + 4L) != *(int*) Module1.GetNodeParentSlot(_Pnode))
          break;
        *(PlainCodeSetTree._Node**) ((long) a + 4L) = _Pnode;
      }
      *(PlainCodeSetTree._Node**) ((long) a + 4L) = _Pnode;
    }
  }

  /// <summary>
  /// Returns the stored node without any container or end checks.
  /// </summary>
  internal static unsafe PlainCodeSetTree._Node* GetIteratorNode5 (PlainCodeSet.const_iterator* a)
  {
    PlainCodeSetTree._Node* nodePtr2 = *(PlainCodeSetTree._Node**) ((long) a + 4L);
    return nodePtr2;
  }

  internal static unsafe PlainCodeSetIterator* ResetCodeIterator (PlainCodeSetIterator* a)
  {
    Module1.ResetBaseIterator((PlainCodeSetIteratorBase*) a);
    return a;
  }

  internal static unsafe PlainCodeSetIteratorBase* ResetBaseIterator (PlainCodeSetIteratorBase* a)
  {
    Module1.ResetIteratorAux((NativeStd.TreeIteratorAux*)((_Iterator_base_aux*) a));
    return a;
  }

  /// <summary>
  /// Byte-key nodes keep their value at offset 12, after the three link pointers at offsets 0, 4
  /// and 8.
  /// </summary>
  internal static unsafe ByteKeyMapValue* GetNodeValueEv (ByteKeyMapTree._Node* _Pnode)
  {
    ByteKeyMapValue* valuePtr1 = (ByteKeyMapValue*) ((long) _Pnode + 12L);
    return valuePtr1;
  }

  /// <summary>
  /// Lower-bound descent. It starts from the pointer in the head's offset-4 slot and uses the head
  /// as the default result. At each real node it goes right when the node's key is less than
  /// _Keyval; otherwise it records the node and goes left. The walk ends when it reaches a node
  /// whose byte at offset 45 is nonzero.
  /// </summary>
  internal static unsafe ByteKeyMapTree._Node* FindLowerBoundEv (ByteKeyMap* a, byte* _Keyval)
  {
    ByteKeyMapTree._Node* nodePtr1 = *Module1.GetEvHeadSlot(a);
    ByteKeyMapTree._Node* nodePtr2 = *(ByteKeyMapTree._Node**) ((long) a + 24L);
    while ((int) *Module1.GetEvNodeColor(nodePtr1) == 0) {
      // The comparator object lives at offset 8 of the map. IsKeyLess ignores it and compares
      // first bytes directly.
      if (Module1.IsKeyLess((ByteKeyCompare*) ((long) a + 8L), Module1.GetNodeKeyBytes(nodePtr1), _Keyval))
        nodePtr1 = *Module1.GetEvRightSlot(nodePtr1);
      else {
        nodePtr2 = nodePtr1;
        nodePtr1 = *Module1.GetEvLeftSlot(nodePtr1);
      }
    }
    ByteKeyMapTree._Node* nodePtr3 = nodePtr2;
    return nodePtr3;
  }

  internal static unsafe byte* GetValueBytes (ByteKeyMapValue* _Val)
  {
    byte* numPtr1 = (byte*) _Val;
    return numPtr1;
  }

  internal static unsafe SubRegionKeyMapValue* GetNodeValueEw (SubRegionKeyMapTree._Node* _Pnode)
  {
    SubRegionKeyMapValue* valuePtr1 = (SubRegionKeyMapValue*) ((long) _Pnode + 12L);
    return valuePtr1;
  }

  /// <summary>
  /// Same lower-bound descent as FindLowerBoundEv, using IsSubRegionKeyLess. The last node that is
  /// not less than _Keyval is the result, and the head node is returned when every key is smaller.
  /// </summary>
  internal static unsafe SubRegionKeyMapTree._Node* FindLowerBoundEw (SubRegionKeyMap* a, tdb.SubRegionKey_t* _Keyval)
  {
    SubRegionKeyMapTree._Node* nodePtr1 = *Module1.GetEwHeadSlot(a);
    SubRegionKeyMapTree._Node* nodePtr2 = *(SubRegionKeyMapTree._Node**) ((long) a + 24L);
    while ((int) *Module1.GetEwNodeColor(nodePtr1) == 0) {
      if (Module1.IsSubRegionKeyLess((SubRegionKeyCompare*) ((long) a + 8L), Module1.GetNodeSubRegionKey(nodePtr1), _Keyval))
        nodePtr1 = *Module1.GetEwRightSlot(nodePtr1);
      else {
        nodePtr2 = nodePtr1;
        nodePtr1 = *Module1.GetEwLeftSlot(nodePtr1);
      }
    }
    SubRegionKeyMapTree._Node* nodePtr3 = nodePtr2;
    return nodePtr3;
  }

  internal static unsafe tdb.SubRegionKey_t* GetValueSubRegionKey (SubRegionKeyMapValue* _Val)
  {
    tdb.SubRegionKey_t* subRegionKeyPtr1 = (tdb.SubRegionKey_t*) _Val;
    return subRegionKeyPtr1;
  }

  /// <summary>
  /// The marker byte at offset 161 is zero for real code-set nodes. Every walk over this tree stops
  /// when it reads a nonzero value here.
  /// </summary>
  internal static unsafe sbyte* GetNodeColor2 (PlainCodeSetTree._Node* _Pnode)
  {
    sbyte* numPtr1 = (sbyte*) ((long) _Pnode + 161L);
    return numPtr1;
  }

  internal static unsafe PlainCodeSetTree._Node** GetNodeLeftSlot (PlainCodeSetTree._Node* _Pnode)
  {
    PlainCodeSetTree._Node** nodePtr1 = (PlainCodeSetTree._Node**) _Pnode;
    return nodePtr1;
  }

  internal static unsafe PlainCodeSetTree._Node** GetNodeRightSlot (PlainCodeSetTree._Node* _Pnode)
  {
    PlainCodeSetTree._Node** nodePtr1 = (PlainCodeSetTree._Node**) ((long) _Pnode + 4L);
    return nodePtr1;
  }

  internal static unsafe PlainCodeSetTree._Node** GetNodeParentSlot (PlainCodeSetTree._Node* _Pnode)
  {
    PlainCodeSetTree._Node** nodePtr1 = (PlainCodeSetTree._Node**) ((long) _Pnode + 8L);
    return nodePtr1;
  }

  internal static unsafe PlainCodeSetValue* GetNodeCodeValue (PlainCodeSetTree._Node* _Pnode)
  {
    PlainCodeSetValue* valuePtr1 = (PlainCodeSetValue*) ((long) _Pnode + 12L);
    return valuePtr1;
  }

  /// <summary>
  /// Lower-bound descent over the code set. It starts at the head's offset-4 slot and follows the
  /// offset-8 link when the node's code is less than _Keyval; otherwise it remembers the node and
  /// follows offset 0. The remembered node, or the head, is returned.
  /// </summary>
  internal static unsafe PlainCodeSetTree._Node* FindLowerBoundCode (PlainCodeSet* a, PlainCode_t* _Keyval)
  {
    PlainCodeSetTree._Node* nodePtr1 = *Module1.GetHeadSlot(a);
    PlainCodeSetTree._Node* nodePtr2 = *(PlainCodeSetTree._Node**) ((long) a + 24L);
    while ((int) *Module1.GetNodeColor2(nodePtr1) == 0) {
      if (Module1.IsPlainCodeLess((PlainCodeCompare*) ((long) a + 8L), Module1.GetNodePlainCode(nodePtr1), _Keyval))
        nodePtr1 = *Module1.GetNodeParentSlot(nodePtr1);
      else {
        nodePtr2 = nodePtr1;
        nodePtr1 = *Module1.GetNodeLeftSlot(nodePtr1);
      }
    }
    PlainCodeSetTree._Node* nodePtr3 = nodePtr2;
    return nodePtr3;
  }

  /// <summary>
  /// Follows the offset-0 links until the next node's marker byte is nonzero, which yields the
  /// smallest node under _Pnode. A _Pnode with no real left child is returned as is.
  /// </summary>
  internal static unsafe PlainCodeSetTree._Node* GetMinimumNode (PlainCodeSetTree._Node* _Pnode)
  {
    while ((int) *Module1.GetNodeColor2(*Module1.GetNodeLeftSlot(_Pnode)) == 0)
      _Pnode = *Module1.GetNodeLeftSlot(_Pnode);
    PlainCodeSetTree._Node* nodePtr1 = _Pnode;
    return nodePtr1;
  }

  internal static unsafe PlainCode_t* GetPlainCodeValue (PlainCodeSetValue* _Val)
  {
    PlainCode_t* plainCodePtr1 = (PlainCode_t*) _Val;
    return plainCodePtr1;
  }

  /// <summary>
  /// Returns the head's offset-4 slot, which the lower-bound search treats as the tree's starting
  /// node.
  /// </summary>
  internal static unsafe PlainCodeSetTree._Node** GetHeadSlot (PlainCodeSet* a)
  {
    PlainCodeSetTree._Node** nodePtr1 = Module1.GetNodeRightSlot(*(PlainCodeSetTree._Node**) ((long) a + 24L));
    return nodePtr1;
  }

  internal static unsafe SubRegionKeyMapTree._Node** GetEwLeftSlot (SubRegionKeyMapTree._Node* _Pnode)
  {
    SubRegionKeyMapTree._Node** nodePtr1 = (SubRegionKeyMapTree._Node**) _Pnode;
    return nodePtr1;
  }

  internal static unsafe SubRegionKeyMapTree._Node** GetEwRightSlot (SubRegionKeyMapTree._Node* _Pnode)
  {
    SubRegionKeyMapTree._Node** nodePtr1 = (SubRegionKeyMapTree._Node**) ((long) _Pnode + 8L);
    return nodePtr1;
  }

  /// <summary>
  /// Sub-region and byte-key nodes keep their marker byte at offset 45 instead of 161, because
  /// their stored values are smaller.
  /// </summary>
  internal static unsafe sbyte* GetEwNodeColor (SubRegionKeyMapTree._Node* _Pnode)
  {
    sbyte* numPtr1 = (sbyte*) ((long) _Pnode + 45L);
    return numPtr1;
  }

  internal static unsafe SubRegionKeyMapTree._Node** GetEwNodeLeftSlot (SubRegionKeyMapTree._Node* _Pnode)
  {
    SubRegionKeyMapTree._Node** nodePtr1 = (SubRegionKeyMapTree._Node**) ((long) _Pnode + 4L);
    return nodePtr1;
  }

  /// <summary>
  /// The head's offset-4 slot holds the node where FindLowerBoundEw starts its search.
  /// </summary>
  internal static unsafe SubRegionKeyMapTree._Node** GetEwHeadSlot (SubRegionKeyMap* a)
  {
    SubRegionKeyMapTree._Node** nodePtr1 = Module1.GetEwNodeLeftSlot(*(SubRegionKeyMapTree._Node**) ((long) a + 24L));
    return nodePtr1;
  }

  internal static unsafe ByteKeyMapTree._Node** GetEvLeftSlot (ByteKeyMapTree._Node* _Pnode)
  {
    ByteKeyMapTree._Node** nodePtr1 = (ByteKeyMapTree._Node**) _Pnode;
    return nodePtr1;
  }

  internal static unsafe ByteKeyMapTree._Node** GetEvRightSlot (ByteKeyMapTree._Node* _Pnode)
  {
    ByteKeyMapTree._Node** nodePtr1 = (ByteKeyMapTree._Node**) ((long) _Pnode + 8L);
    return nodePtr1;
  }

  internal static unsafe sbyte* GetEvNodeColor (ByteKeyMapTree._Node* _Pnode)
  {
    sbyte* numPtr1 = (sbyte*) ((long) _Pnode + 45L);
    return numPtr1;
  }

  internal static unsafe ByteKeyMapTree._Node** GetEvNodeLeftSlot (ByteKeyMapTree._Node* _Pnode)
  {
    ByteKeyMapTree._Node** nodePtr1 = (ByteKeyMapTree._Node**) ((long) _Pnode + 4L);
    return nodePtr1;
  }

  /// <summary>
  /// The head's offset-4 slot holds the node where FindLowerBoundEv starts its search.
  /// </summary>
  internal static unsafe ByteKeyMapTree._Node** GetEvHeadSlot (ByteKeyMap* a)
  {
    ByteKeyMapTree._Node** nodePtr1 = Module1.GetEvNodeLeftSlot(*(ByteKeyMapTree._Node**) ((long) a + 24L));
    return nodePtr1;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsSubRegionKeyOrdered (tdb.SubRegionKey_t* a, tdb.SubRegionKey_t* rhs)
  {
    int num1;
    if ((int) *(byte*) a >= (int) *(byte*) rhs && ((int) *(byte*) a != (int) *(byte*) rhs || (int) *(byte*) ((long) a + 1L) >= (int) *(byte*) ((long) rhs + 1L)))
      num1 = 0;
    else
      num1 = 1;
    bool flag1 = num1 != 0;
    return flag1;
  }

  /// <summary>
  /// Returns the stored sub-region node without validating the iterator.
  /// </summary>
  internal static unsafe SubRegionKeyMapTree._Node* GetEwIteratorNode (SubRegionKeyMap.const_iterator* a)
  {
    SubRegionKeyMapTree._Node* nodePtr2 = *(SubRegionKeyMapTree._Node**) ((long) a + 4L);
    return nodePtr2;
  }

  internal static unsafe SubRegionKeyIteratorBase* ResetEwBaseIterator (SubRegionKeyIteratorBase* a)
  {
    Module1.ResetIteratorAux((NativeStd.TreeIteratorAux*)((_Iterator_base_aux*) a));
    return a;
  }

  internal static unsafe SubRegionKeyIterator* ResetEwIterator (SubRegionKeyIterator* a)
  {
    Module1.ResetEwBaseIterator((SubRegionKeyIteratorBase*) a);
    return a;
  }

  /// <summary>
  /// Resets the iterator, stores the node at offset 4, checks that the container is non-null, and
  /// then adopts it. This matches SetIteratorNode for the code set.
  /// </summary>
  internal static unsafe SubRegionKeyMap.const_iterator* SetEwIteratorNode (SubRegionKeyMap.const_iterator* a, SubRegionKeyMapTree._Node* _Pnode, SubRegionKeyMap* _Plist)
  {
    Module1.ResetEwIterator((SubRegionKeyIterator*) a);
    *(SubRegionKeyMapTree._Node**) ((long) a + 4L) = _Pnode;
    if (_Plist == null)
      Module1._invalid_parameter_noinfo();
    Module1.AdoptContainer((_Iterator_base_aux*) a, (_Container_base_aux*) _Plist);
    return a;
  }

  internal static unsafe ByteKeyMapTree._Node* GetEvIteratorNode (ByteKeyMap.const_iterator* a)
  {
    ByteKeyMapTree._Node* nodePtr2 = *(ByteKeyMapTree._Node**) ((long) a + 4L);
    return nodePtr2;
  }

  internal static unsafe ByteKeyIteratorBase* ResetEvBaseIterator (ByteKeyIteratorBase* a)
  {
    Module1.ResetIteratorAux((NativeStd.TreeIteratorAux*)((_Iterator_base_aux*) a));
    return a;
  }

  internal static unsafe ByteKeyIterator* ResetEvIterator (ByteKeyIterator* a)
  {
    Module1.ResetEvBaseIterator((ByteKeyIteratorBase*) a);
    return a;
  }

  /// <summary>
  /// Byte-key version of the same bind sequence. It is the single place where FindIteratorByKey and
  /// InitHeadIterator attach an iterator to the map.
  /// </summary>
  internal static unsafe ByteKeyMap.const_iterator* SetEvIteratorNode (ByteKeyMap.const_iterator* a, ByteKeyMapTree._Node* _Pnode, ByteKeyMap* _Plist)
  {
    Module1.ResetEvIterator((ByteKeyIterator*) a);
    *(ByteKeyMapTree._Node**) ((long) a + 4L) = _Pnode;
    if (_Plist == null)
      Module1._invalid_parameter_noinfo();
    Module1.AdoptContainer((_Iterator_base_aux*) a, (_Container_base_aux*) _Plist);
    return a;
  }

  /// <summary>
  /// Writes the byte at _Val into _Count consecutive bytes starting at _First. A count of 3 writes
  /// three bytes, a count of 0 writes nothing, and the tag parameter is never read.
  /// </summary>
  internal static unsafe void FillBytesChecked (byte* _First, uint _Count, byte* _Val, NativeStd._Range_checked_iterator_tag __2)
  {
    while (_Count > 0U) {
      --_Count;
          *_First = *_Val;
      ++_First;
    }
  }

  /// <summary>
  /// Returns the tag pointer a unchanged and does not read b.
  /// </summary>
  internal static unsafe NativeStd.random_access_iterator_tag* GetRandomAccessTag (NativeStd.random_access_iterator_tag* a, byte** b)
  {
    NativeStd.random_access_iterator_tag* random_access_iterator_tagPtr1 = a;
    return random_access_iterator_tagPtr1;
  }

  /// <summary>
  /// Forwards to FillBytes. The allocator and tag parameters only select this overload.
  /// </summary>
  internal static unsafe void FillBytesScalar (byte* _First, uint _Count, byte* _Val, BufferAllocator3* _, NativeStd._Scalar_ptr_iterator_tag __2, NativeStd._Range_checked_iterator_tag __3)
  {
    Module1.FillBytes(_First, _Count, _Val);
  }

  /// <summary>
  /// Fills _Count bytes through the allocator at offset 8 of the buffer and returns the position
  /// just past them. For example, _Ptr p with _Count 5 returns p + 5.
  /// </summary>
  internal static unsafe byte* FillBytesAndAdvance (ArrayBuffer* a, byte* _Ptr, uint _Count, byte* _Val)
  {
    Module1.FillBytesWithAllocator(_Ptr, _Count, _Val, (BufferAllocator3*) ((long) a + 8L));
    byte* numPtr3 = (byte*) ((long) _Ptr + (int) _Count);
    return numPtr3;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsProductEnabled (tdb.Product_t* a)
  {
    bool flag1 = (int) *(sbyte*) ((long) a + 272L) != 0;
    return flag1;
  }

  internal static unsafe Globals.PointerSlot* GetProductInfo (tdb.Product_t* a)
  {
    Globals.PointerSlot* slotPtr1 = (Globals.PointerSlot*) ((long) a + 136L);
    return slotPtr1;
  }

  /// <summary>
  /// The status block starts at offset 84 of the product, and IsProductStatusSet tests its first
  /// int.
  /// </summary>
  internal static unsafe Globals.ProductStatusNative* GetProductStatus (tdb.Product_t* a)
  {
    Globals.ProductStatusNative* statusPtr1 = (Globals.ProductStatusNative*) ((long) a + 84L);
    return statusPtr1;
  }

  /// <summary>
  /// A position equal to or past the size is rejected through _invalid_parameter_noinfo. For
  /// example, with size 10, position 9 is the last byte accepted and 10 is rejected. The data
  /// pointer is read from offset 12 of the buffer.
  /// </summary>
  internal static unsafe byte* GetByteAtPosition (ArrayBuffer* a, uint _Pos)
  {
    if (_Pos >= Module1.GetSizeBytes(a))
      Module1._invalid_parameter_noinfo();
    byte* numPtr2 = *(byte**) ((long) a + 12L) + (int) _Pos;
    return numPtr2;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool AreEwIteratorsEqual (SubRegionKeyMap.const_iterator* a, SubRegionKeyMap.const_iterator* _Right)
  {
    if (!Module1.IteratorHasContainer((_Iterator_base_aux*) a) || !Module1.AreIteratorBasesEqual((_Iterator_base_aux*) a, (_Iterator_base_aux*) _Right))
      Module1._invalid_parameter_noinfo();
    int num1;
    if (*(int*) ((long) a + 4L) == *(int*) ((long) _Right + 4L))
      num1 = 1;
    else
      num1 = 0;
    bool flag1 = num1 != 0;
    return flag1;
  }
}
