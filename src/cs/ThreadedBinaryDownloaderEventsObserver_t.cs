using System.Runtime.InteropServices;

namespace cs
{
    /// <summary>
    /// Native ThreadedBinaryDownloaderEventsObserver_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal unsafe struct ThreadedBinaryDownloaderEventsObserver_t
    {
    }
}
