// Module1.Options.cs: byte and contact vectors, flagged values and times of Module1.BrowserDialogs.cs;
// the settings options, key set, tree sizes, shared holders and path splitting of Module1.ChartViewports.cs.

using System;

unsafe internal partial class Module1
{
    // Byte vectors: first at +12, last at +16, end of storage at +20.

    /// <summary>
    /// vector::clear of a byte vector: its storage stays, its size becomes 0.
    /// </summary>
    internal static void ClearArrayBuffer(NativeStd.ArrayBuffer* aBuffer)
    {
        *(uint*)((byte*)aBuffer + 16) = *(uint*)((byte*)aBuffer + 12);
    }

    /// <summary>
    /// std::copy of bytes; returns the end of the copy.
    /// </summary>
    internal static byte* CopyByteRange(byte* _First, byte* _Last, byte* _Dest)
    {
        long lCount = _Last - _First;
        if (lCount > 0)
        {
            Buffer.MemoryCopy(_First, _Dest, lCount, lCount);
        }
        return _Dest + lCount;
    }

    /// <summary>
    /// Copies bytes into the vector's raw storage at _Dest; returns the end of the copy.
    /// </summary>
    internal static byte* CopyBytesToPointer(NativeStd.ArrayBuffer* aBuffer, byte* _First, byte* _Last, byte* _Dest)
    {
        return CopyByteRange(_First, _Last, _Dest);
    }

    // Contact vectors: 32-byte contact records, plain values.

    internal static uint GetContactCount(NativeStd.ContactVector* aVector)
    {
        return (uint)((*(uint*)((byte*)aVector + 16) - *(uint*)((byte*)aVector + 12)) / 32);
    }

    /// <summary>
    /// Destroys a range of contacts: a contact record owns nothing.
    /// </summary>
    internal static void DestroyContactRange(NativeStd.ContactVector* aVector, gdb.ContactInfo_t* _First, gdb.ContactInfo_t* _Last)
    {
    }

    internal static void DeallocateContacts(NativeStd.NativeBlock2* aAllocator, gdb.ContactInfo_t* _Ptr, uint _Count)
    {
        @delete(_Ptr);
    }

    /// <summary>
    /// Builds a checked contact iterator at _Ptr, which must lie within the vector (its end
    /// included).
    /// </summary>
    internal static NativeStd.ContactIteratorRange* InitContactIterator(NativeStd.ContactIteratorRange* aIterator, gdb.ContactInfo_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aIterator);
        if (_Pvector == null || *(uint*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > *(uint*)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, _Pvector);
        *(uint*)((byte*)aIterator + 4) = (uint)_Ptr;
        return aIterator;
    }

    /// <summary>
    /// The value of a flagged double (the flag is at +8).
    /// </summary>
    internal static double* GetFlaggedValue(Globals.FlaggedValue* aValue)
    {
        return (double*)aValue;
    }

    // Times are whole seconds since 1989-12-31 00:00:00 UTC, in 32 bits.
    static readonly DateTime sTimeEpoch = new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// A new time: the epoch itself.
    /// </summary>
    internal static Globals.Time_t* InitTime(Globals.Time_t* aTime)
    {
        *(int*)aTime = 0;
        return aTime;
    }

    /// <summary>
    /// Sets a time from its UTC calendar parts.
    /// </summary>
    internal static Globals.Time_t* SetTime(Globals.Time_t* aTime, ushort aYear, ushort aMonth, ushort aDay, ushort aHour, ushort aMinute, ushort aSecond)
    {
        DateTime lTime = new DateTime(aYear, aMonth, aDay, aHour, aMinute, aSecond, DateTimeKind.Utc);
        *(uint*)aTime = (uint)(long)(lTime - sTimeEpoch).TotalSeconds;
        return aTime;
    }

    // A settings option (104 bytes): registry key at +4, value name at +68, the value set by the
    // user in the slot at +96 (a pointer to it, or 0), and the default value from +100 (8-byte
    // values from +104). Its value is the user's when set, the default otherwise.

    static T* OptionValue<T>(void* aOption) where T : unmanaged
    {
        uint lSet = *(uint*)((byte*)aOption + 96);
        if (lSet != 0)
        {
            return (T*)lSet;
        }
        return (T*)((byte*)aOption + (sizeof(T) == 8 ? 104 : 100));
    }

    internal static int* GetDepthUnitsValue(win.DepthUnitsOption* aOption) => OptionValue<int>(aOption);

    internal static int* GetDisplayOptionValue(win.DisplayOption* aOption) => OptionValue<int>(aOption);

    internal static int* GetNavaidOptionValue(win.NavaidOption* aOption) => OptionValue<int>(aOption);

    internal static double* GetScaleOptionValue(win.ScaleOption* aOption) => OptionValue<double>(aOption);

    internal static byte* GetWindowStateValue(win.WindowState* aOption) => OptionValue<byte>(aOption);

    internal static int* GetTimerStateValue(win.TimerState* aOption) => OptionValue<int>(aOption);

    internal static int* GetRenderingQualityValue(Windows2.RenderingQualitySetting* aOption) => OptionValue<int>(aOption);

    internal static int* GetLabelQuantityValue(Windows2.LabelQuantitySetting* aOption) => OptionValue<int>(aOption);

    internal static int* GetIconSizeValue(Windows2.IconSizeSetting* aOption) => OptionValue<int>(aOption);

    internal static float* GetFloatSettingValue(Windows2.FloatSetting* aOption) => OptionValue<float>(aOption);

    /// <summary>
    /// The object a shared holder points at (its first word).
    /// </summary>
    internal static void* GetSharedObject(Globals.SharedHandleHolder* aHolder)
    {
        return (void*)*(uint*)aHolder;
    }

    /// <summary>
    /// The DIB section a shared holder points at.
    /// </summary>
    internal static gdi.HandleDibSection_t* GetDibSectionHandle(Globals.DibSectionHolder* aHolder)
    {
        return (gdi.HandleDibSection_t*)*(uint*)aHolder;
    }

    /// <summary>
    /// The shared holder's destructor: its count (at +4) drops one use.
    /// </summary>
    internal static void ResetHandleBox(NativeStd.HandleBox* aHolder)
    {
        uint lCount = *(uint*)((byte*)aHolder + 4);
        if (lCount != 0)
        {
            ReleaseSharedCountUse((boost.detail.sp_counted_base*)lCount);
        }
        *(uint*)aHolder = 0;
        *(uint*)((byte*)aHolder + 4) = 0;
    }

    // Element counts of the maps and sets (at +28).

    internal static uint GetKeyedMapSize(NativeStd.KeyedMap* aTree) => *(uint*)((byte*)aTree + 28);

    internal static uint GetKmlMapSize(NativeStd.KmlMap* aTree) => *(uint*)((byte*)aTree + 28);

    internal static uint GetLinkedSetSize(NativeStd.LinkedSet* aTree) => *(uint*)((byte*)aTree + 28);

    internal static uint GetRouteListSize(NativeStd.RouteList* aTree) => *(uint*)((byte*)aTree + 28);

    // The set of 32-bit keys (KeySet): 20-byte nodes, key at +12, nil flag at +17.

    internal static sbyte* GetKeyNodeIsNilFlag(NativeStd.KeyTree._Node* aNode) => (sbyte*)((byte*)aNode + UintNodeNil);

    internal static NativeStd.KeyTree._Node** GetKeyNodeLeftLink(NativeStd.KeyTree._Node* aNode) => (NativeStd.KeyTree._Node**)aNode;

    internal static NativeStd.KeyTree._Node** GetKeyNodeParentLink(NativeStd.KeyTree._Node* aNode) => (NativeStd.KeyTree._Node**)((byte*)aNode + 4);

    internal static NativeStd.KeyTree._Node** GetKeyNodeRightLink(NativeStd.KeyTree._Node* aNode) => (NativeStd.KeyTree._Node**)((byte*)aNode + 8);

    internal static NativeStd.KeyValue* GetKeyNodeValue(NativeStd.KeyTree._Node* aNode) => (NativeStd.KeyValue*)((byte*)aNode + 12);

    internal static NativeStd.KeySet.const_iterator* InitKeyIterator(NativeStd.KeySet.const_iterator* aIterator, NativeStd.KeyTree._Node* aNode, NativeStd.KeySet* aSet)
    {
        TreeIteratorAt(aIterator, aNode, aSet);
        return aIterator;
    }

    /// <summary>
    /// _wsplitpath: splits a path into drive (up to 3 characters with the colon), directory (up to
    /// the last separator, included), base name and extension (from the last dot, included).
    /// Each part is written zero-terminated to its buffer, unless the buffer is null.
    /// </summary>
    internal static void _wsplitpath(char* aPath, char* aDrive, char* aDir, char* aBase, char* aExt)
    {
        string lPath = aPath == null ? string.Empty : new string(aPath);
        string lDrive = lPath.Length >= 2 && lPath[1] == ':' ? lPath.Substring(0, 2) : string.Empty;
        string lRest = lPath.Substring(lDrive.Length);
        int lSeparator = lRest.LastIndexOfAny(new[] { '\\', '/' });
        string lDir = lRest.Substring(0, lSeparator + 1);
        string lName = lRest.Substring(lSeparator + 1);
        int lDot = lName.LastIndexOf('.');
        string lBase = lDot < 0 ? lName : lName.Substring(0, lDot);
        string lExt = lDot < 0 ? string.Empty : lName.Substring(lDot);
        WritePathPart(aDrive, lDrive);
        WritePathPart(aDir, lDir);
        WritePathPart(aBase, lBase);
        WritePathPart(aExt, lExt);
    }

    static void WritePathPart(char* aBuffer, string aPart)
    {
        if (aBuffer == null)
        {
            return;
        }
        for (int i = 0; i < aPart.Length; i++)
        {
            aBuffer[i] = aPart[i];
        }
        aBuffer[aPart.Length] = '\0';
    }
}
