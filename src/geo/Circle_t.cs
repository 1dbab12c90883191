/*
 * Declares a 12-byte, sequential-layout circle value whose CopyCircle passes both pointers to
 * Module1.AssignNativeObject.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	unsafe struct Circle_t
	{
		public static unsafe void CopyCircle(Circle_t* a, Circle_t* b)
		{
			Module1.AssignNativeObject(a, b);
		}
	}
}
