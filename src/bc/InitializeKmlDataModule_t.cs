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
		/// The KML overlays are read with the library when the folder database opens, in the
		/// check before this one; their tags, which the library's lists hold, are kept.
		/// </summary>
		public override void Run( BackgroundWorker aWorker )
		{
			try
			{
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
