/*
 * Copies one native block into another by passing both pointers to Module1.AssignNativeObject.
 */
namespace NativeStd {
    internal unsafe struct NativeBlock3 {
        public static void CopyFrom( NativeBlock3* aTarget, NativeBlock3* aSource ) {
            Module1.AssignNativeObject( aTarget, aSource );
        }
    }
}
