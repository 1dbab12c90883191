using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native UnitsEventsObserver_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct UnitsEventsObserver_t
    {
    }
}
