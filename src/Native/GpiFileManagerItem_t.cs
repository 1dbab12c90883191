using System.Runtime.InteropServices;

namespace Native
{
    /// <summary>
    /// Native GpiFileManagerItem_t, reached only through pointers and Module1 helpers; the item
    /// handle raises its reference count at +4 (Module1.AddReference), so Size covers 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct GpiFileManagerItem_t
    {
    }
}
