using System;

namespace bc
{
	/// <summary>
	/// The Options dialog, through the user settings.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddOptionsMenuItem()
		{
			AddMenuItem( mFileMenu, Module1.GetResManager2().GetString( "Options" ), HandleOptionsClicked );
		}

		private void HandleOptionsClicked( object aSender, EventArgs aArgs )
		{
			UserSettings_t.Instance.ShowDialog();
		}
	}
}
