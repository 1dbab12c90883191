using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native PlainCode_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    internal unsafe struct PlainCode_t
    {
    }
}
