namespace bc
{
	/// <summary>
	/// The tray of minimized windows over the map; it follows the main form and the map's side
	/// of the window.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void InitializeMinimizedFormTray()
		{
			MinimizedFormTray_t.Instance.Initialize( this, mMainSplit.Panel2 );
		}
	}
}
