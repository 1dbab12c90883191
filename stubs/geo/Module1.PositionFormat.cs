// Stands in for the native geodesy engine's position formats and grids (the user's chosen position
// format, grid and datum conversions), which these sources don't hold. The stand-in writes and
// reads the grids that are plain arithmetic (see geo.Grids_t): latitude and longitude in degrees,
// in degrees and decimal minutes, and in degrees, minutes and seconds; UTM (zone and band, easting,
// northing); the user grid (a transverse Mercator projection with the user's central longitude,
// scale and false easting and northing) and the Lon0 grid (UTM's transverse Mercator on the user's
// central longitude). Loran time differences need the engine's chain tables, so a Loran TD position
// is written in degrees and minutes. A position is written and read on the settings' datum: WGS 84,
// or the user datum (its spheroid and its shifts to WGS 84, through geocentric coordinates; the
// grids' projections keep WGS 84's spheroid). Positions are 32-bit semicircles (2^31 semicircles
// are 180 degrees) on WGS 84; the position format is the settings' grid.

using System;
using System.Globalization;
using System.Text.RegularExpressions;

unsafe internal partial class Module1
{
    // The position settings: one word, the position format (the grid, geo.Grids_t).
    static int* sPositionSettings;

    internal static int* CurrentSettings()
    {
        if (sPositionSettings == null)
        {
            sPositionSettings = (int*)@new(4u);
            *sPositionSettings = (int)geo.Grids_t.eDegreesMinutes;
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
    /// An angle in degrees, minutes and tenths of seconds, as in "N47° 36' 00.0\"".
    /// </summary>
    static string FormatAngleSeconds(double aDegrees, char aPositive, char aNegative, int aDegreeDigits)
    {
        char lHemisphere = aDegrees < 0 ? aNegative : aPositive;
        long lTenths = (long)Math.Round(Math.Abs(aDegrees) * 36000.0);
        long lWhole = lTenths / 36000;
        long lMinutes = lTenths % 36000 / 600;
        double lSeconds = lTenths % 600 / 10.0;
        return lHemisphere + lWhole.ToString(new string('0', aDegreeDigits), CultureInfo.InvariantCulture) + "\u00B0 "
            + lMinutes.ToString("00", CultureInfo.InvariantCulture) + "' "
            + lSeconds.ToString("00.0", CultureInfo.InvariantCulture) + "\"";
    }

    static string FormatAngleDegrees(double aDegrees, char aPositive, char aNegative, int aDegreeDigits)
    {
        char lHemisphere = aDegrees < 0 ? aNegative : aPositive;
        return lHemisphere + Math.Abs(aDegrees).ToString(new string('0', aDegreeDigits) + ".00000", CultureInfo.InvariantCulture) + "\u00B0";
    }

    // ---- transverse Mercator on WGS 84 (Snyder's series), latitude of origin 0 ----

    const double Wgs84SemiMajor = 6378137.0;
    const double Wgs84Flattening = 1.0 / 298.257223563;
    const double UtmScale = 0.9996, UtmFalseEasting = 500000.0, UtmSouthFalseNorthing = 10000000.0;

    static double MeridianArc(double aLatitude, double aE2)
    {
        double lE4 = aE2 * aE2, lE6 = lE4 * aE2;
        return Wgs84SemiMajor * ((1 - aE2 / 4 - 3 * lE4 / 64 - 5 * lE6 / 256) * aLatitude
            - (3 * aE2 / 8 + 3 * lE4 / 32 + 45 * lE6 / 1024) * Math.Sin(2 * aLatitude)
            + (15 * lE4 / 256 + 45 * lE6 / 1024) * Math.Sin(4 * aLatitude)
            - 35 * lE6 / 3072 * Math.Sin(6 * aLatitude));
    }

    /// <summary>
    /// Projects a latitude and longitude (degrees) to easting and northing (metres) without the
    /// false easting and northing.
    /// </summary>
    static void TransverseMercator(double aLatitude, double aLongitude, double aLon0, double aScale, out double aX, out double aY)
    {
        double lE2 = Wgs84Flattening * (2 - Wgs84Flattening), lEp2 = lE2 / (1 - lE2);
        double lPhi = aLatitude * Math.PI / 180.0;
        double lLambda = Math.IEEERemainder(aLongitude - aLon0, 360.0) * Math.PI / 180.0;
        double lSin = Math.Sin(lPhi), lCos = Math.Cos(lPhi), lTan = Math.Tan(lPhi);
        double lN = Wgs84SemiMajor / Math.Sqrt(1 - lE2 * lSin * lSin);
        double lT = lTan * lTan, lC = lEp2 * lCos * lCos, lA = lCos * lLambda;
        aX = aScale * lN * (lA + (1 - lT + lC) * Math.Pow(lA, 3) / 6 + (5 - 18 * lT + lT * lT + 72 * lC - 58 * lEp2) * Math.Pow(lA, 5) / 120);
        aY = aScale * (MeridianArc(lPhi, lE2) + lN * lTan * (lA * lA / 2 + (5 - lT + 9 * lC + 4 * lC * lC) * Math.Pow(lA, 4) / 24
            + (61 - 58 * lT + lT * lT + 600 * lC - 330 * lEp2) * Math.Pow(lA, 6) / 720));
    }

    /// <summary>
    /// The latitude and longitude (degrees) of a projected point (metres, without the false
    /// easting and northing).
    /// </summary>
    static void InverseTransverseMercator(double aX, double aY, double aLon0, double aScale, out double aLatitude, out double aLongitude)
    {
        double lE2 = Wgs84Flattening * (2 - Wgs84Flattening), lEp2 = lE2 / (1 - lE2);
        double lE4 = lE2 * lE2, lE6 = lE4 * lE2;
        double lMu = aY / aScale / (Wgs84SemiMajor * (1 - lE2 / 4 - 3 * lE4 / 64 - 5 * lE6 / 256));
        double lE1 = (1 - Math.Sqrt(1 - lE2)) / (1 + Math.Sqrt(1 - lE2));
        double lPhi1 = lMu + (3 * lE1 / 2 - 27 * Math.Pow(lE1, 3) / 32) * Math.Sin(2 * lMu)
            + (21 * lE1 * lE1 / 16 - 55 * Math.Pow(lE1, 4) / 32) * Math.Sin(4 * lMu)
            + 151 * Math.Pow(lE1, 3) / 96 * Math.Sin(6 * lMu) + 1097 * Math.Pow(lE1, 4) / 512 * Math.Sin(8 * lMu);
        double lSin = Math.Sin(lPhi1), lCos = Math.Cos(lPhi1), lTan = Math.Tan(lPhi1);
        double lC1 = lEp2 * lCos * lCos, lT1 = lTan * lTan;
        double lN1 = Wgs84SemiMajor / Math.Sqrt(1 - lE2 * lSin * lSin);
        double lR1 = Wgs84SemiMajor * (1 - lE2) / Math.Pow(1 - lE2 * lSin * lSin, 1.5);
        double lD = aX / (lN1 * aScale);
        double lPhi = lPhi1 - lN1 * lTan / lR1 * (lD * lD / 2 - (5 + 3 * lT1 + 10 * lC1 - 4 * lC1 * lC1 - 9 * lEp2) * Math.Pow(lD, 4) / 24
            + (61 + 90 * lT1 + 298 * lC1 + 45 * lT1 * lT1 - 252 * lEp2 - 3 * lC1 * lC1) * Math.Pow(lD, 6) / 720);
        double lLambda = (lD - (1 + 2 * lT1 + lC1) * Math.Pow(lD, 3) / 6
            + (5 - 2 * lC1 + 28 * lT1 - 3 * lC1 * lC1 + 8 * lEp2 + 24 * lT1 * lT1) * Math.Pow(lD, 5) / 120) / lCos;
        aLatitude = lPhi * 180.0 / Math.PI;
        aLongitude = Math.IEEERemainder(aLon0 + lLambda * 180.0 / Math.PI, 360.0);
    }

    // ---- the settings' datum: WGS 84, or the user datum (its spheroid and shifts to WGS 84) ----

    static void GeodeticToGeocentric(double aLatitude, double aLongitude, double aSemiMajor, double aE2, out double aX, out double aY, out double aZ)
    {
        double lPhi = aLatitude * Math.PI / 180.0, lLambda = aLongitude * Math.PI / 180.0;
        double lN = aSemiMajor / Math.Sqrt(1 - aE2 * Math.Sin(lPhi) * Math.Sin(lPhi));
        aX = lN * Math.Cos(lPhi) * Math.Cos(lLambda);
        aY = lN * Math.Cos(lPhi) * Math.Sin(lLambda);
        aZ = lN * (1 - aE2) * Math.Sin(lPhi);
    }

    static void GeocentricToGeodetic(double aX, double aY, double aZ, double aSemiMajor, double aE2, out double aLatitude, out double aLongitude)
    {
        double lP = Math.Sqrt(aX * aX + aY * aY);
        double lPhi = Math.Atan2(aZ, lP * (1 - aE2));
        for (int i = 0; i < 5; i++)
        {
            double lN = aSemiMajor / Math.Sqrt(1 - aE2 * Math.Sin(lPhi) * Math.Sin(lPhi));
            lPhi = Math.Atan2(aZ + aE2 * lN * Math.Sin(lPhi), lP);
        }
        aLatitude = lPhi * 180.0 / Math.PI;
        aLongitude = Math.Atan2(aY, aX) * 180.0 / Math.PI;
    }

    /// <summary>
    /// Moves a latitude and longitude (degrees, on the ground) from WGS 84 to the settings'
    /// datum, or back (aToWgs84); WGS 84 leaves them as they are.
    /// </summary>
    static void ShiftDatum(ref double aLatitude, ref double aLongitude, bool aToWgs84)
    {
        geo.Datum_t* lDatum = GetSettingsDatum(GetSettings());
        if (!IsDatumUserDefined(lDatum))
        {
            return;
        }
        double lSemiMajor = *(double*)((byte*)lDatum + 8), lSemiMinor = *(double*)((byte*)lDatum + 16);
        double lE2 = 1 - lSemiMinor * lSemiMinor / (lSemiMajor * lSemiMajor);
        double lWgs84E2 = Wgs84Flattening * (2 - Wgs84Flattening);
        double lSign = aToWgs84 ? 1.0 : -1.0;
        double lX, lY, lZ;
        if (aToWgs84)
        {
            GeodeticToGeocentric(aLatitude, aLongitude, lSemiMajor, lE2, out lX, out lY, out lZ);
        }
        else
        {
            GeodeticToGeocentric(aLatitude, aLongitude, Wgs84SemiMajor, lWgs84E2, out lX, out lY, out lZ);
        }
        lX += lSign * *GetDatumOffsetA(lDatum);
        lY += lSign * *GetDatumOffsetB(lDatum);
        lZ += lSign * *GetDatumOffsetC(lDatum);
        if (aToWgs84)
        {
            GeocentricToGeodetic(lX, lY, lZ, Wgs84SemiMajor, lWgs84E2, out aLatitude, out aLongitude);
        }
        else
        {
            GeocentricToGeodetic(lX, lY, lZ, lSemiMajor, lE2, out aLatitude, out aLongitude);
        }
    }

    const string UtmBands = "CDEFGHJKLMNPQRSTUVWXX";

    /// <summary>
    /// The UTM zone and band, as in "10T 550200 5272000"; null outside UTM's latitudes (80° S to
    /// 84° N).
    /// </summary>
    static string UtmText(double aLatitude, double aLongitude)
    {
        if (aLatitude < -80.0 || aLatitude > 84.0)
        {
            return null;
        }
        int lZone = Math.Min(60, (int)Math.Floor((aLongitude + 180.0) / 6.0) + 1);
        double lX, lY;
        TransverseMercator(aLatitude, aLongitude, lZone * 6 - 183, UtmScale, out lX, out lY);
        if (aLatitude < 0)
        {
            lY += UtmSouthFalseNorthing;
        }
        char lBand = UtmBands[Math.Min(20, (int)Math.Floor((aLatitude + 80.0) / 8.0))];
        return lZone.ToString(CultureInfo.InvariantCulture) + lBand + " "
            + Math.Round(UtmFalseEasting + lX).ToString("000000", CultureInfo.InvariantCulture) + " "
            + Math.Round(lY).ToString("0000000", CultureInfo.InvariantCulture);
    }

    static readonly Regex sUtmPattern = new Regex(
        @"^\s*(\d{1,2})\s*([C-HJ-NP-X])\s+E?\s*(\d+(?:[.,]\d+)?)\s*m?\s*,?\s+N?\s*(\d+(?:[.,]\d+)?)\s*m?\s*$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    static bool ParseUtm(string aText, out double aLatitude, out double aLongitude)
    {
        aLatitude = aLongitude = 0.0;
        Match lMatch = sUtmPattern.Match(aText ?? string.Empty);
        if (!lMatch.Success)
        {
            return false;
        }
        int lZone = int.Parse(lMatch.Groups[1].Value, CultureInfo.InvariantCulture);
        if (lZone < 1 || lZone > 60)
        {
            return false;
        }
        bool lNorth = char.ToUpperInvariant(lMatch.Groups[2].Value[0]) >= 'N';
        double lEasting = double.Parse(lMatch.Groups[3].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        double lNorthing = double.Parse(lMatch.Groups[4].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        InverseTransverseMercator(lEasting - UtmFalseEasting, lNorth ? lNorthing : lNorthing - UtmSouthFalseNorthing, lZone * 6 - 183, UtmScale, out aLatitude, out aLongitude);
        return true;
    }

    /// <summary>
    /// A transverse Mercator grid of the settings: the user grid with its own central longitude,
    /// scale and false easting and northing; the Lon0 grid with its central longitude and UTM's
    /// scale, false easting and (south of the equator) false northing.
    /// </summary>
    static void GridParameters(geo.Grids_t aGrid, bool aSouth, out double aLon0, out double aScale, out double aFalseEasting, out double aFalseNorthing)
    {
        geo.Settings_t* lSettings = GetSettings();
        if (aGrid == geo.Grids_t.eUserGrid)
        {
            geo.UserGrid_t* lGrid = GetUserGrid(lSettings);
            aLon0 = GetUserGridLon0(lGrid);
            aScale = GetGridK0(lGrid);
            aFalseEasting = GetGridFalseEasting(lGrid);
            aFalseNorthing = GetGridFalseNorthing(lGrid);
            return;
        }
        aLon0 = GetUserGridLon0((geo.UserGrid_t*)GetSettingsLon0Grid(lSettings));
        aScale = UtmScale;
        aFalseEasting = UtmFalseEasting;
        aFalseNorthing = aSouth ? UtmSouthFalseNorthing : 0.0;
    }

    static string ProjectedText(double aLatitude, double aLongitude, geo.Grids_t aGrid)
    {
        GridParameters(aGrid, aLatitude < 0, out double lLon0, out double lScale, out double lFalseEasting, out double lFalseNorthing);
        TransverseMercator(aLatitude, aLongitude, lLon0, lScale, out double lX, out double lY);
        return "E " + Math.Round(lFalseEasting + lX).ToString("0", CultureInfo.InvariantCulture)
            + " N " + Math.Round(lFalseNorthing + lY).ToString("0", CultureInfo.InvariantCulture);
    }

    static readonly Regex sProjectedPattern = new Regex(
        @"^\s*E?\s*(-?\d+(?:[.,]\d+)?)\s*m?\s*,?\s+N?\s*(-?\d+(?:[.,]\d+)?)\s*m?\s*$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    static bool ParseProjected(string aText, geo.Grids_t aGrid, out double aLatitude, out double aLongitude)
    {
        aLatitude = aLongitude = 0.0;
        Match lMatch = sProjectedPattern.Match(aText ?? string.Empty);
        if (!lMatch.Success)
        {
            return false;
        }
        double lEasting = double.Parse(lMatch.Groups[1].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        double lNorthing = double.Parse(lMatch.Groups[2].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        GridParameters(aGrid, false, out double lLon0, out double lScale, out double lFalseEasting, out double lFalseNorthing);
        if (lScale == 0.0)
        {
            return false;
        }
        InverseTransverseMercator(lEasting - lFalseEasting, lNorthing - lFalseNorthing, lLon0, lScale, out aLatitude, out aLongitude);
        return true;
    }

    /// <summary>
    /// The text of a position in the grid aFormat (geo.Grids_t), as in "N47° 12.345' W122° 05.678'".
    /// </summary>
    internal static string PositionText(geo.Position_t* aPosition, int aFormat)
    {
        double lLatitude = *(int*)aPosition * DegreesPerSemicircle;
        double lLongitude = *((int*)aPosition + 1) * DegreesPerSemicircle;
        ShiftDatum(ref lLatitude, ref lLongitude, false);
        switch ((geo.Grids_t)aFormat)
        {
            case geo.Grids_t.eDegrees:
                return FormatAngleDegrees(lLatitude, 'N', 'S', 2) + " " + FormatAngleDegrees(lLongitude, 'E', 'W', 3);
            case geo.Grids_t.eDegreesMinutesSeconds:
                return FormatAngleSeconds(lLatitude, 'N', 'S', 2) + " " + FormatAngleSeconds(lLongitude, 'E', 'W', 3);
            case geo.Grids_t.eUTM:
                string lUtm = UtmText(lLatitude, lLongitude);
                if (lUtm != null)
                {
                    return lUtm;
                }
                break;
            case geo.Grids_t.eUserGrid:
            case geo.Grids_t.eLon0Grid:
                return ProjectedText(lLatitude, lLongitude, (geo.Grids_t)aFormat);
        }
        return FormatAngle(lLatitude, 'N', 'S', 2) + " " + FormatAngle(lLongitude, 'E', 'W', 3);
    }

    // A latitude or longitude: hemisphere, degrees, then whole minutes, a minute mark and seconds,
    // or decimal minutes; the hemisphere may follow instead of lead.
    static readonly Regex sAnglePattern = new Regex(
        @"([NSEW])?\s*(-?\d+(?:[.,]\d+)?)\s*°?\s*(?:(\d+)\s*'\s*(\d+(?:[.,]\d+)?)\s*(?:""|'')?|(\d+(?:[.,]\d+)?)\s*'?)?(?(1)|\s*([NSEW])?)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    static bool ParseAngle(Match aMatch, out double aDegrees, out char aHemisphere)
    {
        aDegrees = double.Parse(aMatch.Groups[2].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        if (aMatch.Groups[3].Success || aMatch.Groups[5].Success)
        {
            double lMinutes = aMatch.Groups[3].Success
                ? double.Parse(aMatch.Groups[3].Value, CultureInfo.InvariantCulture) + double.Parse(aMatch.Groups[4].Value.Replace(',', '.'), CultureInfo.InvariantCulture) / 60.0
                : double.Parse(aMatch.Groups[5].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            aDegrees = Math.Sign(aDegrees == 0 ? 1 : aDegrees) * (Math.Abs(aDegrees) + lMinutes / 60.0);
        }
        string lHemisphere = aMatch.Groups[1].Success ? aMatch.Groups[1].Value : aMatch.Groups[6].Value;
        aHemisphere = lHemisphere.Length > 0 ? char.ToUpperInvariant(lHemisphere[0]) : ' ';
        if (aHemisphere == 'S' || aHemisphere == 'W')
        {
            aDegrees = -Math.Abs(aDegrees);
        }
        return true;
    }

    /// <summary>
    /// Reads the position a text gives in the grid aFormat: UTM, user or Lon0 grid coordinates
    /// in those grids, else latitude first, in degrees, degrees and decimal minutes, or degrees,
    /// minutes and seconds. False, and the position left as it is, when the text is no position.
    /// </summary>
    static bool ReadPosition(string aText, int aFormat, geo.Position_t* aPosition)
    {
        double lLatitude, lLongitude;
        geo.Grids_t lGrid = (geo.Grids_t)aFormat;
        bool lRead = (lGrid == geo.Grids_t.eUTM && ParseUtm(aText, out lLatitude, out lLongitude))
            || ((lGrid == geo.Grids_t.eUserGrid || lGrid == geo.Grids_t.eLon0Grid) && ParseProjected(aText, lGrid, out lLatitude, out lLongitude))
            || ParseLatitudeLongitude(aText, out lLatitude, out lLongitude);
        if (lRead)
        {
            ShiftDatum(ref lLatitude, ref lLongitude, true);
        }
        if (!lRead || double.IsNaN(lLatitude) || double.IsNaN(lLongitude) || Math.Abs(lLatitude) > 90.0 || Math.Abs(lLongitude) > 180.0)
        {
            return false;
        }
        *(int*)aPosition = (int)Math.Round(lLatitude / DegreesPerSemicircle);
        *((int*)aPosition + 1) = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(lLongitude / DegreesPerSemicircle)));
        return true;
    }

    static bool ParseLatitudeLongitude(string aText, out double aLatitude, out double aLongitude)
    {
        aLatitude = aLongitude = 0.0;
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
        ParseAngle(lLatitudeMatch, out aLatitude, out _);
        ParseAngle(lLongitudeMatch, out aLongitude, out _);
        return true;
    }

    /// <summary>
    /// Reads the position a descriptor's text (its first member) gives, in the grid aFormat, and
    /// stores it in semicircles. Text that is not a position leaves the position as it is.
    /// </summary>
    internal static void PlaceOnGrid(geo.Grid_t* aGrid, geo.Position_t* aPosition, geo.PosDescriptor_t* aDescriptor, int aFormat)
    {
        ReadPosition(NativeStringText((NativeStd.NativeString*)aDescriptor), aFormat, aPosition);
    }
}
