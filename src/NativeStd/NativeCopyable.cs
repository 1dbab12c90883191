/*
 * Native value whose copy is forwarded, by pointer, to Module1.AssignAllocator.
 */
namespace NativeStd
{
  internal unsafe struct NativeCopyable
  {
    public static void CopyValue( NativeCopyable* aTarget, NativeCopyable* aSource )
    {
      Module1.AssignAllocator( aTarget, aSource );
    }
  }
}
