/*
 * Four-byte native value type whose copy and release are passed, as raw pointers, to
 * Module1.AssignAutoPtr and Module1.ClearAutoPtr.
 */
using System.Runtime.InteropServices;

namespace Globals
{
  [StructLayout( LayoutKind.Sequential, Size = 4 )]
  internal unsafe partial struct NativeResource
  {
    public static void CopyValue( NativeResource* aTarget, NativeResource* aSource )
    {
      Module1.AssignAutoPtr( aTarget, aSource );
    }

    public static void ReleaseValue( NativeResource* aValue )
    {
      Module1.ClearAutoPtr( aValue );
    }
  }
}
