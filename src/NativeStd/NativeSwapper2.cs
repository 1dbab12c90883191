/*
 * Forwards a swap of two pointed-to values to Module1.SwapNative.
 */
namespace NativeStd
{
	struct NativeSwapper2
	{
		[System.Runtime.CompilerServices.SpecialName]
		public static unsafe void Swap( NativeSwapper2* a, NativeSwapper2* b )
		{
			Module1.SwapNative( a, b );
		}
	}
}
