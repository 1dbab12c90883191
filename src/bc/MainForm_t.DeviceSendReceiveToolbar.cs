namespace bc
{
	/// <summary>
	/// The device toolbar: send to and receive from the devices.
	/// </summary>
	internal partial class MainForm_t
	{
		private DeviceSendReceiveToolbar_t mDeviceSendReceiveToolbar;

		partial void InitializeDeviceSendReceiveToolbar()
		{
			mDeviceSendReceiveToolbar = new DeviceSendReceiveToolbar_t();
			mDeviceSendReceiveToolbar.Name = "mDeviceSendReceiveToolbar";
			AddToolbar( mDeviceSendReceiveToolbar );
			mDeviceSendReceiveToolbar.Initialize();
		}
	}
}
