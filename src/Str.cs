/// <summary>
/// String conversions between the native wide strings and managed strings.
/// </summary>
internal static class Str
{
    /// <summary>
    /// The managed copy of a native wide string (a std::wstring, laid out as NativeStd.NativeString);
    /// null when aString is null.
    /// </summary>
    public static unsafe string WString2String(bk.WString_t* aString)
    {
        if (aString == null)
        {
            return null;
        }
        return Module1.ToManagedString((NativeStd.NativeString*)aString);
    }
}
