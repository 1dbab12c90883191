using System.Runtime.InteropServices;

namespace bf
{
    /// <summary>
    /// Native ZipProgress_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal unsafe struct ZipProgress_t
    {
    }
}
