/*
 * Copies the allocator of one native value into another through Module1.
 */
namespace NativeStd
{
    internal struct NativeCopyOps
    {
        public static unsafe void CopyFrom(NativeCopyOps* aDestination, NativeCopyOps* aSource)
        {
            Module1.AssignAllocator(aDestination, aSource);
        }

    }
}
