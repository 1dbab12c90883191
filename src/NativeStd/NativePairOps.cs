/*
 * Swap passes both pointers straight to Module1.AssignAllocator and does nothing else itself.
 */
namespace NativeStd
{
   unsafe struct NativePairOps
   {
      #region Public Methods
      public static void Swap( NativePairOps* aLeft, NativePairOps* aRight )
      {
         Module1.AssignAllocator( aLeft, aRight );
      }
      #endregion
   }
}
