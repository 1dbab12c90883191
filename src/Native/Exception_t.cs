using System;
using System.IO;
using System.Text;

namespace Native
{
	/// <summary>
	/// Managed exception that stands for a native one: its message and code, the reason text that
	/// a derived exception fills in, and the dump file written for it.
	/// </summary>
	internal class Exception_t : Exception
	{
		public Exception_t( string aMessage, int aCode )
			: base( aMessage )
		{
			mCode = aCode;
		}

		/// <summary>
		/// Writes a dump of the exception to a new file in the temporary folder and records its
		/// path in mMiniDumpFile. The framework gives no process dump here, so the dump is text:
		/// the message, the code, the reason and the stack. aDumpType is the native dump type and
		/// only goes into the text. False when the file can't be written.
		/// </summary>
		protected bool CreateMiniDump( int aDumpType )
		{
			StringBuilder lText = new StringBuilder();
			lText.AppendLine( Message );
			lText.AppendLine( "Code: " + mCode );
			lText.AppendLine( "Dump type: " + aDumpType );
			if ( mReason != null )
			{
				lText.AppendLine( mReason );
			}
			lText.AppendLine( Environment.StackTrace );

			try
			{
				string lFile = Path.Combine( Path.GetTempPath(), "HomePort-" + DateTime.UtcNow.ToString( "yyyyMMdd-HHmmss-fff" ) + ".dmp.txt" );
				File.WriteAllText( lFile, lText.ToString() );
				mMiniDumpFile = lFile;
				return true;
			}
			catch ( IOException )
			{
				return false;
			}
			catch ( UnauthorizedAccessException )
			{
				return false;
			}
		}

		protected string mReason;

		protected string mMiniDumpFile;

		private readonly int mCode;
	}
}
