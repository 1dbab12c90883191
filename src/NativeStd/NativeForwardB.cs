/*
 * Native struct whose static Forward hands both struct pointers, first then second, to
 * Module1.AssignBase.
 */
using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace NativeStd {
#pragma warning disable 169
[NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
internal struct NativeForwardB
{
	[SpecialName]
	public static unsafe void Forward(NativeForwardB* aFirst, NativeForwardB* aSecond)
	{
		Module1.AssignBase(aFirst, aSecond);
	}
}
#pragma warning restore 169
}
