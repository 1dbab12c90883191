/*
 * Swaps two values in place by passing both pointers to Module1.SwapValues.
 */
namespace NativeStd {
	internal struct NativeSwapPair {
		[System.Runtime.CompilerServices.SpecialName]
		public static unsafe void Swap(NativeSwapPair* aLeft, NativeSwapPair* aRight) {
			Module1.SwapValues(aLeft, aRight);
		}
	}
}
