using System.Runtime.InteropServices;

namespace unl
{
    /// <summary>
    /// Native plain unlock code: the code text at offset 56, the expiry at 84 and the unlock
    /// item (16 bytes) at 92, so Size ends with the item.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 108)]
    internal unsafe struct PlainCode_t
    {
    }
}
