// Module1.ElementAllocation.cs: the allocation of element arrays for the native containers.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// Storage for aCount elements of aSize bytes each, from operator new. A count whose bytes do
    /// not fit in 32 bits fails as the native allocator did, with an out-of-memory error.
    /// </summary>
    internal static void* AllocateElements(uint aCount, uint aSize)
    {
        if (aCount != 0u && uint.MaxValue / aCount < aSize)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return @new(aCount * aSize);
    }
}
