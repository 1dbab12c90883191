namespace bc
{
	/// <summary>
	/// The tides and currents toolbar: tide and current predictions, enabled by what the find controller supports.
	/// </summary>
	internal partial class MainForm_t
	{
		private TideCurrentToolbar_t mTideCurrentToolbar;

		partial void InitializeTideCurrentToolbar()
		{
			mTideCurrentToolbar = new TideCurrentToolbar_t();
			mTideCurrentToolbar.Name = "mTideCurrentToolbar";
			AddToolbar( mTideCurrentToolbar );
			mTideCurrentToolbar.Initialize();
		}
	}
}
