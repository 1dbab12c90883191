using System;
using System.Runtime.InteropServices;

namespace Native
{
    /// <summary>
    /// Thrown when a check of the native code fails (Module1.AssertOrThrow); the message names
    /// the source file and line of the check.
    /// </summary>
    internal class Assert_t : Exception
    {
        public unsafe Assert_t( sbyte* aFilename, ushort aLineNumber )
            : base( string.Format( "Assertion failed at {0}({1})", aFilename != null ? Marshal.PtrToStringAnsi( (IntPtr)aFilename ) : string.Empty, aLineNumber ) )
        {
        }
    }
}
