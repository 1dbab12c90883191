using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native PersistentMarqueeImpl_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal unsafe struct PersistentMarqueeImpl_t
    {
    }
}
