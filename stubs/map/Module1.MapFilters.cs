// Stand-in for the native map library's search filters (mpl.Filter_t: a kind word, then its list
// of criteria at +4), whose code and list element these sources don't hold. Nothing in the
// sources builds a filter's list, so a list holds nothing the program handed it: assigning one
// copies nothing and destroying one frees nothing.

unsafe internal partial class Module1
{
    /// <summary>
    /// The filter list's operator= (the list part of AssignBigFilter).
    /// </summary>
    internal static NativeStd.FilterListBase* AssignFilterListBase(NativeStd.FilterListBase* aTarget, NativeStd.FilterListBase* aSource)
    {
        return aTarget;
    }

    /// <summary>
    /// The filter's destructor.
    /// </summary>
    internal static void DisposeFilter(mpl.Filter_t* aFilter)
    {
    }
}
