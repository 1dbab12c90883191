// Stands in for the native find engine's search results (fnd.ResultIntf_t and the GPI data result
// of a custom POI file): their name, description, comment, symbol, position and address fields.
// The only results made here are the user data results of the user data search
// (stubs/find/Module1.FindSearches.cs): a native fnd.UserDataResult_t block whose name is the
// string at +312 (Module1.GetUserDataResultBuffer), its position at +4 (when +16 holds 1: a
// route or track without points has none) and its symbol at +12 (-1: none; the data type byte
// at +340 stays 0); such a result has no description, comment or address and is no map POI.

unsafe internal partial class Module1
{
    static NativeStd.NativeString* sEmptyFindResultField;

    /// <summary>
    /// An empty native string kept for the life of the program.
    /// </summary>
    static NativeStd.NativeString* EmptyFindResultField() => NewManagedNativeString(ref sEmptyFindResultField, string.Empty);

    /// <summary>
    /// A new user data result (the caller owns it) with the name, symbol and position.
    /// </summary>
    static fnd.UserDataResult_t* NewUserDataResult(string aName, int aSymbol, geo.Position_t* aPosition)
    {
        fnd.UserDataResult_t* lResult = (fnd.UserDataResult_t*)NewZeroedBlock((uint)sizeof(fnd.UserDataResult_t));
        AssignManagedString(InitEmptyNativeString(GetUserDataResultBuffer(lResult)), aName);
        if (aPosition != null)
        {
            *(geo.Position_t*)((byte*)lResult + 4) = *aPosition;
            *(int*)((byte*)lResult + 16) = 1;
        }
        *(int*)((byte*)lResult + 12) = aSymbol;
        return lResult;
    }

    /// <summary>
    /// Frees a user data result that no handle owns, with its name's characters.
    /// </summary>
    static void DeleteUserDataResult(fnd.UserDataResult_t* aResult)
    {
        TidyNativeString(GetUserDataResultBuffer(aResult));
        @delete(aResult);
    }

    internal static string FindResultName(fnd.ResultIntf_t* aResult) => ToManagedString(GetUserDataResultBuffer((fnd.UserDataResult_t*)aResult));

    internal static string FindResultDescription(fnd.ResultIntf_t* aResult) => string.Empty;

    internal static string FindResultComment(fnd.ResultIntf_t* aResult) => string.Empty;

    internal static int FindResultSymbolIndex(fnd.ResultIntf_t* aResult) => *(int*)((byte*)aResult + 12);

    internal static bool FindResultIsPoi(fnd.ResultIntf_t* aResult) => false;

    internal static geo.Position_t* FindResultPosition(fnd.ResultIntf_t* aResult) => *(int*)((byte*)aResult + 16) != 0 ? (geo.Position_t*)((byte*)aResult + 4) : null;

    // ---- the address fields of a GPI search result ----

    internal static NativeStd.NativeString* GetGpiStreet(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiCity(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiState(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiPostal(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiCountry(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiPhone(void* aResult) => EmptyFindResultField();
}
