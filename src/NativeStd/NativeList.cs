using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace NativeStd
{
  [MiscellaneousBits(64)]
  [NativeCppClass]
  [DebugInfoInPDB]
  internal struct NativeList
  {
    /// <summary>
    /// Passes both list pointers to Module1.SwapNative.
    /// </summary>
    [SpecialName]
    public static unsafe void Transfer(NativeList* left, NativeList* right)
    {
      Module1.SwapNative(left, right);
    }
  }
}
