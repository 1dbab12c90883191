/*
 * Exposes the four bytes of this struct as one pointer-typed property.
 */
using System.Runtime.InteropServices;

internal unsafe partial struct GcHandleSlot2
{
    /// <summary>The 32-bit slot at offset 0.</summary>
    public void* Handle
    {
        // Zero-extends the stored 32-bit value into a pointer.
        get { fixed (GcHandleSlot2* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 0); } }
        // Writes the low 32 bits of the pointer at offset 0.
        set { fixed (GcHandleSlot2* lThis = &this) { *(uint*)((byte*)lThis + 0) = (uint)value; } }
    }
}
