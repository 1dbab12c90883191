using cli;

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
	}
}
