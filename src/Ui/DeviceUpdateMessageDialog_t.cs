using System.Windows.Forms;

namespace Ui
{
	/// <summary>
	/// The message shown when a removable device has received its update files: the update is
	/// applied by the device itself, so the user is told to eject it and restart it. The dialog is
	/// created once and shown again each time, so nothing here depends on the device.
	/// </summary>
	internal class DeviceUpdateMessageDialog_t : bc.MessageBox_t
	{
		public DeviceUpdateMessageDialog_t(Form aOwner) : base(aOwner)
		{
			Text = Module1.GetResManager2().GetString("Device Update");
			Label.Text = Module1.GetResManager2().GetString(
				"The update files have been copied to your device. Safely remove the device and turn it on to complete the device software update.");
			DisplayMode(MessageBoxButtons.OK);
		}
	}
}
