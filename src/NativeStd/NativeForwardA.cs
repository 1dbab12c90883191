using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

#pragma warning disable 169

namespace NativeStd {
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct NativeForwardA
{
	/// <summary>
	/// Copies the second object's state into the first through Module1.AssignNativeObject.
	/// </summary>
	[SpecialName]
	public static unsafe void Forward(NativeForwardA* aFirst, NativeForwardA* aSecond)
	{
		Module1.AssignNativeObject(aFirst, aSecond);
	}
}

#pragma warning restore 169
}
