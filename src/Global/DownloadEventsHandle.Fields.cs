/*
 * Gives the four-byte handle struct a pointer-typed view of the bytes it holds.
 */
using System.Runtime.InteropServices;

internal unsafe partial struct DownloadEventsHandle
{
    /// <summary>The 32-bit slot at offset 0.</summary>
    public void* Handle
    {
        // Reads 32 bits and widens them to a pointer, zero-extended.
        get { fixed (DownloadEventsHandle* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 0); } }
        // Stores the pointer's low 32 bits at offset 0.
        set { fixed (DownloadEventsHandle* lThis = &this) { *(uint*)((byte*)lThis + 0) = (uint)value; } }
    }
}
