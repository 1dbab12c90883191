using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The devices: the device manager searches for them and shows each one that arrives as a
	/// device group of the library, which shows the progress of their transfers (its UI events).
	/// </summary>
	internal partial class MainForm_t
	{
		partial void InitializeDevices()
		{
			Module1.GetDeviceManager().Initialize( mFolderList );
		}

		/// <summary>
		/// A volume that arrives or goes (WM_DEVICECHANGE) makes the device manager search again.
		/// </summary>
		protected override void WndProc( ref Message aMessage )
		{
			if ( aMessage.Msg == 0x219 )
			{
				Module1.GetDeviceManager().HandleDeviceBroadcastMessage( ref aMessage );
			}
			base.WndProc( ref aMessage );
		}
	}
}
