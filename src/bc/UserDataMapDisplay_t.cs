using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native UserDataMapDisplay_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 348)]
    internal unsafe struct UserDataMapDisplay_t
    {
    }
}
