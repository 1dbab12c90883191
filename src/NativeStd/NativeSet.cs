using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace NativeStd
{
  [NativeCppClass]
  [DebugInfoInPDB]
  [MiscellaneousBits(64)]
  internal struct NativeSet
  {
    /// <summary>
    /// Passes both set pointers to Module1.AssignNativeObject.
    /// </summary>
    [SpecialName]
    public static unsafe void Assign(NativeSet* left, NativeSet* right)
    {
      Module1.AssignNativeObject(left, right);
    }
  }
}
