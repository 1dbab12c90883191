/*
 * Hands the swapping of two native objects, by pointer, to Module1.
 */
using cli;

namespace NativeStd
{
	internal struct NativeObjectSwapper
	{
		public unsafe static void Swap( NativeObjectSwapper* aFirst, NativeObjectSwapper* aSecond )
		{
			Module1.SwapNative( aFirst, aSecond );
		}
	}
}
