// Module1.Memory.cs: operator new and delete, and the C runtime's invalid-parameter report.

using System;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    // The native code keeps pointers in 32-bit slots, so every block that operator new hands out
    // lies below 4 GiB: it comes from anonymous mappings at low addresses. Each block carries
    // a 16-byte header that holds its size class; freed blocks go back to that class's free list.
    const int MemoryHeaderSize = 16;
    const int MemorySmallClasses = 13; // 16 bytes to 64 KiB, doubling
    const int MemoryChunkSize = 1 << 20;
    static readonly object sMemoryLock = new object();
    static readonly ulong[] sMemoryFreeLists = new ulong[MemorySmallClasses];
    static byte* sMemoryChunkNext;
    static byte* sMemoryChunkEnd;

    [DllImport("libc", EntryPoint = "mmap", SetLastError = true)]
    static extern IntPtr MapLowMemory(IntPtr aAddress, UIntPtr aLength, int aProtection, int aFlags, int aFile, IntPtr aOffset);

    [DllImport("libc", EntryPoint = "munmap", SetLastError = true)]
    static extern int UnmapLowMemory(IntPtr aAddress, UIntPtr aLength);

    static ulong sMemoryNextAddress = 0x10000000;

    static byte* MapBelow4GiB(ulong aLength)
    {
        // Asks for the next free range at a fixed low address (MAP_FIXED_NOREPLACE), which works
        // on every architecture; a range already in use is skipped. PROT_READ | PROT_WRITE;
        // MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE.
        aLength = (aLength + 0xFFFF) & ~0xFFFFUL;
        lock (sMemoryLock)
        {
            while (sMemoryNextAddress + aLength <= 0x100000000UL)
            {
                IntPtr lBlock = MapLowMemory((IntPtr)(long)sMemoryNextAddress, new UIntPtr(aLength), 3, 0x02 | 0x20 | 0x100000, -1, IntPtr.Zero);
                sMemoryNextAddress += aLength;
                if (lBlock == new IntPtr(-1))
                {
                    continue;
                }
                if ((ulong)(long)lBlock + aLength <= 0x100000000UL)
                {
                    return (byte*)lBlock;
                }
                UnmapLowMemory(lBlock, new UIntPtr(aLength));
            }
        }
        throw new OutOfMemoryException("No memory left below 4 GiB for native objects.");
    }

    internal static void* @new(uint aSize)
    {
        int lClass = 0;
        while (lClass < MemorySmallClasses && (16u << lClass) < aSize)
        {
            lClass++;
        }
        byte* lBlock;
        if (lClass == MemorySmallClasses)
        {
            ulong lLength = aSize + (ulong)MemoryHeaderSize;
            lBlock = MapBelow4GiB(lLength);
            *(ulong*)(lBlock + 8) = lLength;
        }
        else
        {
            lock (sMemoryLock)
            {
                uint lBlockSize = (16u << lClass) + MemoryHeaderSize;
                if (sMemoryFreeLists[lClass] != 0)
                {
                    lBlock = (byte*)sMemoryFreeLists[lClass];
                    sMemoryFreeLists[lClass] = *(ulong*)(lBlock + 8);
                }
                else
                {
                    if (sMemoryChunkNext == null || sMemoryChunkNext + lBlockSize > sMemoryChunkEnd)
                    {
                        sMemoryChunkNext = MapBelow4GiB(MemoryChunkSize);
                        sMemoryChunkEnd = sMemoryChunkNext + MemoryChunkSize;
                    }
                    lBlock = sMemoryChunkNext;
                    sMemoryChunkNext += lBlockSize;
                }
            }
        }
        *(int*)lBlock = lClass;
        return lBlock + MemoryHeaderSize;
    }

    internal static void @delete(void* aPointer)
    {
        if (aPointer == null)
        {
            return;
        }
        byte* lBlock = (byte*)aPointer - MemoryHeaderSize;
        int lClass = *(int*)lBlock;
        if (lClass == MemorySmallClasses)
        {
            UnmapLowMemory((IntPtr)lBlock, new UIntPtr(*(ulong*)(lBlock + 8)));
            return;
        }
        lock (sMemoryLock)
        {
            *(ulong*)(lBlock + 8) = sMemoryFreeLists[lClass];
            sMemoryFreeLists[lClass] = (ulong)lBlock;
        }
    }

    // The C runtime reports a bad argument to a checked container or iterator here.
    internal static void _invalid_parameter_noinfo()
    {
        throw new ArgumentException("An invalid parameter was passed to a native container or iterator.");
    }
}
