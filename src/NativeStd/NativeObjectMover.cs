/*
 * Hands move assignment between two native objects, by pointer, to Module1.
 */
using cli;

namespace NativeStd
{
	internal struct NativeObjectMover
	{
		public unsafe static void MoveAssign( NativeObjectMover* aDestination, NativeObjectMover* aSource )
		{
			Module1.MoveAssignNativeObject( aDestination, aSource );
		}
	}
}
