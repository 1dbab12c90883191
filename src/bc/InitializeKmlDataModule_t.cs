using cli;

using System.ComponentModel;
using System.Text;

namespace bc
{
	internal partial class InitializeKmlDataModule_t : InitializerBase_t.Module_t
	{
		public InitializeKmlDataModule_t()
		{
			string name = null;
			name = Module1.GetResManager2().GetString ( "KML Data" );
			SetDescriptors( name, Module1.GetResManager2().GetString( "Checking" ) + " - " + name, string.Empty );
		}
		#region Module_t Members

		/// <summary>
		/// The KML overlays are read from the folder database when they are first shown: the
		/// check drops every overlay tag left from an earlier read, so each overlay is built anew
		/// from its stored data.
		/// </summary>
		public override void Run( BackgroundWorker aWorker )
		{
			try
			{
				KmlOverlayTag_t.Flush();
				SetAllOk();
			}
			catch ( System.Exception e )
			{
				SetFixableError( e.Message );
			}
		}

		/// <summary>
		/// Nothing to restore for KML data, so Fix returns without doing any work.
		/// </summary>
		public override void Fix( BackgroundWorker aWorker )
		{
			// Nothing to fix.
		}

		#endregion
	}
}
