namespace bc
{
	/// <summary>
	/// The date and time bar: displays and adjusts the application date and time.
	/// </summary>
	internal partial class MainForm_t
	{
		private DateTimeSelectionBar_t mDateTimeSelectionBar;

		partial void InitializeDateTimeSelectionBar()
		{
			mDateTimeSelectionBar = new DateTimeSelectionBar_t();
			mDateTimeSelectionBar.Name = "mDateTimeSelectionBar";
			AddToolbar( mDateTimeSelectionBar );
		}
	}
}
