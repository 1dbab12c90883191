/*
 * Wraps a native exception in a managed one. The native message and code go to the base
 * constructor, and the position key, plus a SubId line when one exists, becomes mReason. The
 * native minidump file name is kept when there is one; otherwise CreateMiniDump(0) makes one.
 */
using cli;

using System.Text;

namespace Native
{
	internal class FatalNativeException_t : Exception_t
	{
		public unsafe FatalNativeException_t ( Globals.Exception_t* aNativeException )
			: base ( new string( Module1.GetExceptionMessage( aNativeException ) ), Module1.GetExceptionCode( aNativeException ) )
		{
			StringBuilder reason = null;

			try
			{
				reason = new StringBuilder ();
				reason.Append ( Module1.ToManagedString( Module1.PositionKeyOf( aNativeException ) ) );

				if ( Module1.HasExceptionSubId( aNativeException ) )
				{
					reason.Append ( "\r\nSubId: " );
					reason.Append ( new string( Module1.GetBufferChars( Module1.GetExceptionSubId( aNativeException ) ) ) );
				}

				mReason = reason.ToString ();

				if ( Module1.HasMiniDumpFile( (Globals.ExceptionBase_t*)aNativeException ) )
				{
					mMiniDumpFile = Module1.ToManagedString( Module1.GetMiniDumpFileName( (Globals.ExceptionBase_t*)aNativeException ) );
				}
				else
				{
					// Force.
					CreateMiniDump( 0 );
				}
			}
			finally
			{
			}
		}
	}
}
