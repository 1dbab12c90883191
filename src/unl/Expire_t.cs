using System.Runtime.InteropServices;

namespace unl
{
    /// <summary>
    /// Native expiry of an unlock code, read as a two-slot record (Module1.AsExpireRecord); it
    /// lies between offset 84 and the item at 92 of a PlainCode_t.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct Expire_t
    {
    }
}
