using System;
using Native;

namespace bc
{
	/// <summary>
	/// The properties and graph pages of the active data. The page manager shows its tab control
	/// in a window of its own that the main form owns; the data list opens it on the properties
	/// of a selected item, View > Graph on its graph.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void InitializePages()
		{
			Singleton_t<PageManager_t>.Instance.Init( this );
			AddMenuItem( mViewMenu, Module1.GetResManager2().GetString( "Graph" ), HandleGraphClicked );
		}

		private void HandleGraphClicked( object aSender, EventArgs aArgs )
		{
			Singleton_t<PageManager_t>.Instance.ShowGraphPage();
		}
	}
}
