/*
 * Swap passes both pointers, in the given order, to Module1.CopyAllocator and does no other work.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
namespace NativeStd;
[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
internal struct ValueSwapper
{
   [SpecialName]
   public unsafe static void Swap(ValueSwapper* aFirst, ValueSwapper* aSecond)
   {
      Module1.CopyAllocator(aFirst, aSecond);
   }
} // NativeStd.ValueSwapper
