// Module1.SelectedProducts.cs: the product selections of the map displays, and the sizes shown for
// map downloads.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// True when the selection holds a product.
    /// </summary>
    internal static bool IsSelectionValid(tdb.ProductSelection_t* aSelection) => SelectionHoldsProduct(aSelection);

    internal static tdb.Product_t* GetSelectedProduct(tdb.ProductSelection_t* aSelection) => ReadSelectionProduct(aSelection);

    /// <summary>
    /// The master selection is the one the collection implementation holds at offset 268.
    /// </summary>
    internal static tdb.ProductSelection_t* MapDisplayCollectionImpl_MasterProductSelection(bc.MapDisplayCollectionImpl_t* aCollection)
    {
        return GetHeldProductSelection((Globals.ProductSelectionHolder*)((byte*)aCollection + 268));
    }

    static NativeStd.NativeString* sByteSizeText;

    /// <summary>
    /// A byte count as the user reads it: bytes, then KB, MB or GB with one decimal
    /// (1536 gives "1.5 KB").
    /// </summary>
    internal static NativeStd.NativeString* FormatByteSize(ulong aBytes)
    {
        string[] lUnits = { "bytes", "KB", "MB", "GB", "TB" };
        double lSize = aBytes;
        int lUnit = 0;
        while (lSize >= 1024.0 && lUnit < lUnits.Length - 1)
        {
            lSize /= 1024.0;
            lUnit++;
        }
        string lText = lUnit == 0 ? string.Format("{0} {1}", aBytes, lUnits[0]) : string.Format("{0:0.0} {1}", lSize, lUnits[lUnit]);
        return NewManagedNativeString(ref sByteSizeText, lText);
    }
}
