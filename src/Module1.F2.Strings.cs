// Module1.F2.Strings.cs: the native wide string's characters, empty state and swap.

unsafe internal partial class Module1
{
    // A native wide string (NativeStd.NativeString, 28 bytes) keeps its container proxy in its
    // first word, then at offset 4 either its characters (capacity below 8) or a pointer to them,
    // its length at offset 20 and its capacity at offset 24.

    /// <summary>
    /// The characters of the string, terminated by a zero character.
    /// </summary>
    internal static char* GetNativeStringChars(NativeStd.NativeString* aString)
    {
        if (*(uint*)((byte*)aString + 24) < 8u)
        {
            return (char*)((byte*)aString + 4);
        }
        return *(char**)((byte*)aString + 4);
    }

    internal static char* GetStringChars(NativeStd.NativeString* aString) => GetNativeStringChars(aString);

    /// <summary>
    /// Puts raw storage into the empty state: no characters, the inline buffer in use.
    /// </summary>
    internal static NativeStd.NativeString* InitEmptyNativeString(NativeStd.NativeString* aString)
    {
        *(int*)aString = 0;
        *(char*)((byte*)aString + 4) = '\0';
        *(uint*)((byte*)aString + 20) = 0u;
        *(uint*)((byte*)aString + 24) = 7u;
        return aString;
    }

    /// <summary>
    /// Swaps the contents of two strings: characters (inline or not), length and capacity. Each
    /// keeps its own proxy. A string swapped with itself is left alone.
    /// </summary>
    internal static void SwapNativeStrings(NativeStd.NativeString* aLeft, NativeStd.NativeString* aRight)
    {
        if (aLeft == aRight)
        {
            return;
        }
        for (int lOffset = 4; lOffset < 28; lOffset += 4)
        {
            int lSaved = *(int*)((byte*)aLeft + lOffset);
            *(int*)((byte*)aLeft + lOffset) = *(int*)((byte*)aRight + lOffset);
            *(int*)((byte*)aRight + lOffset) = lSaved;
        }
    }
}
