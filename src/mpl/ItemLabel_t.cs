/*
 * Managed view of a 36-byte native label type: CopyFrom hands both pointers to a native assignment
 * routine, and ResetLabel releases the text held by the label at a.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace mpl
{
// sequential layout, size=36
[StructLayout(LayoutKind.Sequential, Size=36)]
[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
[UnsafeValueType]
internal partial struct ItemLabel_t
{
  [SpecialName]
  public static unsafe void CopyFrom(ItemLabel_t* a, ItemLabel_t* b) => Module1.AssignNativeObject(a, b);

  [SpecialName]
  public static unsafe void ResetLabel(ItemLabel_t* a)
  {
    Module1.ReleaseLabelText(a);
  }
}
}
