using System;

namespace bc
{
	/// <summary>
	/// Device > the GPI files (custom points of interest) on the devices.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddGpiFilesMenuItem()
		{
			AddMenuItem( mDeviceMenu, Module1.GetResManager2().GetString( "Gpi file manager" ), HandleGpiFilesClicked );
		}

		private void HandleGpiFilesClicked( object aSender, EventArgs aArgs )
		{
			using ( GpiFileManagerDialog_t lDialog = new GpiFileManagerDialog_t( this ) )
			{
				lDialog.ShowDialog( this );
			}
		}
	}
}
