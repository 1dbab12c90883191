using System;

namespace bc
{
	/// <summary>
	/// Help > Software Update: a check through the software update manager, which reports through
	/// the main form's observer to the four software update handlers.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddSoftwareUpdateMenuItem()
		{
			AddMenuItem( mHelpMenu, Module1.GetResManager2().GetString( "Software Update" ), HandleSoftwareUpdateClicked );
		}

		private unsafe void HandleSoftwareUpdateClicked( object aSender, EventArgs aArgs )
		{
			Module1.CheckForSoftwareUpdate( mSoftwareUpdateManager.Get() );
		}
	}
}
