namespace bc
{
	/// <summary>
	/// What the command line hands the main window: the map files (/map, /basemap) go to the
	/// device manager, which offers them as maps; the files named without a switch are imported
	/// once the window shows (MainForm_t.Import.cs).
	/// </summary>
	internal partial class MainForm_t
	{
		partial void ApplyCommandLine()
		{
			Module1.GetDeviceManager().AddMapsFromFile( mCommandLine.MapsFromFile, mCommandLine.BaseMapsFromFile );
		}
	}
}
