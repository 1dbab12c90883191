using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native AdventureManagerImpl_t, reached only through pointers and Module1 helpers, which touch
    /// none of its fields; Size holds its first 32-bit slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe partial struct AdventureManagerImpl_t
    {
    }
}
