// Stands in for the native geodesy engine's position texts in the user's grid and in a local grid
// (see Module1.PositionFormat.cs): a position is written and read in the grids that file
// computes (latitude and longitude in degrees, degrees and minutes, or degrees, minutes and
// seconds; UTM; the user and Lon0 grids); a Loran TD position, which needs the engine's chain
// tables, is written in degrees and minutes. Latitude and longitude, latitude first, are read in
// any grid.

unsafe internal partial class Module1
{
    /// <summary>
    /// Reads a position typed as text in the user's grid and stores it in semicircles; false, and
    /// the position left as it is, when the text names no position.
    /// </summary>
    internal static bool ParsePositionText(string aText, geo.Position_t* aPosition)
    {
        return ReadPosition(aText, PositionFormatOf(CurrentSettings()), aPosition);
    }

    internal static string GridPositionText(geo.Position_t* aPosition, geo.Grids_t aGrid)
    {
        return PositionText(aPosition, (int)aGrid);
    }

    internal static bool ParseGridPositionText(string aText, geo.Grids_t aGrid, geo.Position_t* aPosition)
    {
        return ReadPosition(aText, (int)aGrid, aPosition);
    }
}
