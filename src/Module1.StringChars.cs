// Module1.StringChars.cs: the native wide string's characters, empty state and swap, over the
// string layout of Module1.NativeStrings.cs (StringChars, StringConstruct).

unsafe internal partial class Module1
{
    /// <summary>
    /// The characters of the string, terminated by a zero character.
    /// </summary>
    internal static char* GetNativeStringChars(NativeStd.NativeString* aString) => (char*)StringChars(aString, 2);

    internal static char* GetStringChars(NativeStd.NativeString* aString) => GetNativeStringChars(aString);

    /// <summary>
    /// Puts raw storage into the empty state: no characters, the inline buffer in use.
    /// </summary>
    internal static NativeStd.NativeString* InitEmptyNativeString(NativeStd.NativeString* aString)
    {
        StringConstruct(aString, 2);
        return aString;
    }

    /// <summary>
    /// Swaps the contents of two strings: characters (inline or not), length and capacity. Each
    /// keeps its own container word. A string swapped with itself is left alone.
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

    /// <summary>
    /// Two strings are equal when they hold the same characters.
    /// </summary>
    internal static bool NativeStringsEqual(NativeStd.NativeString* aLeft, NativeStd.NativeString* aRight)
    {
        uint lLength = NativeStringLength(aLeft);
        if (lLength != NativeStringLength(aRight))
        {
            return false;
        }
        char* lLeft = GetNativeStringChars(aLeft);
        char* lRight = GetNativeStringChars(aRight);
        for (uint i = 0; i < lLength; i++)
        {
            if (lLeft[i] != lRight[i])
            {
                return false;
            }
        }
        return true;
    }
}
