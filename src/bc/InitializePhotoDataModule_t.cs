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
		/// The geotagged photos are shown in stacks on the map: the check brings up the manager of
		/// those stacks, which must come up before the map shows any photo.
		/// </summary>
		public override void Run( BackgroundWorker aWorker )
		{
			try
			{
				Module1.GetPhotoWaypointStackManager();
				SetAllOk();
			}
			catch ( System.Exception e )
			{
				SetFixableError( e.Message );
			}
		}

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
