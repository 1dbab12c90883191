using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native SonarDisplay_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    internal unsafe struct SonarDisplay_t
    {
    }
}
