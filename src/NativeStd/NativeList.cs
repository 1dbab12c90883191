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
    /// Passes both list pointers to Module1.ajgu.
    /// </summary>
    [SpecialName]
    public static unsafe void Transfer(NativeList* left, NativeList* right)
    {
      Module1.ajgu(left, right);
    }
  }
}
