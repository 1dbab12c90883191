// Module1.StringIterators.cs: checked iterators over the native wide strings, their case folding, and
// boost's shared counts, optional flags and owned records of Module1.CopyrightInfo.cs.

using System.Globalization;
using System.Windows.Forms;

unsafe internal partial class Module1
{
    // A checked string iterator keeps the string it belongs to in its first word (the secure
    // iterator base, as IsIteratorBound reads it) and the character pointer at +4.

    static void StringIteratorAt(NativeStd.zy* aIterator, NativeStd.NativeString* aString, char* aPointer)
    {
        *(uint*)aIterator = (uint)aString;
        *(uint*)((byte*)aIterator + 4) = (uint)aPointer;
    }

    /// <summary>
    /// begin() of the string: an iterator at its first character.
    /// </summary>
    internal static void MakeNativeStringBeginIterator(NativeStd.NativeString* aString, NativeStd.zy* aIterator)
    {
        StringIteratorAt(aIterator, aString, GetNativeStringChars(aString));
    }

    /// <summary>
    /// end() of the string: an iterator just past its last character.
    /// </summary>
    internal static void MakeNativeStringEndIterator(NativeStd.NativeString* aString, NativeStd.zy* aIterator)
    {
        StringIteratorAt(aIterator, aString, GetNativeStringChars(aString) + NativeStringLength(aString));
    }

    /// <summary>
    /// Moves a string iterator by aOffset characters; the result must stay within the string,
    /// its end included.
    /// </summary>
    internal static void AdvanceCheckedStringIterator(NativeStd.dm* aIterator, int aOffset)
    {
        NativeStd.NativeString* lString = (NativeStd.NativeString*)*(uint*)aIterator;
        if (lString == null)
        {
            _invalid_parameter_noinfo();
        }
        char* lFirst = GetNativeStringChars(lString);
        char* lTarget = (char*)*(uint*)((byte*)aIterator + 4) + aOffset;
        if (lTarget < lFirst || lTarget > lFirst + NativeStringLength(lString))
        {
            _invalid_parameter_noinfo();
        }
        *(uint*)((byte*)aIterator + 4) = (uint)lTarget;
    }

    /// <summary>
    /// The begin iterator of a string range (offset 0 of the range).
    /// </summary>
    internal static void CopyStringRangeBeginIterator(boost.NativeStringIteratorRange* aRange, NativeStd.zy* aIterator)
    {
        *(ulong*)aIterator = *(ulong*)aRange;
    }

    /// <summary>
    /// The end iterator of a string range (offset 8 of the range).
    /// </summary>
    internal static void CopyStringRangeEndIterator(boost.NativeStringIteratorRange* aRange, NativeStd.zy* aIterator)
    {
        *(ulong*)aIterator = *(ulong*)((byte*)aRange + 8);
    }

    /// <summary>
    /// The wide character classification facet of a locale. The program's locales are the
    /// framework's culture, so the facet is the locale object itself.
    /// </summary>
    internal static NativeStd.locale* GetLocaleCtypeFacet(NativeStd.locale* aLocale)
    {
        return aLocale;
    }

    /// <summary>
    /// ctype::tolower of one character, in the current culture.
    /// </summary>
    internal static char ToLowerByCtypeFacet(NativeStd.locale* aFacet, char aChar)
    {
        return char.ToLower(aChar, CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Sets an optional flag: its value byte at +1, then its initialised byte at +0.
    /// </summary>
    internal static void AssignOptionalBoolFlag(Globals.NativeFlag2* aFlag, bool* aValue)
    {
        *((byte*)aFlag + 1) = *aValue ? (byte)1 : (byte)0;
        *(byte*)aFlag = 1;
    }

    /// <summary>
    /// Deletes a maps-info record: its name at +28 and the optional strings at +56, +68 and +72.
    /// </summary>
    internal static void DeleteMapsInfoData(usg.MapsInfoData_t* aData)
    {
        if (aData == null)
        {
            return;
        }
        TidyNativeString((NativeStd.NativeString*)((byte*)aData + 28));
        FreePointerSlot((Globals.PointerSlot*)((byte*)aData + 56));
        FreePointerSlot((Globals.PointerSlot*)((byte*)aData + 68));
        FreePointerSlot((Globals.PointerSlot*)((byte*)aData + 72));
        @delete(aData);
    }

    /// <summary>
    /// Deletes a devices-info record: its id at +16 and the optional strings at +44, +48, +52.
    /// </summary>
    internal static void DeleteDevicesInfoData(usg.DevicesInfoData_t* aData)
    {
        if (aData == null)
        {
            return;
        }
        TidyNativeString((NativeStd.NativeString*)((byte*)aData + 16));
        FreePointerSlot((Globals.PointerSlot*)((byte*)aData + 44));
        FreePointerSlot((Globals.PointerSlot*)((byte*)aData + 48));
        FreePointerSlot((Globals.PointerSlot*)((byte*)aData + 52));
        @delete(aData);
    }

    /// <summary>
    /// The counted base's destructor: the counts hold nothing to release.
    /// </summary>
    internal static void DestroySharedCountBase(boost.detail.sp_counted_base* aCounted)
    {
    }

    /// <summary>
    /// Drops one use of a shared count (use count at +4, weak count at +8). The last use drops
    /// the weak reference the uses hold together, and the last weak reference frees the block.
    /// </summary>
    internal static void ReleaseSharedCountUse(boost.detail.sp_counted_base* aCounted)
    {
        int* lUses = (int*)((byte*)aCounted + 4);
        int* lWeak = (int*)((byte*)aCounted + 8);
        if (System.Threading.Interlocked.Decrement(ref *lUses) == 0)
        {
            if (System.Threading.Interlocked.Decrement(ref *lWeak) == 0)
            {
                DestroySharedCountBase(aCounted);
                @delete(aCounted);
            }
        }
    }

    /// <summary>
    /// True when the object is there.
    /// </summary>
    internal static bool IsManagedObjectNotNull(object aObject)
    {
        return aObject != null;
    }

    /// <summary>
    /// The size of the screen the main window was moved to, kept for the map view's buffers.
    /// </summary>
    internal static int MScreenWidth;
    internal static int MScreenHeight;

    internal static void StoreMainWindowScreenSize(int aWidth, int aHeight)
    {
        MScreenWidth = aWidth;
        MScreenHeight = aHeight;
    }
}
