/*
 * Four-byte native value type whose copy and release are passed, as raw pointers, to
 * Module1.AssignErrorText and Module1.ResetErrorTextHolder.
 */
using System.Runtime.InteropServices;

namespace Globals
{
  [StructLayout( LayoutKind.Sequential, Size = 4 )]
  internal unsafe struct NativeBuffer
  {
    public static void CopyValue( NativeBuffer* aTarget, NativeBuffer* aSource )
    {
      Module1.AssignErrorText( aTarget, aSource );
    }

    public static void ReleaseValue( NativeBuffer* aValue )
    {
      Module1.ResetErrorTextHolder( aValue );
    }
  }
}
