using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native ProfileSelection_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 60)]
    internal unsafe struct ProfileSelection_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal unsafe struct Listener_t
        {
        }
    }
}
