/*
 * Gives a native object a 4-byte managed layout and hands its copy construction and destruction,
 * by pointer, to Module1 helpers.
 */
using System.Runtime.InteropServices;
using cli;

namespace Globals
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )]
	internal struct NativeObjectLifetime
	{
		public unsafe static void CopyConstruct( NativeObjectLifetime* aDestination, NativeObjectLifetime* aSource )
		{
			Module1.CopyNativeObjectLifetime( aDestination, aSource );
		}

		public unsafe static void Destroy( NativeObjectLifetime* aObject )
		{
			Module1.DestroyNativeObjectLifetime( aObject );
		}
	}
}
