using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The managers that take the main form as the owner of what they show: the dialog manager
	/// (queued dialogs), the window handles, the user settings (the Options dialog).
	/// </summary>
	internal partial class MainForm_t
	{
		partial void InitializeManagers()
		{
			Module1.GetDialogManager().Initialize( this );
			WindowHandles_t.Instance.InitMainFormHandle( this );
			// No software update service runs here: the settings get no update manager.
			unsafe
			{
				UserSettings_t.Instance.Initialize( this, null );
			}
		}

		partial void ShutdownManagers()
		{
			Module1.GetDialogManager().Dispose();
			WindowHandles_t.Instance.Dispose();
		}
	}
}
