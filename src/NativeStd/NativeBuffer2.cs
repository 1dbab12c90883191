using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace NativeStd
{
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  [NativeCppClass]
  internal struct NativeBuffer2
  {
    /// <summary>
    /// Passes both buffer pointers to Module1.SwapNative.
    /// </summary>
    [SpecialName]
    public static unsafe void Swap(NativeBuffer2* left, NativeBuffer2* right)
    {
      Module1.SwapNative(left, right);
    }
  }
}
