using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native FolderDatabaseImpl_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it: the list display
    /// group handle at +84, which AllocDisplayGroupHandle writes pointer-wide (8 bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 92)]
    internal unsafe struct FolderDatabaseImpl_t
    {
    }
}
