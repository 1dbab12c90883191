namespace bc
{
	/// <summary>
	/// The tide time toolbar: its button opens the tide and current prediction time dialog.
	/// </summary>
	internal partial class MainForm_t
	{
		private TimeToolbar_t mTimeToolbar;

		partial void InitializeTimeToolbar()
		{
			mTimeToolbar = new TimeToolbar_t();
			AddToolbar( mTimeToolbar );
		}
	}
}
