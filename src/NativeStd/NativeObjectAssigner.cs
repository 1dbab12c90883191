/*
 * Hands assignment between two native objects, by pointer, to Module1.
 */
using cli;

namespace NativeStd
{
	internal struct NativeObjectAssigner
	{
		public unsafe static void Assign( NativeObjectAssigner* aDestination, NativeObjectAssigner* aSource )
		{
			Module1.AssignNativeObject( aDestination, aSource );
		}
	}
}
