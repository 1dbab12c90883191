using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
	/// <summary>
	/// Exactly four bytes with sequential layout, so the size must not change while native code
	/// shares this struct.
	/// </summary>
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct NativeBuffer2
	{
		[SpecialName]
		public static unsafe void CopyFrom(NativeBuffer2* target, NativeBuffer2* source)
		{
			// The native assignment, Module1.ZeroHandle, takes the target alone: it clears the
			// target's handle and leaves the source as it is.
			Module1.ZeroHandle(target);
		}

		[SpecialName]
		public static unsafe void Release(NativeBuffer2* target)
		{
			Module1.ReleaseHandle(target);
		}
	}
}
