// Module1.FeatureLinks.cs: the links of a feature: a vector of wide strings (28 bytes each; begin,
// end and capacity at offsets 12, 16 and 20).

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The link strings as a new managed list; an empty list for none.
    /// </summary>
    internal static List<string> LinksToList(gdb.Links_t* aLinks)
    {
        List<string> lList = new List<string>();
        byte* lFirst = (byte*)*(int*)((byte*)aLinks + 12);
        byte* lLast = (byte*)*(int*)((byte*)aLinks + 16);
        for (byte* lLink = lFirst; lLink != null && lLink < lLast; lLink += 28)
        {
            lList.Add(ToManagedString((NativeStd.NativeString*)lLink));
        }
        return lList;
    }

    /// <summary>
    /// Empties the links: every string is released, then the storage.
    /// </summary>
    internal static void FreeLinks(gdb.Links_t* aLinks) => DestroyStringVector(aLinks);
}
