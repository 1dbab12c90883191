// Module1.NativeStrings.cs: the native strings the program keeps in its objects: NativeString
// (std::wstring) and IlBuffer (std::string), both 28 bytes in the 32-bit layout.
//
// Layout of both: +0 the container word, +4 either the characters themselves (while the
// capacity is below 8 wide or 16 narrow characters) or a pointer to them, +20 the length,
// +24 the capacity. The characters always end with a zero character.

using System;

unsafe internal partial class Module1
{
    const int StringBufferOffset = 4;
    const int StringSizeOffset = 20;
    const int StringCapacityOffset = 24;

    // Inline capacity of a string whose characters are aWidth bytes wide: 7 wide, 15 narrow.
    static uint StringInlineCapacity(int aWidth)
    {
        return (uint)(16 / aWidth - 1);
    }

    static byte* StringChars(void* aString, int aWidth)
    {
        byte* lString = (byte*)aString;
        if (*(uint*)(lString + StringCapacityOffset) > StringInlineCapacity(aWidth))
        {
            return (byte*)*(uint*)(lString + StringBufferOffset);
        }
        return lString + StringBufferOffset;
    }

    static void StringConstruct(void* aString, int aWidth)
    {
        byte* lString = (byte*)aString;
        *(int*)lString = 0;
        *(uint*)(lString + StringSizeOffset) = 0;
        *(uint*)(lString + StringCapacityOffset) = StringInlineCapacity(aWidth);
        for (int i = 0; i < aWidth; i++)
        {
            lString[StringBufferOffset + i] = 0;
        }
    }

    static void StringTidy(void* aString, int aWidth)
    {
        byte* lString = (byte*)aString;
        if (*(uint*)(lString + StringCapacityOffset) > StringInlineCapacity(aWidth))
        {
            @delete((void*)*(uint*)(lString + StringBufferOffset));
        }
        *(uint*)(lString + StringSizeOffset) = 0;
        *(uint*)(lString + StringCapacityOffset) = StringInlineCapacity(aWidth);
        for (int i = 0; i < aWidth; i++)
        {
            lString[StringBufferOffset + i] = 0;
        }
    }

    // Replaces the contents with aCount characters at aChars (which may lie inside the string).
    static void StringAssign(void* aString, byte* aChars, uint aCount, int aWidth)
    {
        byte* lString = (byte*)aString;
        uint lCapacity = *(uint*)(lString + StringCapacityOffset);
        if (aCount > lCapacity)
        {
            uint lNewCapacity = aCount | StringInlineCapacity(aWidth);
            byte* lNew = (byte*)@new((lNewCapacity + 1) * (uint)aWidth);
            Buffer.MemoryCopy(aChars, lNew, (long)aCount * aWidth, (long)aCount * aWidth);
            if (lCapacity > StringInlineCapacity(aWidth))
            {
                @delete((void*)*(uint*)(lString + StringBufferOffset));
            }
            *(uint*)(lString + StringBufferOffset) = (uint)lNew;
            *(uint*)(lString + StringCapacityOffset) = lNewCapacity;
        }
        else
        {
            byte* lChars = StringChars(aString, aWidth);
            Buffer.MemoryCopy(aChars, lChars, (long)aCount * aWidth, (long)aCount * aWidth);
        }
        byte* lEnd = StringChars(aString, aWidth) + aCount * aWidth;
        for (int i = 0; i < aWidth; i++)
        {
            lEnd[i] = 0;
        }
        *(uint*)(lString + StringSizeOffset) = aCount;
    }

    static int StringCompare(void* aLeft, void* aRight, int aWidth)
    {
        uint lLeftSize = *(uint*)((byte*)aLeft + StringSizeOffset);
        uint lRightSize = *(uint*)((byte*)aRight + StringSizeOffset);
        byte* lLeft = StringChars(aLeft, aWidth);
        byte* lRight = StringChars(aRight, aWidth);
        uint lCount = Math.Min(lLeftSize, lRightSize);
        for (uint i = 0; i < lCount; i++)
        {
            int lDifference = aWidth == 2
                ? ((ushort*)lLeft)[i] - ((ushort*)lRight)[i]
                : lLeft[i] - lRight[i];
            if (lDifference != 0)
            {
                return lDifference;
            }
        }
        return lLeftSize.CompareTo(lRightSize);
    }

    // std::wstring

    /// <summary>
    /// The string's text as a managed string.
    /// </summary>
    internal static string NativeStringText(NativeStd.NativeString* aString)
    {
        return new string((char*)StringChars(aString, 2), 0, (int)*(uint*)((byte*)aString + StringSizeOffset));
    }

    internal static uint NativeStringLength(NativeStd.NativeString* aString)
    {
        return *(uint*)((byte*)aString + StringSizeOffset);
    }

    internal static NativeStd.NativeString* AssignNativeStringChars(NativeStd.NativeString* aString, char* aChars, uint aCount)
    {
        StringAssign(aString, (byte*)aChars, aCount, 2);
        return aString;
    }

    internal static NativeStd.NativeString* CopyNativeStringValue(NativeStd.NativeString* aString, NativeStd.NativeString* aOther)
    {
        if (aString != aOther)
        {
            StringAssign(aString, StringChars(aOther, 2), NativeStringLength(aOther), 2);
        }
        return aString;
    }

    internal static void TidyNativeString(NativeStd.NativeString* aString)
    {
        StringTidy(aString, 2);
    }

    internal static NativeStd.NativeString* NewNativeStringCopy(NativeStd.NativeString* aOther)
    {
        NativeStd.NativeString* lString = (NativeStd.NativeString*)@new(28u);
        InitEmptyNativeString(lString);
        CopyNativeStringValue(lString, aOther);
        return lString;
    }

    internal static NativeStd.NativeString* AssignManagedString(NativeStd.NativeString* aString, string aText)
    {
        fixed (char* lChars = aText ?? string.Empty)
        {
            StringAssign(aString, (byte*)lChars, (uint)(aText ?? string.Empty).Length, 2);
        }
        return aString;
    }

    // std::string

    internal static NativeStd.IlBuffer* ConstructIlBuffer(NativeStd.IlBuffer* aString)
    {
        StringConstruct(aString, 1);
        return aString;
    }

    /// <summary>
    /// The string's characters, zero-terminated (c_str).
    /// </summary>
    internal static sbyte* GetBufferChars(NativeStd.IlBuffer* aString)
    {
        return (sbyte*)StringChars(aString, 1);
    }

    internal static NativeStd.IlBuffer* CopyIlBufferValue(NativeStd.IlBuffer* aString, NativeStd.IlBuffer* aOther)
    {
        if (aString != aOther)
        {
            StringAssign(aString, StringChars(aOther, 1), *(uint*)((byte*)aOther + StringSizeOffset), 1);
        }
        return aString;
    }

    /// <summary>
    /// The string's destructor: frees the characters when they lie outside the object and leaves
    /// the string empty.
    /// </summary>
    internal static void ReleaseIlBuffer(NativeStd.IlBuffer* aString)
    {
        StringTidy(aString, 1);
    }

    /// <summary>
    /// operator&lt; of two strings: character by character, then the shorter first.
    /// </summary>
    internal static bool IsIlBufferLess(NativeStd.IlBuffer* aLeft, NativeStd.IlBuffer* aRight)
    {
        return StringCompare(aLeft, aRight, 1) < 0;
    }

    internal static bool IsNativeStringLess(NativeStd.NativeString* aLeft, NativeStd.NativeString* aRight)
    {
        return StringCompare(aLeft, aRight, 2) < 0;
    }
}
