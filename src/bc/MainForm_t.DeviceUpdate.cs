using System;

namespace bc
{
	/// <summary>
	/// Device > Device Update: software updates for the selected device, as the library's own
	/// Device Update item starts them (the updater for a device, or the updates web page).
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddDeviceUpdateMenuItem()
		{
			AddMenuItem( mDeviceMenu, Module1.GetResManager2().GetString( "Device Update" ), HandleDeviceUpdateClicked );
		}

		private void HandleDeviceUpdateClicked( object aSender, EventArgs aArgs )
		{
			Module1.OpenSoftwareUpdate( null );
		}
	}
}
