// Module1.StringChecks.cs: the native wide string's tests, over the helpers of Module1.NativeStrings.cs.

unsafe internal partial class Module1
{
    /// <summary>empty() of the string.</summary>
    internal static bool IsNativeStringEmpty(NativeStd.NativeString* _This) => NativeStringLength(_This) == 0;

    /// <summary>A route trail is a string: two are equal when their characters are.</summary>
    internal static bool RouteTrailTextsEqual(Database.RouteTrail_t* _Left, Database.RouteTrail_t* _Right) =>
        StringCompare(_Left, _Right, 2) == 0;

    /// <summary>The route trail a slot points at.</summary>
    internal static Database.RouteTrail_t* GetRouteTrailFromSlot(Globals.RouteTrailSlot* _This) => *(Database.RouteTrail_t**)_This;
}
