/*
 * Declares handle structs that hold no fields of their own: three are fixed at four bytes by their
 * layout attribute, and all four expose static methods that take raw pointers and pass them
 * straight to Module1 routines, so the copy and destroy work is done entirely by Module1.
 */
using System.Runtime.InteropServices;

namespace Globals
{
    /// <summary>
    /// Size = 4 gives this field-less struct a four-byte size, so each pointer to it addresses a
    /// four-byte slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct RefHandle
    {
        /// <summary>
        /// Copies the handle behind aOther into aThis by pointer; both pointers must address live
        /// slots.
        /// </summary>
        public static unsafe void CopyFrom ( RefHandle* aThis, RefHandle* aOther )
        {
            Module1.CopyListType(aThis, aOther);
        }

        /// <summary>
        /// Releases whatever the slot at aThis holds.
        /// </summary>
        public static unsafe void Destroy ( RefHandle* aThis )
        {
            Module1.FreeListType(aThis);
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SlotHandle
{
    public static unsafe void CopyFrom ( SlotHandle* aThis, SlotHandle* aOther )
    {
        Module1.CopyListTag(aThis, aOther);
    }

    public static unsafe void Destroy ( SlotHandle* aThis )
    {
        Module1.FreeListTag(aThis);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ValueHandle
{
    public static unsafe void CopyFrom ( ValueHandle* aThis, ValueHandle* aOther )
    {
        Module1.CopyFolderTag(aThis, aOther);
    }

    public static unsafe void Destroy ( ValueHandle* aThis )
    {
        Module1.FreeFolderTag(aThis);
    }
}

namespace NativeStd
{
    /// <summary>
    /// Unlike the other handles, this one has no fixed size and no Destroy, so only copying goes
    /// through Module1.
    /// </summary>
    internal struct StringHandle
    {
        public static unsafe void CopyFrom ( StringHandle* aThis, StringHandle* aOther )
        {
            Module1.CopyString(aThis, aOther);
        }
    }
}
