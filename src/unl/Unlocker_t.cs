using System.Runtime.InteropServices;

namespace unl
{
    /// <summary>
    /// Native Unlocker_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal unsafe struct Unlocker_t
    {
    }
}
