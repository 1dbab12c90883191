// Stands in for the native geodesy engine's position texts in the user's format and in a local
// grid (see Module1.F1.PositionFormat.cs): the stand-in knows the one format of that file,
// latitude and longitude in degrees and decimal minutes on WGS 84, and reads positions typed in
// degrees, or degrees and decimal minutes, latitude first. The grids (UTM, national grids) are
// the engine's and are not computed here: a grid position is written and read in that format.

using System.Text.RegularExpressions;

unsafe internal partial class Module1
{
    /// <summary>
    /// Reads a position typed as text and stores it in semicircles; false, and the position left
    /// as it is, when the text names no position.
    /// </summary>
    internal static bool ParsePositionText(string aText, geo.Position_t* aPosition)
    {
        Match lLatitudeMatch = null;
        Match lLongitudeMatch = null;
        foreach (Match lMatch in sAnglePattern.Matches(aText ?? string.Empty))
        {
            if (lMatch.Groups[2].Success && lMatch.Length > 0)
            {
                if (lLatitudeMatch == null)
                {
                    lLatitudeMatch = lMatch;
                }
                else if (lLongitudeMatch == null)
                {
                    lLongitudeMatch = lMatch;
                }
            }
        }
        if (lLatitudeMatch == null || lLongitudeMatch == null)
        {
            return false;
        }
        ParseAngle(lLatitudeMatch, out double lLatitude, out _);
        ParseAngle(lLongitudeMatch, out double lLongitude, out _);
        if (System.Math.Abs(lLatitude) > 90.0 || System.Math.Abs(lLongitude) > 180.0)
        {
            return false;
        }
        *(int*)aPosition = (int)System.Math.Round(lLatitude / DegreesPerSemicircle);
        *((int*)aPosition + 1) = (int)System.Math.Max(int.MinValue, System.Math.Min(int.MaxValue, System.Math.Round(lLongitude / DegreesPerSemicircle)));
        return true;
    }

    internal static string GridPositionText(geo.Position_t* aPosition, geo.Grids_t aGrid)
    {
        return PositionText(aPosition);
    }

    internal static bool ParseGridPositionText(string aText, geo.Grids_t aGrid, geo.Position_t* aPosition)
    {
        return ParsePositionText(aText, aPosition);
    }
}
