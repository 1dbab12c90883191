using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The drawing tools: the controller that says which drawing tools fit the active data, the
	/// drawing toolbar and the Tools menu of the menu bar, both driven by it.
	/// </summary>
	internal partial class MainForm_t
	{
		private DrawingToolController_t mDrawingToolController;
		private DrawingToolbar_t mDrawingToolbar;
		private ToolsMenu_t mToolsMenu;

		partial void InitializeDrawingTools()
		{
			mDrawingToolController = new DrawingToolController_t();

			mDrawingToolbar = new DrawingToolbar_t();
			mDrawingToolbar.Name = "mDrawingToolbar";
			AddToolbar( mDrawingToolbar );
			mDrawingToolbar.Initialize( mDrawingToolController );

			mToolsMenu = new ToolsMenu_t();
			mMenuBar.Items.Insert( mMenuBar.Items.IndexOf( mViewMenu ) + 1, mToolsMenu );
			mToolsMenu.Initialize( mDrawingToolController );
		}

		partial void ShutdownDrawingTools()
		{
			mDrawingToolController.Dispose();
		}
	}
}
