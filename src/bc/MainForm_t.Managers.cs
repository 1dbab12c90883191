using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The managers that take the main form as the owner of what they show: the dialog manager
	/// (queued dialogs), the window handles, the software update manager with the main form's
	/// observer, the user settings (the Options dialog).
	/// </summary>
	internal partial class MainForm_t
	{
		private readonly Native.SoftwareUpdateManagerHandle mSoftwareUpdateManager = new Native.SoftwareUpdateManagerHandle();
		private readonly Native.SoftwareUpdateObserverHandle2 mSoftwareUpdateObserver = new Native.SoftwareUpdateObserverHandle2();

		partial void InitializeManagers()
		{
			Module1.GetDialogManager().Initialize( this );
			WindowHandles_t.Instance.InitMainFormHandle( this );
			unsafe
			{
				mSoftwareUpdateManager.Reset( Module1.NewSoftwareUpdateManager() );
				mSoftwareUpdateObserver.Reset( Module1.NewSoftwareUpdateObserver( this ) );
				Module1.AddSoftwareUpdateObserver( mSoftwareUpdateManager.Get(), (upd.SoftwareUpdateObserver_t*)mSoftwareUpdateObserver.Get() );
				UserSettings_t.Instance.Initialize( this, mSoftwareUpdateManager.Get() );
			}
		}

		partial void ShutdownManagers()
		{
			Module1.GetDialogManager().Dispose();
			WindowHandles_t.Instance.Dispose();
			unsafe
			{
				Module1.RemoveSoftwareUpdateObserver( mSoftwareUpdateManager.Get(), (upd.SoftwareUpdateObserver_t*)mSoftwareUpdateObserver.Get() );
			}
		}
	}
}
