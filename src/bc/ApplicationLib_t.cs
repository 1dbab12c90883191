namespace bc
{
	/// <summary>
	/// What the application's screens share: the counter that names the tab pages made at run
	/// time (mPlanningPage1, 2, ...) apart.
	/// </summary>
	internal static class ApplicationLib_t
	{
		public static int  tabControlIndex;
	}
}
