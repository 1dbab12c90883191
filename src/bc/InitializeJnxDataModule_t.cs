using cli;

using System.ComponentModel;

namespace bc
{
	internal partial class InitializeJnxDataModule_t : InitializerBase_t.Module_t
	{
		public InitializeJnxDataModule_t()
		{
			string name = null;
			name = Module1.GetResManager2().GetString ( "BirdsEye Imagery" );
			// The fix descriptor is left empty, so a progress message shown during a repair would
			// have no text.
			SetDescriptors( name, Module1.GetResManager2().GetString( "Checking" ) + " - " + name, string.Empty );
		}

		/// <summary>
		/// The BirdsEye overlays are read from the folder database when they are first shown: the
		/// check drops every overlay tag left from an earlier read, so each overlay is built anew
		/// from its stored data.
		/// </summary>
		public override void Run( BackgroundWorker aWorker )
		{
			try
			{
				JnxOverlayTag_t.Flush();
				SetAllOk();
			}
			catch ( System.Exception e )
			{
				SetFixableError( e.Message );
			}
		}

		/// <summary>
		/// Nothing to restore for BirdsEye imagery.
		/// </summary>
		public override void Fix( BackgroundWorker aWorker )
		{
		}
	}
}
