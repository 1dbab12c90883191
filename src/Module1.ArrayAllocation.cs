// Module1.ArrayAllocation.cs: the standard library's element allocation (std::_Allocate) and its
// length error, shared by every container of the native code.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// Allocates room for _Count elements of T from operator new; the typed null pointer only
    /// names the element type. A count whose byte size does not fit 32 bits fails as bad_alloc
    /// does, and a zero count still returns a distinct block.
    /// </summary>
    internal static T* AllocateArray<T>(uint _Count, T* __unnamed001) where T : unmanaged
    {
        ulong lBytes = (ulong)_Count * (ulong)sizeof(T);
        if (lBytes > uint.MaxValue)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (T*)@new((uint)lBytes);
    }

    /// <summary>
    /// A container asked to hold more elements than its allocator's maximum (std::length_error).
    /// </summary>
    internal static void ThrowLengthError()
    {
        throw new InvalidOperationException("The container cannot hold that many elements.");
    }
}
