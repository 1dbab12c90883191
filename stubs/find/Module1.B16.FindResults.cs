// Stands in for the native find engine's search results (fnd.ResultIntf_t and the GPI data result
// of a custom POI file): their name, description, comment, symbol, position and address fields.
// The engine runs no search here and makes no result, so a result has nothing to tell: its texts
// are empty, it has no symbol (-1) and no position, and it is no map POI.

unsafe internal partial class Module1
{
    static NativeStd.NativeString* sEmptyFindResultField;

    /// <summary>
    /// An empty native string kept for the life of the program.
    /// </summary>
    static NativeStd.NativeString* EmptyFindResultField() => NewManagedNativeString(ref sEmptyFindResultField, string.Empty);

    internal static string FindResultName(fnd.ResultIntf_t* aResult) => string.Empty;

    internal static string FindResultDescription(fnd.ResultIntf_t* aResult) => string.Empty;

    internal static string FindResultComment(fnd.ResultIntf_t* aResult) => string.Empty;

    internal static int FindResultSymbolIndex(fnd.ResultIntf_t* aResult) => -1;

    internal static bool FindResultIsPoi(fnd.ResultIntf_t* aResult) => false;

    internal static geo.Position_t* FindResultPosition(fnd.ResultIntf_t* aResult) => null;

    // ---- the address fields of a GPI search result ----

    internal static NativeStd.NativeString* GetGpiStreet(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiCity(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiState(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiPostal(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiCountry(void* aResult) => EmptyFindResultField();

    internal static NativeStd.NativeString* GetGpiPhone(void* aResult) => EmptyFindResultField();
}
