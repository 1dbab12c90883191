using System.Runtime.InteropServices;

namespace unl
{
    /// <summary>
    /// Native unlock item: the map family, product, region and subregion an unlock code is for,
    /// four 32-bit values in that order (Module1.SetItemFields). It sits at offset 92 of a
    /// PlainCode_t.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal unsafe struct Item_t
    {
    }
}
