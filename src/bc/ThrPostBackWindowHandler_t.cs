using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native ThrPostBackWindowHandler_t, reached only through pointers and Module1 helpers; its first
    /// 32-bit slot is the window it posts back to.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct ThrPostBackWindowHandler_t
    {
        /// <summary>
        /// The window the handler posts back to (its first slot).
        /// </summary>
        public NativeWindowHandle* mpKey;
    }
}
