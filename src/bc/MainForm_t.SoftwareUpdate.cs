using System;

namespace bc
{
	/// <summary>
	/// Help > Software Update: the update settings of the Options dialog. The update service
	/// itself reports through the four software update handlers of the core.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddSoftwareUpdateMenuItem()
		{
			AddMenuItem( mHelpMenu, Module1.GetResManager2().GetString( "Software Update" ), HandleSoftwareUpdateClicked );
		}

		private void HandleSoftwareUpdateClicked( object aSender, EventArgs aArgs )
		{
			UserSettings_t.Instance.ShowUpdateOptionPanel();
		}
	}
}
