using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native BrowserIntf_t, reached only through pointers and Module1 helpers, which touch
    /// none of its fields; Size holds its first 32-bit slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct BrowserIntf_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal unsafe struct Listener_t
        {
        }
    }
}
