namespace bc
{
	/// <summary>
	/// The view tools toolbar: hand, zoom, pointer and ruler; the checked button follows the tool belt.
	/// </summary>
	internal partial class MainForm_t
	{
		private ViewToolsToolbar_t mViewToolsToolbar;

		partial void InitializeViewToolsToolbar()
		{
			mViewToolsToolbar = new ViewToolsToolbar_t();
			mViewToolsToolbar.Name = "mViewToolsToolbar";
			AddToolbar( mViewToolsToolbar );
			mViewToolsToolbar.Initialize();
		}
	}
}
