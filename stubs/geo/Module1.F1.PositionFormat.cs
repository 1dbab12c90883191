// Stands in for the native geodesy engine's position formats and grids (the user's chosen
// position format, grid and datum conversions), which these sources don't hold. The stand-in
// knows one format, latitude and longitude in degrees and decimal minutes on WGS 84, and does
// that arithmetic itself; positions are 32-bit semicircles (2^31 semicircles are 180 degrees).

using System;
using System.Globalization;
using System.Text.RegularExpressions;

unsafe internal partial class Module1
{
    // The position settings: one word, the position format (0: hddd°mm.mmm').
    static int* sPositionSettings;

    internal static int* CurrentSettings()
    {
        if (sPositionSettings == null)
        {
            sPositionSettings = (int*)@new(4u);
            *sPositionSettings = 0;
        }
        return sPositionSettings;
    }

    internal static int PositionFormatOf(int* aSettings) => *aSettings;

    internal static int PositionTextFormatOf(int* aSettings) => *aSettings;

    const double DegreesPerSemicircle = 180.0 / 2147483648.0;

    static string FormatAngle(double aDegrees, char aPositive, char aNegative, int aDegreeDigits)
    {
        char lHemisphere = aDegrees < 0 ? aNegative : aPositive;
        double lAbsolute = Math.Abs(aDegrees);
        int lWhole = (int)Math.Floor(lAbsolute);
        double lMinutes = Math.Round((lAbsolute - lWhole) * 60.0, 3);
        if (lMinutes >= 60.0)
        {
            lWhole += 1;
            lMinutes -= 60.0;
        }
        return lHemisphere + lWhole.ToString(new string('0', aDegreeDigits), CultureInfo.InvariantCulture) + "\u00B0 "
            + lMinutes.ToString("00.000", CultureInfo.InvariantCulture) + "'";
    }

    /// <summary>
    /// The text of a position, as in "N47° 12.345' W122° 05.678'".
    /// </summary>
    internal static string PositionText(geo.Position_t* aPosition, int aFormat)
    {
        double lLatitude = *(int*)aPosition * DegreesPerSemicircle;
        double lLongitude = *((int*)aPosition + 1) * DegreesPerSemicircle;
        return FormatAngle(lLatitude, 'N', 'S', 2) + " " + FormatAngle(lLongitude, 'E', 'W', 3);
    }

    static readonly Regex sAnglePattern = new Regex(
        @"([NSEW])?\s*(-?\d+(?:[.,]\d+)?)\s*°?\s*(?:(\d+(?:[.,]\d+)?)\s*'?)?(?(1)|\s*([NSEW])?)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    static bool ParseAngle(Match aMatch, out double aDegrees, out char aHemisphere)
    {
        aDegrees = double.Parse(aMatch.Groups[2].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        if (aMatch.Groups[3].Success)
        {
            double lMinutes = double.Parse(aMatch.Groups[3].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            aDegrees = Math.Sign(aDegrees == 0 ? 1 : aDegrees) * (Math.Abs(aDegrees) + lMinutes / 60.0);
        }
        string lHemisphere = aMatch.Groups[1].Success ? aMatch.Groups[1].Value : aMatch.Groups[4].Value;
        aHemisphere = lHemisphere.Length > 0 ? char.ToUpperInvariant(lHemisphere[0]) : ' ';
        if (aHemisphere == 'S' || aHemisphere == 'W')
        {
            aDegrees = -Math.Abs(aDegrees);
        }
        return true;
    }

    /// <summary>
    /// Reads the position a descriptor's text (its first member) gives, in degrees, or degrees
    /// and decimal minutes, latitude first, and stores it in semicircles. Text that is not a
    /// position leaves the position as it is.
    /// </summary>
    internal static void PlaceOnGrid(geo.Grid_t* aGrid, geo.Position_t* aPosition, geo.PosDescriptor_t* aDescriptor, int aFormat)
    {
        string lText = NativeStringText((NativeStd.NativeString*)aDescriptor);
        MatchCollection lMatches = sAnglePattern.Matches(lText ?? string.Empty);
        Match lLatitudeMatch = null;
        Match lLongitudeMatch = null;
        foreach (Match lMatch in lMatches)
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
            return;
        }
        ParseAngle(lLatitudeMatch, out double lLatitude, out _);
        ParseAngle(lLongitudeMatch, out double lLongitude, out _);
        if (Math.Abs(lLatitude) > 90.0 || Math.Abs(lLongitude) > 180.0)
        {
            return;
        }
        *(int*)aPosition = (int)Math.Round(lLatitude / DegreesPerSemicircle);
        *((int*)aPosition + 1) = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(lLongitude / DegreesPerSemicircle)));
    }
}
