namespace bc
{
	/// <summary>
	/// The maps menu of the menu bar: one entry per installed map product, the shown one checked.
	/// </summary>
	internal partial class MainForm_t
	{
		private MapProductMenuItem_t mMapProductMenuItem;

		partial void InitializeMapProductMenu()
		{
			mMapProductMenuItem = new MapProductMenuItem_t();
			mMenuBar.Items.Insert( mMenuBar.Items.IndexOf( mViewMenu ) + 1, mMapProductMenuItem );
			mMapProductMenuItem.UpdateProductListing();
		}

		partial void ShutdownMapProductMenu()
		{
			mMapProductMenuItem.Shutdown();
		}
	}
}
