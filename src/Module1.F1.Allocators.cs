// Module1.F1.Allocators.cs: the standard library's element allocation (std::_Allocate) over
// operator new, for the node, buffer and array allocators of the native containers.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// Allocates room for aCount elements of T with operator new, as std::_Allocate does: a zero
    /// count allocates a zero-byte block, and a count whose byte size overflows 32 bits is refused
    /// as std::bad_alloc would be.
    /// </summary>
    internal static T* Allocate<T>(uint aCount) where T : unmanaged
    {
        uint lSize = (uint)sizeof(T);
        if (aCount != 0u && uint.MaxValue / aCount < lSize)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (T*)@new(aCount * lSize);
    }
}
