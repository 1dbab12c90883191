/*
 * Native value whose move is forwarded, by pointer, to Module1.PassThroughNode.
 */
namespace NativeStd
{
  internal unsafe struct NativeMovable
  {
    public static void MoveValue( NativeMovable* aTarget, NativeMovable* aSource )
    {
      Module1.PassThroughNode( aTarget, aSource );
    }
  }
}
