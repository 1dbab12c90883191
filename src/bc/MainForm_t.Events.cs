namespace bc
{
	/// <summary>
	/// The main window's part of the map's events, which the program's parts reach through it.
	/// </summary>
	internal partial class MainForm_t
	{
		/// <summary>
		/// The map's events: screen size, scale and drawing.
		/// </summary>
		public MapEvents_t Events()
		{
			return Module1.GetMapDisplayCollection().Events();
		}
	}
}
