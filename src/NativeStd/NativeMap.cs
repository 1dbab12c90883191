using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace NativeStd
{
  [NativeCppClass]
  [DebugInfoInPDB]
  [MiscellaneousBits(64)]
  internal struct NativeMap
  {
    /// <summary>
    /// Passes both map pointers to Module1.SwapNative.
    /// </summary>
    [SpecialName]
    public static unsafe void Reorder(NativeMap* left, NativeMap* right)
    {
      Module1.SwapNative(left, right);
    }
  }
}
