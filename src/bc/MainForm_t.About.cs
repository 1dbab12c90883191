using System;

namespace bc
{
	/// <summary>
	/// Help > About: the program's name, version and copyright.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddAboutMenuItem()
		{
			AddMenuItem( mHelpMenu, Module1.GetResManager2().GetString( "About" ), HandleAboutClicked );
		}

		private void HandleAboutClicked( object aSender, EventArgs aArgs )
		{
			using ( AboutBox_t lAboutBox = new AboutBox_t( this ) )
			{
				lAboutBox.ShowDialog( this );
			}
		}
	}
}
