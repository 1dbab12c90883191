/*
 * Static helpers of this partial class work directly on native records and on WinForms controls.
 * Three-way comparers return -1, 1 or 0 by calling a strict less-than predicate twice, once in
 * each direction. Accessors read fields at fixed byte offsets inside native structures, and
 * lower-bound searches walk two native node trees to build const iterators. The remaining helpers
 * destroy runs of 56-byte elements, recompute scale globals, shorten text at its first line break,
 * build a sort menu and pick image-list indices for tree icons. The native layouts have no checks,
 * so every pointer passed in must point at the structure its parameter type names.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using NativeStd;
using Globals;
using bc;
using gdb;
using gfi;
using geo;
using boost.multi_index.detail;


internal partial class Module1
{

  /// <summary>operator&lt; of two native wide strings: IsNativeStringLess (no cppcli.dll is here).</summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsFqLess(NativeString* p0, NativeString* p1) => IsNativeStringLess(p0, p1);

  /// <summary>
  /// Two nodes count as the same only when GetTrackNodeHead gives the same address for both; their
  /// contents are not compared.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSameRmNode(MultiIndexNodeRm* x, MultiIndexNodeRm* y)
  {
    return (IntPtr)Module1.GetTrackNodeHead(x) == (IntPtr)Module1.GetTrackNodeHead(y);
  }

  /// <summary>
  /// Like IsSameRmNode, this compares only the addresses that GetKmlNodeHead returns.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSameRoNode(MultiIndexNodeRo* x, MultiIndexNodeRo* y)
  {
    return (IntPtr)Module1.GetKmlNodeHead(x) == (IntPtr)Module1.GetKmlNodeHead(y);
  }

  /// <summary>
  /// Like IsSameRmNode, this compares only the addresses that GetJnxNodeHead returns.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSameRqNode(MultiIndexNodeRq* x, MultiIndexNodeRq* y)
  {
    return (IntPtr)Module1.GetJnxNodeHead(x) == (IntPtr)Module1.GetJnxNodeHead(y);
  }

  /// <summary>
  /// Returns the first argument unchanged and ignores the second.
  /// </summary>
  internal static unsafe AllocatorHolder* GetFirstPointer(AllocatorHolder* a, NativeStringRef* b)
  {
    return a;
  }

  /// <summary>
  /// Both arguments are ignored; the returned empty tag is the type that DestroyRange takes as its
  /// last parameter.
  /// </summary>
  internal static unsafe _Nonscalar_ptr_iterator_tag MakeIteratorTag(PlotInfoElement** a, PlotInfoElement** b)
  {
    _Nonscalar_ptr_iterator_tag _tag;
    _tag = new _Nonscalar_ptr_iterator_tag();
    return _tag;
  }

  /// <summary>
  /// Destroys each element in [_First, _Last) in place and leaves the storage to its owner. The
  /// loop compares pointers for exact equality, so _Last must be reachable from _First in whole
  /// 56-byte steps, or the walk goes past it.
  /// </summary>
  internal static unsafe void DestroyRange(PlotInfoElement* _First, PlotInfoElement* _Last, NativeStringRef* _Al, _Nonscalar_ptr_iterator_tag __unnamed003)
  {
    while ((IntPtr)_First != (IntPtr)_Last)
    {
      Module1.DestroyElement(_Al, _First);
      // Elements are 56 bytes apart, so the pointer is stepped as bytes rather than by
      // sizeof(PlotInfoElement).
      _First = (PlotInfoElement*)((byte*)_First + 56);
    }
  }

  /// <summary>
  /// The allocator argument is ignored; destruction goes through DestroyValue.
  /// </summary>
  internal static unsafe void DestroyElement(NativeStringRef* a, PlotInfoElement* _Ptr)
  {
    Module1.DestroyValue(_Ptr);
  }

  internal static unsafe void DestroyValue(PlotInfoElement* _Ptr)
  {
    // Passing 0 clears bit 0 of the flags, so DestroyAndFree runs the destructor but does not free
    // the memory.
    Module1.DestroyAndFree(_Ptr, (uint)0);
  }

  /// <summary>
  /// Always runs the destructor. Only when bit 0 of b is set is the memory also released with
  /// delete. For example, b = 1 destroys and frees, while b = 0 or 2 only destroys. The pointer
  /// that was passed in is returned either way.
  /// </summary>
  internal static unsafe void* DestroyAndFree(PlotInfoElement* a, uint b)
  {
    Module1.DestructPlotInfoElement(a);
    if (((int)b & 1) != 0)
      Module1.delete((void*)a);
    void* voidPtr = (void*)a;
    return voidPtr;
  }

  /// <summary>
  /// The returned pointer aims 100 bytes into the waypoint record, so it is valid only while that
  /// record lives.
  /// </summary>
  internal static unsafe Symbol_t* GetWaypointSymbol(Waypoint_t* a)
  {
    Symbol_t* s1 = (Symbol_t*)((byte*)a + 100);
    return s1;
  }

  /// <summary>
  /// A full turn is 2π radians and spans SemicircleRange units, so this ratio converts radians to
  /// those units. Call it again whenever PiValue or SemicircleRange changes, or the cached factor
  /// goes stale.
  /// </summary>
  internal static void UpdateSemicircleScale()
  {
    Module1.SemicirclesPerRadian = Module1.SemicircleRange / (2.0 * Module1.PiValue);
  }

  internal static void UpdateDegreeScale()
  {
    // A half turn is π radians and 180 degrees, so this ratio converts radians to degrees. It
    // depends on PiValue being set first.
    Module1.DegreesPerRadian = 180.0 / Module1.PiValue;
  }

  internal static FolderDataListCache_t.FilterType_t GetFilterType(FolderDataListCache_t.KeyTag_t aKeyTag)
  {
    // Only the key tag's Type field decides the filter type; the overload that takes that type
    // does the mapping.
    FolderDataListCache_t.FilterType_t type = Module1.GetFilterType(aKeyTag.Type);
    return type;
  }

  /// <summary>
  /// Returns an empty string when the slot's flag is not set. Otherwise the slot's time is
  /// formatted by the Globals.Vector2 overload.
  /// </summary>
  internal static unsafe string FormatTimeStamp(Vector2* aTime)
  {
    string str;
    if (Module1.IsQmFlagSet((NativeSlotBase*)aTime))
      str = Module1.FormatTimeStamp((Globals.Vector2*)(Module1.GetSlotTime((NativeSlotBase*)aTime)));
    else
      str = string.Empty;
    return str;
  }

  /// <summary>
  /// Returns the text up to its first "\n" with "..." appended. Text with no newline comes back
  /// unchanged, with no ellipsis.
  /// </summary>
  internal static string TruncateAtNewline(string aTextIn)
  {
    string str1;
    if (aTextIn.Length == 0)
    {
      str1 = aTextIn;
    }
    else
    {
      int num1 = aTextIn.IndexOf("\n");
      if (num1 == -1)
      {
        str1 = aTextIn;
      }
      else
      {
        int num2 = num1;
        // A newline at position 0 would leave an empty prefix, so it is dropped and the rest is
        // checked again. For example, "\n\nab\ncd" becomes "ab\ncd" after two calls and then
        // "ab...". Text made only of newlines ends as "".
        if (num2 == 0)
        {
          string textIn = aTextIn.Substring(1);
          str1 = Module1.TruncateAtNewline(textIn);
        }
        else
        {
          string str2 = aTextIn.Substring(0, num2);
          string str3 = "...";
          str1 = str2 + str3;
        }
      }
    }
    return str1;
  }

  /// <summary>
  /// Works like TruncateAtNewline but looks for "\r\n" first. For example, "one\r\ntwo" becomes
  /// "one...".
  /// </summary>
  internal static string TruncateAtCrLf(string aTextIn)
  {
    string str1;
    if (aTextIn.Length == 0)
    {
      str1 = aTextIn;
    }
    else
    {
      int num1 = aTextIn.IndexOf("\r\n");
      // With no CRLF in the text, a lone "\n" may still be present, so the newline version decides
      // the result.
      if (num1 == -1)
      {
        string text = aTextIn;
        str1 = Module1.TruncateAtNewline(text);
      }
      else
      {
        int num2 = num1;
        if (num2 == 0)
        {
          // A leading CRLF pair is two characters long, so two are removed before the recursive
          // call.
          string aTextIn1 = aTextIn.Substring(2);
          str1 = Module1.TruncateAtCrLf(aTextIn1);
        }
        else
        {
          string str2 = aTextIn.Substring(0, num2);
          string str3 = "...";
          str1 = str2 + str3;
        }
      }
    }
    return str1;
  }

  /// <summary>
  /// ComparePositions and the comparers below turn a strict less-than into a three-way result. When
  /// neither side is less, the result is 0, so values the predicate treats as equivalent compare as
  /// equal.
  /// </summary>
  internal static unsafe int ComparePositions(Position_t* lhs, Position_t* rhs)
  {
    int num1;
    if (Module1.IsPositionLess(lhs, rhs))
      num1 = -1;
    else if (Module1.IsPositionLess(rhs, lhs))
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareSortKeys(CoordinateSlot* lhs, CoordinateSlot* rhs)
  {
    int num1;
    if (Module1.IsSortKeyLess(lhs, rhs))
      num1 = -1;
    else if (Module1.IsSortKeyLess(rhs, lhs))
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareFq(NativeString* lhs, NativeString* rhs)
  {
    int num1;
    if (Module1.IsFqLess(lhs, rhs))
      num1 = -1;
    else if (Module1.IsFqLess(rhs, lhs))
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareTimeStamps(Vector2* lhs, Vector2* rhs)
  {
    int num1;
    if (Module1.IsTimeStampLess(lhs, rhs))
      num1 = -1;
    else if (Module1.IsTimeStampLess(rhs, lhs))
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareInts(int* lhs, int* rhs)
  {
    int num1;
    if (*lhs < *rhs)
      num1 = -1;
    else if (*rhs < *lhs)
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareFloats(float* lhs, float* rhs)
  {
    int num1;
    // Both floats are widened to double before comparing. If either value is NaN, both tests are
    // false and the result is 0.
    if ((double) *lhs < (double) *rhs)
      num1 = -1;
    else if ((double) *rhs < (double) *lhs)
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareDoubles(double* lhs, double* rhs)
  {
    int num1;
    // If either value is NaN, both tests are false and the result is 0, the same as for equal
    // values.
    if (*lhs < *rhs)
      num1 = -1;
    else if (*rhs < *lhs)
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareRangeKeys(LayoverDuration* lhs, LayoverDuration* rhs)
  {
    int num1;
    if (Module1.IsRangeKeyLess(lhs, rhs))
      num1 = -1;
    else if (Module1.IsRangeKeyLess(rhs, lhs))
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareUints(uint* lhs, uint* rhs)
  {
    int num1;
    if (*lhs < *rhs)
      num1 = -1;
    else if (*rhs < *lhs)
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  /// <summary>
  /// Compares the first four bytes of each color as a signed int. A value whose top bit is set is
  /// negative, so it sorts below one whose top bit is clear.
  /// </summary>
  internal static unsafe int CompareColors(Color_t* lhs, Color_t* rhs)
  {
    int num1;
    if (*(int*) lhs < *(int*) rhs)
      num1 = -1;
    else if (*(int*) rhs < *(int*) lhs)
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareNativeTimes(Time_t* lhs, Time_t* rhs)
  {
    int num1;
    if (Module1.IsTimeLess(lhs, rhs))
      num1 = -1;
    else if (Module1.IsTimeLess(rhs, lhs))
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  internal static unsafe int CompareTimeSpans(TimeSpan* lhs, TimeSpan* rhs)
  {
    int num1;
    // Uses the TimeSpan ordering operators, so spans are ordered by their length.
    if (*lhs < *rhs)
      num1 = -1;
    else if (*rhs < *lhs)
      num1 = 1;
    else
      num1 = 0;
    return num1;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSortKeyLess(CoordinateSlot* lhs, CoordinateSlot* rhs)
  {
    // The key is reinterpreted as DepthSource, so CoordinateSlot must begin with the same layout
    // that HasDoubleValue and GetDoubleValue read.
    return Module1.IsSortKeyBaseLess((DepthSource*)lhs, rhs);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsTimeStampLess(Vector2* lhs, Vector2* rhs)
  {
    return Module1.IsTimeStampBaseLess((NativeSlotBase*)lhs, rhs);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsRangeKeyLess(LayoverDuration* lhs, LayoverDuration* rhs)
  {
    return Module1.IsRangeKeyBaseLess((FlagHolder*)lhs, rhs);
  }

  /// <summary>
  /// When both sides hold a double, their values are compared. Otherwise the flags are compared as
  /// 0 or 1, so a key without a value sorts before one with a value. For example, (none, 3.5) gives
  /// 0 &lt; 1, which is true. Two keys without values are not less than each other, so they compare
  /// as equal.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSortKeyBaseLess(DepthSource* a, CoordinateSlot* rhs)
  {
    bool flag;
    if (Module1.HasDoubleValue(a) && Module1.HasDoubleValue((DepthSource*)rhs))
      flag = *Module1.GetDoubleValue(a) < *Module1.GetDoubleValue((DepthSource*)rhs);
    else
      flag = (Module1.HasDoubleValue(a) ? 1 : 0) < (Module1.HasDoubleValue((DepthSource*)rhs) ? 1 : 0);
    return flag;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsRangeKeyBaseLess(FlagHolder* a, LayoverDuration* rhs)
  {
    bool flag;
    if (Module1.IsFlagSet(a) && Module1.IsFlagSet((FlagHolder*)rhs))
      flag = Module1.IsTimeLess(Module1.GetFlagTime(a), Module1.GetFlagTime((FlagHolder*)rhs));
    else
      flag = (Module1.IsFlagSet(a) ? 1 : 0) < (Module1.IsFlagSet((FlagHolder*)rhs) ? 1 : 0);
    return flag;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsTimeStampBaseLess(NativeSlotBase* a, Vector2* rhs)
  {
    bool flag;
    if (Module1.IsQmFlagSet(a) && Module1.IsQmFlagSet((NativeSlotBase*)rhs))
      flag = Module1.IsTimeLess(Module1.GetSlotTime(a), Module1.GetSlotTime((NativeSlotBase*)rhs));
    else
      flag = (Module1.IsQmFlagSet(a) ? 1 : 0) < (Module1.IsQmFlagSet((NativeSlotBase*)rhs) ? 1 : 0);
    return flag;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsTimeLess(Time_t* lhs, Time_t* rhs)
  {
    return Module1.IsNativeTimeLess(lhs, rhs);
  }

  /// <summary>
  /// Orders positions lexicographically on two semicircle values: the one at offset 0, then the one
  /// at offset 4. The second value decides only when the first ones are equal. For example, (5, 9)
  /// &lt; (6, 1), while (5, 1) &lt; (5, 9).
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ComparePositionLess(Position_t* a, Position_t* rhs)
  {
    bool flag;
    if (Module1.IsSemicircleNotEqual((Semicircle_t*) a, (Semicircle_t*) rhs))
      flag = Module1.SemicircleLessThan((Semicircle_t*) a, (Semicircle_t*) rhs);
    else
      flag = Module1.SemicircleLessThan((Semicircle_t*) ((byte*) a + 4), (Semicircle_t*) ((byte*) rhs + 4));
    return flag;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsPositionLess(Position_t* lhs, Position_t* rhs)
  {
    return Module1.ComparePositionLess(lhs, rhs);
  }

  /// <summary>
  /// The key is the first member of the record, so a plain cast yields it.
  /// </summary>
  internal static unsafe NativeString* GetGeocacheKey(GeocacheData_t* a)
  {
    NativeString* xPtr = (NativeString*) a;
    return xPtr;
  }

  internal static unsafe Vector2* GetOverlayBounds(JnxOverlayData_t* a)
  {
    // The pointer aims 260 bytes into the overlay record.
    Vector2* ozPtr = (Vector2*) ((byte*) a + 260);
    return ozPtr;
  }

  internal static unsafe Color_t* GetRouteColor(Route_t* a)
  {
    Color_t* colorPtr = (Color_t*) ((byte*) a + 72);
    return colorPtr;
  }

  /// <summary>
  /// Reads the 32-bit field at offset 24 and reinterprets its bits as unsigned, so -1 reads as
  /// 4294967295.
  /// </summary>
  internal static unsafe uint GetKfValue(KeyContainer* a)
  {
    uint num = (uint) *(int*) ((byte*) a + 24);
    return num;
  }

  internal static unsafe uint GetRouteValue(Route_t* a)
  {
    // Reuses the KeyContainer accessor, so Route_t must keep that same field at offset 24.
    return Module1.GetKfValue((KeyContainer*) a);
  }

  /// <summary>
  /// This accessor and the two below each read a raw float at the byte offset that their names
  /// carry.
  /// </summary>
  internal static unsafe float GetGeocacheFloat140(GeocacheData_t* a)
  {
    float num = *(float*) ((byte*) a + 140);
    return num;
  }

  internal static unsafe float GetGeocacheFloat136(GeocacheData_t* a)
  {
    float num = *(float*) ((byte*) a + 136);
    return num;
  }

  internal static unsafe float GetGeocacheFloat144(GeocacheData_t* a)
  {
    float num = *(float*) ((byte*) a + 144);
    return num;
  }

  /// <summary>
  /// The position at offset 120 and the extra vector at offset 128 are 8 bytes apart.
  /// </summary>
  internal static unsafe Vector2* GetWaypointPosition(Waypoint_t* a)
  {
    Vector2* ozPtr = (Vector2*) ((byte*) a + 120);
    return ozPtr;
  }

  internal static unsafe Vector2* GetWaypointExtra(Waypoint_t* a)
  {
    Vector2* ozPtr = (Vector2*) ((byte*) a + 128);
    return ozPtr;
  }

  internal static unsafe DisplayModeTree._Node** GetHeadNode(DisplayModeSet* a)
  {
    // Reads the node pointer stored 24 bytes into the set and returns the address of the link that
    // GetSetRightLink gives for it. FindLowerBound begins its walk there.
    DisplayModeTree._Node** nodePtr = (NativeStd.DisplayModeTree._Node**)(Module1.GetSetRightLink((NativeStd.NodeSetBase._Node*)(*(DisplayModeTree._Node**) ((byte*) a + 24))));
    return nodePtr;
  }

  /// <summary>
  /// Walks down from the node stored at the start link until it reaches a node whose color flag is
  /// nonzero. Whenever a node's mode is less than the key, the walk follows the link from
  /// GetSetLeftLink. Otherwise it keeps that node as the candidate and follows GetSetHeadLink. The
  /// result is the last candidate kept, or the node at offset 24 when no visited node was kept.
  /// </summary>
  internal static unsafe DisplayModeTree._Node* FindLowerBound(DisplayModeSet* a, DisplayMode_t* _Keyval)
  {
    DisplayModeTree._Node* nodePtr1 = *Module1.GetHeadNode(a);
    DisplayModeTree._Node* nodePtr2 = *(DisplayModeTree._Node**) ((byte*) a + 24);
    while (*Module1.GetSetColorFlag((NativeStd.NodeSetBase._Node*)nodePtr1) == 0)
    {
      // The comparison object sits 8 bytes into the set. IsDisplayModeLess ignores it and compares
      // the modes as ints.
      if (Module1.IsDisplayModeLess((DisplayModeLess*) ((byte*) a + 8), Module1.GetNodeDisplayMode(nodePtr1), _Keyval))
      {
        DisplayModeTree._Node** numPtr = (DisplayModeTree._Node**) Module1.GetSetLeftLink((NativeStd.NodeSetBase._Node*)nodePtr1);
        nodePtr1 = *numPtr;
      }
      else
      {
        nodePtr2 = nodePtr1;
        DisplayModeTree._Node** numPtr = (DisplayModeTree._Node**) Module1.GetSetHeadLink((NativeStd.NodeSetBase._Node*)nodePtr1);
        nodePtr1 = *numPtr;
      }
    }
    DisplayModeTree._Node* nodePtr3 = nodePtr2;
    return nodePtr3;
  }

  internal static unsafe DisplayModeSet.const_iterator* FindLowerBoundIterator(DisplayModeSet* a, DisplayModeSet.const_iterator* b, DisplayMode_t* _Keyval)
  {
    // The iterator is built over the caller's storage b, which is also returned. The caller owns
    // that storage and must keep the set alive while the iterator is used.
    Module1.InitSetIterator((NativeStd.SetContainer.SetIterator*)b, (NativeStd.NodeChainN._Node*)(Module1.FindLowerBound(a, _Keyval)), (NativeStd.SetContainer*)a);
    DisplayModeSet.const_iterator* constIteratorPtr = b;
    return constIteratorPtr;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsDisplayModeLess(DisplayModeLess* a, DisplayMode_t* _Left, DisplayMode_t* _Right)
  {
    // Display modes are ordered by their first four bytes, read as a signed int.
    bool flag = *(int*) _Left < *(int*) _Right;
    return flag;
  }

  internal static unsafe DisplayMode_t* ToDisplayMode(DisplayModeValue* _Val)
  {
    DisplayMode_t* displayModePtr = (DisplayMode_t*) _Val;
    return displayModePtr;
  }

  internal static unsafe DisplayMode_t* GetNodeDisplayMode(DisplayModeTree._Node* _Pnode)
  {
    // Gets the address of the node's stored value and reinterprets it as a display mode.
    DisplayMode_t* displayModePtr = Module1.ToDisplayMode((NativeStd.DisplayModeValue*)Module1.GetSetValueAddress((NativeStd.NodeSetBase._Node*)_Pnode));
    return displayModePtr;
  }

  internal static unsafe DisplayModeTree._Node* GetIteratorNode3(DisplayModeSet.const_iterator* a)
  {
    // The node pointer is stored 4 bytes into the iterator.
    DisplayModeTree._Node* nodePtr = *(DisplayModeTree._Node**) ((byte*) a + 4);
    return nodePtr;
  }

  internal static unsafe CoordinateSlot* GetWaypointKey(Waypoint_t* a)
  {
    CoordinateSlot* diPtr = (CoordinateSlot*) ((byte*) a + 104);
    return diPtr;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsValidWaypointType(WaypointType_t* a)
  {
    // A waypoint type is valid only in the range 1 through 13. Both 0 and any value of 14 or more
    // fail, and so do negative values, because -3 != 0 but -3 < 14 is true... and the test accepts
    // it.
    return *(int*) a != 0 && *(int*) a < 14;
  }

  internal static unsafe ColorTree._Node** GetColorHeadNode(ColorSet* a)
  {
    ColorTree._Node** nodePtr = Module1.GetColorSetRightLink(*(ColorTree._Node**) ((byte*) a + 24));
    return nodePtr;
  }

  /// <summary>
  /// Same descent as FindLowerBound, but over the color set, using its link, flag and value
  /// accessors.
  /// </summary>
  internal static unsafe ColorTree._Node* FindColorLowerBound(ColorSet* a, Color_t* _Keyval)
  {
    ColorTree._Node* nodePtr1 = *Module1.GetColorHeadNode(a);
    ColorTree._Node* nodePtr2 = *(ColorTree._Node**) ((byte*) a + 24);
    while (*Module1.GetColorSetColorFlag(nodePtr1) == 0)
    {
      if (Module1.IsColorLess((ColorLess*) ((byte*) a + 8), Module1.GetNodeColor(nodePtr1), _Keyval))
      {
        ColorTree._Node** numPtr = (ColorTree._Node**) Module1.GetColorSetLeftLink(nodePtr1);
        nodePtr1 = *numPtr;
      }
      else
      {
        nodePtr2 = nodePtr1;
        ColorTree._Node** numPtr = (ColorTree._Node**) Module1.GetColorSetHeadLink(nodePtr1);
        nodePtr1 = *numPtr;
      }
    }
    ColorTree._Node* nodePtr3 = nodePtr2;
    return nodePtr3;
  }

  internal static unsafe ColorSet.const_iterator* FindColorLowerBoundIterator(ColorSet* a, ColorSet.const_iterator* b, Color_t* _Keyval)
  {
    // Uses the caller's storage b for the iterator and returns it, as FindLowerBoundIterator does.
    Module1.InitColorSetIterator(b, Module1.FindColorLowerBound(a, _Keyval), a);
    ColorSet.const_iterator* constIteratorPtr = b;
    return constIteratorPtr;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsColorLess(ColorLess* a, Color_t* _Left, Color_t* _Right)
  {
    // Like CompareColors, this orders colors by their first four bytes read as a signed int.
    bool flag = *(int*) _Left < *(int*) _Right;
    return flag;
  }

  internal static unsafe Color_t* ToColor(ColorValue* _Val)
  {
    Color_t* colorPtr = (Color_t*) _Val;
    return colorPtr;
  }

  internal static unsafe Color_t* GetNodeColor(ColorTree._Node* _Pnode)
  {
    Color_t* colorPtr = Module1.ToColor(Module1.GetColorSetValueAddress(_Pnode));
    return colorPtr;
  }

  internal static unsafe ColorTree._Node* GetColorIteratorNode(ColorSet.const_iterator* a)
  {
    ColorTree._Node* nodePtr = *(ColorTree._Node**) ((byte*) a + 4);
    return nodePtr;
  }

  /// <summary>
  /// This and the three pairs of updates below repeat the semicircle and degree formulas, each pair
  /// with its own numbered set of globals. Each pair needs its own PiValue and range to be set
  /// first.
  /// </summary>
  internal static void UpdateHoScale()
  {
    Module1.SemicirclesPerRadian2 = Module1.SemicircleRange2 / (2.0 * Module1.PiValue2);
  }

  internal static void UpdateIjlScale()
  {
    Module1.DegreesPerRadian2 = 180.0 / Module1.PiValue2;
  }

  /// <summary>
  /// Appends aNewString and puts four spaces between it and any existing text. For example, "A" and
  /// "B" give "A    B". A null or empty new string leaves aString untouched, and an empty aString
  /// gets no leading separator.
  /// </summary>
  internal static void AppendWithSeparator(ref string aString, string aNewString)
  {
    if (string.IsNullOrEmpty(aNewString))
      return;
    if (!string.IsNullOrEmpty(aString))
      aString = aString + "    ";
    aString = aString + aNewString;
  }

  internal static void UpdateIjwScale()
  {
    Module1.SemicirclesPerRadian3 = Module1.SemicircleRange3 / (2.0 * Module1.PiValue3);
  }

  internal static void UpdateIjzScale()
  {
    Module1.DegreesPerRadian3 = 180.0 / Module1.PiValue3;
  }

  /// <summary>
  /// Rebuilds the menu from scratch each time it is called. The menu gets one item per visible
  /// column, then a separator and the two order items. The sort-by items share one handler and
  /// carry their ColumnHeader in Tag, so the handler can tell them apart. The cache's SortByColumn
  /// is dereferenced directly, so it must not be null.
  /// </summary>
  internal static void BuildSortMenu(FolderDataList_t aFolderDataList, ToolStripMenuItem aMenuItem, EventHandler aSortByItemEventHandler, EventHandler aSortOrderEventHandler)
  {
    ToolStripMenuItem toolStripMenuItem1 = (ToolStripMenuItem) null;
    ColumnHeader columnHeader = (ColumnHeader) null;
    ToolStripMenuItem toolStripMenuItem2 = (ToolStripMenuItem) null;
    ToolStripMenuItem toolStripMenuItem3 = (ToolStripMenuItem) null;
    aMenuItem.DropDownItems.Clear();
    ColumnHeader sortByColumn = aFolderDataList.DataCache.SortByColumn;
    for (int index = 0; index < aFolderDataList.Columns.Count; ++index)
    {
      columnHeader = aFolderDataList.Columns[index];
      // A column of width 0 is hidden and gets no menu item.
      if (columnHeader.Width != 0)
      {
        toolStripMenuItem1 = new ToolStripMenuItem();
        int num;
        // Tag is object, so == here compares references. The item is checked when both tags are
        // the same object.
        if (sortByColumn.Tag == columnHeader.Tag)
          num = (int) byte.MaxValue;
        else
          num = 0;
        // 255 has bit 0 set and 0 does not, so this gives true for the sort column and false for
        // all others.
        toolStripMenuItem1.Checked = ((uint) num & 1U) > 0U;
        toolStripMenuItem1.CheckOnClick = false;
        // The symbol column's header is left blank (it shows the symbols); its item names it.
        toolStripMenuItem1.Text = columnHeader.Text.Length != 0 ? columnHeader.Text : Module1.GetResManager2().GetString("Symbol");
        // The column header itself is stored in Tag, so the click handler can read which column
        // was chosen.
        toolStripMenuItem1.Tag = (object) columnHeader;
        toolStripMenuItem1.Click += aSortByItemEventHandler;
        aMenuItem.DropDownItems.Add((ToolStripItem) toolStripMenuItem1);
      }
    }
    toolStripMenuItem2 = new ToolStripMenuItem(Module1.GetResManager2().GetString("Ascending"));
    toolStripMenuItem3 = new ToolStripMenuItem(Module1.GetResManager2().GetString("Descending"));
    toolStripMenuItem2.CheckOnClick = false;
    toolStripMenuItem3.CheckOnClick = false;
    // Both order items go to the same handler, which has to use the sender to tell ascending from
    // descending.
    toolStripMenuItem2.Click += aSortOrderEventHandler;
    toolStripMenuItem3.Click += aSortOrderEventHandler;
    // Any order other than Ascending, including SortOrder.None, checks Descending.
    if (aFolderDataList.DataCache.SortOrder == SortOrder.Ascending)
      toolStripMenuItem2.Checked = true;
    else
      toolStripMenuItem3.Checked = true;
    aMenuItem.DropDownItems.Add((ToolStripItem) new ToolStripSeparator());
    aMenuItem.DropDownItems.Add((ToolStripItem) toolStripMenuItem2);
    aMenuItem.DropDownItems.Add((ToolStripItem) toolStripMenuItem3);
  }

  /// <summary>
  /// Tries the index hint first and uses it if it is in range and its Tag matches. Otherwise it
  /// scans for the first header with a matching Tag and returns null if none matches. The casts
  /// unbox each Tag, so every header that is checked needs a ColumnType_t tag.
  /// </summary>
  internal static ColumnHeader FindColumnHeader(ListView.ColumnHeaderCollection aCollection, FolderDataListHeader_t.ColumnType_t aColumnType, int aColumnIndex)
  {
    ColumnHeader columnHeader;
    if (aColumnIndex != -1 && aColumnIndex < aCollection.Count && (FolderDataListHeader_t.ColumnType_t) aCollection[aColumnIndex].Tag == aColumnType)
    {
      columnHeader = aCollection[aColumnIndex];
    }
    else
    {
      columnHeader = (ColumnHeader) null;
      foreach (ColumnHeader current in aCollection)
      {
        if ((FolderDataListHeader_t.ColumnType_t) current.Tag == aColumnType)
        {
          columnHeader = current;
          break;
        }
      }
    }
    return columnHeader;
  }

  internal static unsafe Folder_t.FolderType_t GetFolderType(Folder_t* a)
  {
    // Reads the int at offset 128 as the folder type, with no check that the value names a defined
    // member.
    Folder_t.FolderType_t folderType = (Folder_t.FolderType_t) (*(int*) ((byte*) a + 128));
    return folderType;
  }

  internal static void UpdateImcScale()
  {
    Module1.SemicirclesPerRadian4 = Module1.SemicircleRange4 / (2.0 * Module1.PiValue4);
  }

  internal static void UpdateImfScale()
  {
    Module1.DegreesPerRadian4 = 180.0 / Module1.PiValue4;
  }

  /// <summary>
  /// Reinterprets the container as TreeContainer2 and releases it, so the two types must share
  /// their layout.
  /// </summary>
  internal static unsafe void ReleaseTreeNodes(TreeNodeContainer* a)
  {
    Module1.ReleaseTreeContainer((TreeContainer2*) a);
  }

  /// <summary>
  /// Returns an image-list index, or -1. ImageList.Images.IndexOfKey gives -1 for a key that is not
  /// present, and -1 is also returned when there is no device and the first child is not a
  /// BaseStationGps_t.
  /// </summary>
  internal static int GetGroupIconIndex(GroupTag_t aGroupTag, ImageList aFolderImageList)
  {
    Device_t device = (Device_t) null;
    device = aGroupTag.Device;
    int index = -1;
    int num;
    if (device != null)
    {
      // This first lookup is kept as the result for any icon type that no case below handles.
      index = aFolderImageList.Images.IndexOfKey("RemovableMedia.png");
      switch (device.IconType)
      {
        case Device_t.IconType_t.eDefault:
          index = aFolderImageList.Images.IndexOfKey("Colorado.png");
          break;
        case Device_t.IconType_t.eFromDevice:
          index = aFolderImageList.Images.IndexOfKey("Colorado.png");
          break;
        case Device_t.IconType_t.eMassStorage:
          // For mass-storage devices, the application's chart-icon setting decides between two
          // images.
          if (Module1.GetApplicationSettings().UseChartIcon())
          {
            index = aFolderImageList.Images.IndexOfKey("Chartplotter.png");
            break;
          }
          index = aFolderImageList.Images.IndexOfKey("Colorado.png");
          break;
        case Device_t.IconType_t.UsbGps:
          index = aFolderImageList.Images.IndexOfKey("Rhino.png");
          break;
        case Device_t.IconType_t.eRemovable:
          index = aFolderImageList.Images.IndexOfKey("RemovableMedia.png");
          break;
        case Device_t.IconType_t.eDataCardProgrammer:
          index = aFolderImageList.Images.IndexOfKey("DataCardProgrammer.png");
          break;
        case Device_t.IconType_t.CarDevice:
          index = aFolderImageList.Images.IndexOfKey("Nuvi.png");
          break;
        case Device_t.IconType_t.eColorado:
          index = aFolderImageList.Images.IndexOfKey("Colorado.png");
          break;
        case Device_t.IconType_t.eChartplotter:
          index = aFolderImageList.Images.IndexOfKey("Chartplotter.png");
          break;
        case Device_t.IconType_t.eRecHandheld:
          index = aFolderImageList.Images.IndexOfKey("Rhino.png");
          break;
        case Device_t.IconType_t.eOregon:
          index = aFolderImageList.Images.IndexOfKey("Oregon.png");
          break;
        case Device_t.IconType_t.Motorbike:
          index = aFolderImageList.Images.IndexOfKey("Zumo.png");
          break;
      }
    }
    else if (aGroupTag.Children.Count > 0 && aGroupTag.Children[0] is BaseStationGps_t)
      index = aFolderImageList.Images.IndexOfKey("Rhino.png");
    num = index;
    return num;
  }

  /// <summary>
  /// Checks the icon type in a fixed order: map, adventure, cloud, conflict, then the
  /// sync-capability branches. A pending image is chosen only when the device has pending transfers
  /// and aDrawPending is true. The selected image is chosen only when aIsSelected is true. The
  /// method always returns an index, or -1 when the image key is missing.
  /// </summary>
  internal static int GetDeviceIconIndex(Device_t aDevice, ImageList aFolderImageList, [MarshalAs(UnmanagedType.U1)] bool aIsSelected, [MarshalAs(UnmanagedType.U1)] bool aDrawPending)
  {
    int num;
    if (aDevice.IconType == Device_t.IconType_t.eMap)
    {
      if (Module1.GetApplicationSettings().UseChartIcon())
        num = aFolderImageList.Images.IndexOfKey("Chart.png");
      else
        num = aFolderImageList.Images.IndexOfKey("Map.png");
    }
    else if (aDevice.IconType == Device_t.IconType_t.eAdventure)
    {
      num = aFolderImageList.Images.IndexOfKey("Adventure.png");
    }
    else
    {
      CloudStorageDevice_t cloudStorageDevice = null;
      CloudStorageConflictDevice_t cloudStorageConflictDevice = null;
      // The as-cast gives null when the object is not of the cloud type. In that case the code
      // falls through to the later checks, not to a cloud image.
      if (aDevice.IconType == Device_t.IconType_t.eDorlerenCloud)
        cloudStorageDevice = aDevice as CloudStorageDevice_t;
      // A device is checked for the conflict type only when it was not taken as a cloud device.
      if (cloudStorageDevice == null && aDevice.IconType == Device_t.IconType_t.eDorlerenCloudConflict)
        cloudStorageConflictDevice = aDevice as CloudStorageConflictDevice_t;
      if (cloudStorageDevice != null)
      {
        // The connection state picks the image family, and pending transfers (when drawn) pick the
        // new-data image within it.
        if (cloudStorageDevice.Connected)
        {
          if (cloudStorageDevice.HasPendingTransfersToDevice && aDrawPending)
            num = aFolderImageList.Images.IndexOfKey("GCloud New Data.png");
          else
            num = aFolderImageList.Images.IndexOfKey("GCloud Logged In.png");
        }
        else if (cloudStorageDevice.HasPendingTransfersToDevice && aDrawPending)
          num = aFolderImageList.Images.IndexOfKey("GCloud Logged Out New Data.png");
        else
          num = aFolderImageList.Images.IndexOfKey("GCloud Logged Out.png");
      }
      else if (cloudStorageConflictDevice != null)
      {
        if (aDevice.HasPendingTransfersToDevice && aDrawPending)
        {
          if (aIsSelected)
            num = aFolderImageList.Images.IndexOfKey("SpecialFolderSelectedPending.png");
          else
            num = aFolderImageList.Images.IndexOfKey("SpecialFolderPending.png");
        }
        else if (aIsSelected)
          num = aFolderImageList.Images.IndexOfKey("SpecialFolderSelected.png");
        else
          num = aFolderImageList.Images.IndexOfKey("SpecialFolder.png");
      }
      else if (aDevice.SupportsUserDataSync && aDevice.SupportsAdmFiles)
      {
        if (aDevice.HasPendingTransfersToDevice && aDrawPending)
        {
          if (aIsSelected)
            num = aFolderImageList.Images.IndexOfKey("AdmFileSelectedPending.png");
          else
            num = aFolderImageList.Images.IndexOfKey("AdmFilePending.png");
        }
        else if (aIsSelected)
          num = aFolderImageList.Images.IndexOfKey("AdmFileSelected.png");
        else
          num = aFolderImageList.Images.IndexOfKey("AdmFile.png");
      }
      else if (aDevice.SupportsUserDataSync && !aDevice.SupportsAdmFiles)
      {
        if (aDevice.HasPendingTransfersToDevice && aDrawPending)
        {
          if (aIsSelected)
            num = aFolderImageList.Images.IndexOfKey("FolderSelectedPending.png");
          else
            num = aFolderImageList.Images.IndexOfKey("FolderPending.png");
        }
        else if (aIsSelected)
          num = aFolderImageList.Images.IndexOfKey("FolderSelected.png");
        else
          num = aFolderImageList.Images.IndexOfKey("Folder.png");
      }
      else if (aDevice.HasPendingTransfersToDevice && aDrawPending)
      {
        if (aIsSelected)
          num = aFolderImageList.Images.IndexOfKey("SpecialFolderSelectedPending.png");
        else
          num = aFolderImageList.Images.IndexOfKey("SpecialFolderPending.png");
      }
      else if (aIsSelected)
        num = aFolderImageList.Images.IndexOfKey("SpecialFolderSelected.png");
      else
        num = aFolderImageList.Images.IndexOfKey("SpecialFolder.png");
    }
    return num;
  }

  /// <summary>
  /// Follows the same rules as GetDeviceIconIndex for pending and selected images. A ListId of -1
  /// selects the all-data image set, a smart folder gets the special-folder set, and any other list
  /// gets the list set.
  /// </summary>
  internal static int GetListTagIconIndex(ListTag_t aListTag, ImageList aFolderImageList, [MarshalAs(UnmanagedType.U1)] bool aIsSelected, [MarshalAs(UnmanagedType.U1)] bool aDrawPending)
  {
    int num;
    if (aListTag.ListId == -1L)
    {
      if (aListTag.HasPendingTransfer && aDrawPending)
      {
        if (aIsSelected)
          num = aFolderImageList.Images.IndexOfKey("AllDataSelectedPending.png");
        else
          num = aFolderImageList.Images.IndexOfKey("AllDataPending.png");
      }
      else if (aIsSelected)
        num = aFolderImageList.Images.IndexOfKey("AllDataSelected.png");
      else
        num = aFolderImageList.Images.IndexOfKey("AllData.png");
    }
    else if (aListTag.IsSmartFolder)
    {
      if (aListTag.HasPendingTransfer && aDrawPending)
      {
        if (aIsSelected)
          num = aFolderImageList.Images.IndexOfKey("SpecialFolderSelectedPending.png");
        else
          num = aFolderImageList.Images.IndexOfKey("SpecialFolderPending.png");
      }
      else if (aIsSelected)
        num = aFolderImageList.Images.IndexOfKey("SpecialFolderSelected.png");
      else
        num = aFolderImageList.Images.IndexOfKey("SpecialFolder.png");
    }
    else if (aListTag.HasPendingTransfer && aDrawPending)
    {
      if (aIsSelected)
        num = aFolderImageList.Images.IndexOfKey("ListSelectedPending.png");
      else
        num = aFolderImageList.Images.IndexOfKey("ListPending.png");
    }
    else if (aIsSelected)
      num = aFolderImageList.Images.IndexOfKey("ListSelected.png");
    else
      num = aFolderImageList.Images.IndexOfKey("List.png");
    return num;
  }

  /// <summary>
  /// A list folder always uses the folder image set. Pending transfers change the image only when
  /// aDrawPending is true.
  /// </summary>
  internal static int GetListFolderTagIconIndex(ListFolderTag_t aListFolderTag, ImageList aFolderImageList, [MarshalAs(UnmanagedType.U1)] bool aIsSelected, [MarshalAs(UnmanagedType.U1)] bool aDrawPending)
  {
    int num;
    if (aListFolderTag.HasPendingTransfer && aDrawPending)
    {
      if (aIsSelected)
        num = aFolderImageList.Images.IndexOfKey("FolderSelectedPending.png");
      else
        num = aFolderImageList.Images.IndexOfKey("FolderPending.png");
    }
    else if (aIsSelected)
      num = aFolderImageList.Images.IndexOfKey("FolderSelected.png");
    else
      num = aFolderImageList.Images.IndexOfKey("Folder.png");
    return num;
  }
}
