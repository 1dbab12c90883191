using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace NativeStd
{
  [NativeCppClass]
  [DebugInfoInPDB]
  [MiscellaneousBits(64)]
  internal struct NativeVector2
  {
    /// <summary>
    /// Passes both vector pointers to Module1.SwapNative.
    /// </summary>
    [SpecialName]
    public static unsafe void Exchange(NativeVector2* left, NativeVector2* right)
    {
      Module1.SwapNative(left, right);
    }
  }
}
