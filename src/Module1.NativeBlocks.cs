// Module1.NativeBlocks.cs: zeroed, copied and swapped native blocks, over operator new.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// A block from operator new with every byte zero, as a value-initialized native object is.
    /// </summary>
    internal static void* NewZeroedBlock(uint aSize)
    {
        void* lBlock = @new(aSize == 0 ? 1u : aSize);
        ZeroBlock(lBlock, aSize);
        return lBlock;
    }

    internal static void ZeroBlock(void* aBlock, uint aSize)
    {
        byte* lBytes = (byte*)aBlock;
        for (uint i = 0; i < aSize; i++)
        {
            lBytes[i] = 0;
        }
    }

    /// <summary>
    /// Byte-wise copy of a plain native value; the two blocks must not overlap.
    /// </summary>
    internal static void CopyBlock(void* aTarget, void* aSource, uint aSize)
    {
        if (aTarget == aSource)
        {
            return;
        }
        byte* lTarget = (byte*)aTarget;
        byte* lSource = (byte*)aSource;
        for (uint i = 0; i < aSize; i++)
        {
            lTarget[i] = lSource[i];
        }
    }

    /// <summary>
    /// Exchanges the bytes of two plain native values of the same size.
    /// </summary>
    internal static void SwapBlocks(void* aLeft, void* aRight, uint aSize)
    {
        byte* lLeft = (byte*)aLeft;
        byte* lRight = (byte*)aRight;
        for (uint i = 0; i < aSize; i++)
        {
            byte lByte = lLeft[i];
            lLeft[i] = lRight[i];
            lRight[i] = lByte;
        }
    }

    /// <summary>
    /// Frees a vector's buffer (begin, end and capacity pointers at offsets 12, 16 and 20) whose
    /// elements own nothing, and leaves the vector empty.
    /// </summary>
    internal static void FreePlainVector(void* aVector)
    {
        int* lBegin = (int*)((byte*)aVector + 12);
        if (*lBegin != 0)
        {
            @delete((void*)(uint)*lBegin);
        }
        *lBegin = 0;
        *(int*)((byte*)aVector + 16) = 0;
        *(int*)((byte*)aVector + 20) = 0;
    }
}
