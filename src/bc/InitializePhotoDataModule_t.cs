using cli;

using System.ComponentModel;

namespace bc
{
	internal partial class InitializePhotoDataModule_t : InitializerBase_t.Module_t
	{
		public InitializePhotoDataModule_t()
		{
			string name = null;
			name = Module1.GetResManager2().GetString ( "Geotagged Photos" );
			SetDescriptors( name, Module1.GetResManager2().GetString( "Checking" ) + " - " + name, string.Empty );
		}
		#region Module_t Members

		/// <summary>
		/// Nothing to restore for photo data, so Fix returns without doing any work.
		/// </summary>
		public override void Fix( BackgroundWorker aWorker )
		{
			// Nothing to fix.
		}
		#endregion

	}
}
