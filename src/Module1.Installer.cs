// Module1.Installer.cs: the map installer's path and options, the unlock item's fields, and
// byte fills.

// The unlock item type is named as Module1.ProductCodes.cs names it.
using unl;
using Globals;
using ac;

unsafe internal partial class Module1
{
    static NativeStd.NativeString* sInstallerPath;

    /// <summary>
    /// The path of the map installer program, which is not installed with this program: an empty
    /// path, so IsInstallerMissing reports it missing.
    /// </summary>
    internal static NativeStd.NativeString* GetInstallerPath()
    {
        if (sInstallerPath == null)
        {
            NativeStd.NativeString* lPath = (NativeStd.NativeString*)@new(28u);
            StringConstruct(lPath, 2);
            sInstallerPath = lPath;
        }
        return sInstallerPath;
    }

    /// <summary>
    /// A path is blank when it holds nothing but white space.
    /// </summary>
    internal static bool IsPathBlank(NativeStd.NativeString* aPath)
    {
        return string.IsNullOrWhiteSpace(ToManagedString(aPath));
    }

    /// <summary>
    /// Whether the user agreed to send usage analytics: no analytics are collected here.
    /// </summary>
    internal static bool GetAnalyticsOption() => false;

    internal static bool IsOptionEnabled(bool aOption) => aOption;

    /// <summary>
    /// An unlock item names its map family, product, region and subregion, in that order.
    /// </summary>
    internal static void SetItemFields(Item_t* aItem, uint* aFamily, uint* aProduct, uint* aRegion, uint* aSubregion)
    {
        *(uint*)aItem = *aFamily;
        *(uint*)((byte*)aItem + 4) = *aProduct;
        *(uint*)((byte*)aItem + 8) = *aRegion;
        *(uint*)((byte*)aItem + 12) = *aSubregion;
    }

    internal static void FillBytes(byte* aFirst, uint aCount, byte* aValue)
    {
        for (uint i = 0; i < aCount; i++)
        {
            aFirst[i] = *aValue;
        }
    }

    internal static void FillBytes(sbyte* aFirst, uint aCount, sbyte* aValue) => FillBytes((byte*)aFirst, aCount, (byte*)aValue);

    internal static void FillBytesWithAllocator(byte* aFirst, uint aCount, byte* aValue, NativeStd.BufferAllocator3* aAllocator) => FillBytes(aFirst, aCount, aValue);
}
