using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native NonsyncTransfer_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    internal unsafe struct NonsyncTransfer_t
    {
    }
}
