using System;

namespace bc
{
	/// <summary>
	/// Device > Device Update: software updates for the connected devices.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddDeviceUpdateMenuItem()
		{
			AddMenuItem( mDeviceMenu, Module1.GetResManager2().GetString( "Device Update" ), HandleDeviceUpdateClicked );
		}

		private void HandleDeviceUpdateClicked( object aSender, EventArgs aArgs )
		{
			using ( DeviceUpdateDialog_t lDialog = new DeviceUpdateDialog_t( this ) )
			{
				lDialog.ShowDialog( this );
			}
		}
	}
}
