namespace bc
{
	/// <summary>
	/// The find toolbar: searches of the map products and the user's data.
	/// </summary>
	internal partial class MainForm_t
	{
		private FindToolbar_t mFindToolbar;

		partial void InitializeFindToolbar()
		{
			mFindToolbar = new FindToolbar_t();
			mFindToolbar.Name = "mFindToolbar";
			AddToolbar( mFindToolbar );
		}
	}
}
