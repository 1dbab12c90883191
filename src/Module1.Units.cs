// Module1.Units.cs: measured values shown and read in the user's units. Values are kept in
// base units (metres, metres per second, degrees Celsius, square metres, litres, litres per hour);
// the user's units are the ones the units settings name (GetUnitsSettings): statute, nautical or
// metric distances, feet, fathoms or metres for depths and elevations, Fahrenheit or Celsius,
// US gallons, imperial gallons or litres, and acres, square miles, hectares, square kilometres or
// square nautical miles.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

unsafe internal partial class Module1
{
    /// <summary>
    /// Exact conversion factors from the definitions of the international foot, statute mile,
    /// nautical mile, fathom (6 ft), US gallon, imperial gallon and acre. Values are divided by
    /// these to show the user's unit and multiplied by them when parsing.
    /// </summary>
    const double MetersPerFoot = 0.3048;
    const double MetersPerStatuteMile = 1609.344;
    const double MetersPerNauticalMile = 1852.0;
    const double MetersPerFathom = 1.8288;
    const double LitersPerUsGallon = 3.785411784;
    const double LitersPerImperialGallon = 4.54609;
    const double SquareMetersPerAcre = 4046.8564224;

    /// <summary>
    /// The three families that distances and speeds are shown in: metres/km and km/h, feet/miles
    /// and mph, nautical miles and knots.
    /// </summary>
    enum DistanceSystem_t { Metric, Statute, Nautical }

    /// <summary>
    /// Matches an enum value by its name: true when the value's ToString contains any of the words,
    /// ignoring case. An undefined value prints as digits, which match no word, so callers fall
    /// through to their last branch.
    /// </summary>
    static bool UnitNamed<TUnit>(TUnit aUnit, params string[] aWords) where TUnit : struct, Enum
    {
        string lName = aUnit.ToString();
        foreach (string lWord in aWords)
        {
            if (lName.IndexOf(lWord, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Nautical is tested first, so a name holding both "Nautical" and a statute word such as
    /// "Mile" counts as nautical. A name matching none of the words, an undefined value included,
    /// is metric.
    /// </summary>
    static DistanceSystem_t UserDistanceSystem()
    {
        mat.DistUnitsTypes_t lUnits = GetDistanceUnits(GetUnitsSettings());
        if (UnitNamed(lUnits, "Nautical"))
        {
            return DistanceSystem_t.Nautical;
        }
        return UnitNamed(lUnits, "Statute", "Mile", "Feet", "Foot", "Yard") ? DistanceSystem_t.Statute : DistanceSystem_t.Metric;
    }

    /// <summary>
    /// The number is formatted in the current culture, then a space and the unit follow. E.g. 1.5
    /// with "0.00" and "km" gives "1.50 km" in an English culture and "1,50 km" in a German one.
    /// </summary>
    static string FormatMeasure(double aValue, string aFormat, string aUnit)
    {
        return aValue.ToString(aFormat, CultureInfo.CurrentCulture) + " " + aUnit;
    }

    // ---- formats ----

    internal static string FormatDistance(double aMeters)
    {
        // Statute distances under a tenth of a mile (160.9344 m) are shown in whole feet and
        // larger ones in miles. Metric distances under 1000 m are shown in whole metres, larger
        // ones in km. Nautical is always nm, with no smaller unit. Magnitude is compared, so
        // negative values switch at the same points. E.g. 100 m statute: 100 < 160.9344 and 100 /
        // 0.3048 = 328.08, giving "328 ft".
        switch (UserDistanceSystem())
        {
            case DistanceSystem_t.Nautical:
                return FormatMeasure(aMeters / MetersPerNauticalMile, "0.00", "nm");
            case DistanceSystem_t.Statute:
                return Math.Abs(aMeters) < 0.1 * MetersPerStatuteMile
                    ? FormatMeasure(aMeters / MetersPerFoot, "0", "ft")
                    : FormatMeasure(aMeters / MetersPerStatuteMile, "0.00", "mi");
            default:
                return Math.Abs(aMeters) < 1000.0 ? FormatMeasure(aMeters, "0", "m") : FormatMeasure(aMeters / 1000.0, "0.00", "km");
        }
    }

    internal static string FormatDepth(double aMeters)
    {
        // Fathoms are tested before feet, so a name containing both words goes to fathoms. Any
        // other name shows metres.
        mat.DepthUnits_t lUnits = GetDepthUnits(GetUnitsSettings());
        if (UnitNamed(lUnits, "Fathom"))
        {
            return FormatMeasure(aMeters / MetersPerFathom, "0.0", "fa");
        }
        return UnitNamed(lUnits, "Feet", "Foot") ? FormatMeasure(aMeters / MetersPerFoot, "0.0", "ft") : FormatMeasure(aMeters, "0.0", "m");
    }

    internal static string FormatElevation(double aMeters)
    {
        return UnitNamed(GetElevationUnits(GetUnitsSettings()), "Feet", "Foot") ? FormatMeasure(aMeters / MetersPerFoot, "0", "ft") : FormatMeasure(aMeters, "0", "m");
    }

    internal static string FormatSpeed(double aMetersPerSecond)
    {
        // Metres per second times 3600 gives metres per hour, which is then divided by the metres
        // in one km, mile or nautical mile. E.g. 10 m/s = 36000 m/h; nautical gives 36000 / 1852 =
        // 19.44, shown as "19.4 kt".
        double lPerHour = aMetersPerSecond * 3600.0;
        switch (UserDistanceSystem())
        {
            case DistanceSystem_t.Nautical:
                return FormatMeasure(lPerHour / MetersPerNauticalMile, "0.0", "kt");
            case DistanceSystem_t.Statute:
                return FormatMeasure(lPerHour / MetersPerStatuteMile, "0.0", "mph");
            default:
                return FormatMeasure(lPerHour / 1000.0, "0.0", "km/h");
        }
    }

    static bool UserTemperatureInFahrenheit() => UnitNamed(GetTemperatureUnits(GetUnitsSettings()), "Fahrenheit");

    internal static string FormatTemperature(double aCelsius)
    {
        // °F = °C × 9/5 + 32; e.g. 20 °C gives 68.0 °F.
        return UserTemperatureInFahrenheit() ? FormatMeasure(aCelsius * 9.0 / 5.0 + 32.0, "0.0", "°F") : FormatMeasure(aCelsius, "0.0", "°C");
    }

    internal static string FormatArea(double aSquareMeters)
    {
        // Any value not listed below, acres included, is shown in acres. Square units divide by
        // the square of the linear factor, e.g. 1 mi² = 1609.344² ≈ 2589988 m².
        switch (GetAreaUnits(GetUnitsSettings()))
        {
            case mat.AreaUnits_t.eHectares:
                return FormatMeasure(aSquareMeters / 10000.0, "0.00", "ha");
            case mat.AreaUnits_t.eSquareKilometers:
                return FormatMeasure(aSquareMeters / 1000000.0, "0.00", "km²");
            case mat.AreaUnits_t.eSquareNauticalMiles:
                return FormatMeasure(aSquareMeters / (MetersPerNauticalMile * MetersPerNauticalMile), "0.00", "nm²");
            case mat.AreaUnits_t.eSquareMiles:
                return FormatMeasure(aSquareMeters / (MetersPerStatuteMile * MetersPerStatuteMile), "0.00", "mi²");
            default:
                return FormatMeasure(aSquareMeters / SquareMetersPerAcre, "0.00", "acres");
        }
    }

    /// <summary>
    /// Gives the litres in one user unit and its label, shared by volume and flow. Imperial is
    /// tested before Gallon, so a name with both words is imperial. Any other name, an undefined
    /// value included, is litres with factor 1.
    /// </summary>
    static void UserVolumeUnit(out double aLitersPerUnit, out string aUnit)
    {
        mat.LiquidVolumeUnits_t lUnits = GetLiquidVolumeUnits(GetUnitsSettings());
        if (UnitNamed(lUnits, "Imperial"))
        {
            aLitersPerUnit = LitersPerImperialGallon;
            aUnit = "gal (imp)";
        }
        else if (UnitNamed(lUnits, "Gallon"))
        {
            aLitersPerUnit = LitersPerUsGallon;
            aUnit = "gal";
        }
        else
        {
            aLitersPerUnit = 1.0;
            aUnit = "L";
        }
    }

    internal static string FormatLiquidVolume(double aLiters)
    {
        UserVolumeUnit(out double lLiters, out string lUnit);
        // E.g. 50 L for a US-gallon user: 50 / 3.785411784 = 13.2, shown as "13.2 gal".
        return FormatMeasure(aLiters / lLiters, "0.0", lUnit);
    }

    internal static string FormatLiquidFlow(double aLitersPerHour)
    {
        UserVolumeUnit(out double lLiters, out string lUnit);
        return FormatMeasure(aLitersPerHour / lLiters, "0.0", lUnit + "/h");
    }

    // ---- parsing: a number, optionally followed by a unit; without a unit the user's unit ----

    static readonly Regex sMeasurePattern = new Regex(@"^\s*([-+]?[0-9]+(?:[.,][0-9]*)?|[-+]?[.,][0-9]+)\s*([^\s0-9].*?)?\s*$", RegexOptions.CultureInvariant);

    /// <summary>
    /// Splits the text with sMeasurePattern into a number (optional sign, dot or comma decimal
    /// separator) and an optional trailing non-digit unit, trimmed. A bare number is multiplied by
    /// aDefaultFactor and a unit by its factor from aUnits. An unknown unit, text with no leading
    /// number, or null text returns false with aValue 0. E.g. "12.5 ft" with sLengthUnits gives
    /// 12.5 × 0.3048 = 3.81 m.
    /// </summary>
    static bool ParseMeasure(string aText, double aDefaultFactor, Dictionary<string, double> aUnits, out double aValue)
    {
        aValue = 0.0;
        Match lMatch = sMeasurePattern.Match(aText ?? string.Empty);
        if (!lMatch.Success)
        {
            return false;
        }
        string lNumber = lMatch.Groups[1].Value;
        double lNumberValue;
        // The current culture is tried first; on failure commas become dots and the invariant
        // culture is used, so "3,2" gives 3.2 under both English and German cultures. Float style
        // allows no thousands separators, so "1,234" reads as 1.234.
        if (!double.TryParse(lNumber, NumberStyles.Float, CultureInfo.CurrentCulture, out lNumberValue) &&
            !double.TryParse(lNumber.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out lNumberValue))
        {
            return false;
        }
        double lFactor = aDefaultFactor;
        string lUnit = lMatch.Groups[2].Success ? lMatch.Groups[2].Value.Trim() : string.Empty;
        if (lUnit.Length > 0 && !aUnits.TryGetValue(lUnit, out lFactor))
        {
            return false;
        }
        aValue = lNumberValue * lFactor;
        return true;
    }

    /// <summary>
    /// Length units accepted after a number, ignoring case, each in metres; "'" means feet and "nm"
    /// nautical miles. Distance, depth and elevation parsing all share this table.
    /// </summary>
    static readonly Dictionary<string, double> sLengthUnits = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase)
    {
        { "m", 1.0 }, { "km", 1000.0 }, { "ft", MetersPerFoot }, { "'", MetersPerFoot }, { "mi", MetersPerStatuteMile },
        { "nm", MetersPerNauticalMile }, { "fa", MetersPerFathom }, { "yd", 3 * MetersPerFoot },
    };

    internal static bool ParseDistance(string aText, out double aMeters)
    {
        // A bare number is read in the large unit of the user's system: "5" gives 5000 m metric,
        // 8046.72 m statute and 9260 m nautical. An explicit unit such as "5 m" overrides it.
        double lFactor = UserDistanceSystem() == DistanceSystem_t.Nautical ? MetersPerNauticalMile :
            UserDistanceSystem() == DistanceSystem_t.Statute ? MetersPerStatuteMile : 1000.0;
        return ParseMeasure(aText, lFactor, sLengthUnits, out aMeters);
    }

    internal static bool ParseDepth(string aText, out double aMeters)
    {
        mat.DepthUnits_t lUnits = GetDepthUnits(GetUnitsSettings());
        // Uses the same fathom-before-feet order as FormatDepth, so a bare number is read in the
        // unit depths are shown in.
        double lFactor = UnitNamed(lUnits, "Fathom") ? MetersPerFathom : UnitNamed(lUnits, "Feet", "Foot") ? MetersPerFoot : 1.0;
        return ParseMeasure(aText, lFactor, sLengthUnits, out aMeters);
    }

    internal static bool ParseElevation(string aText, out double aMeters)
    {
        double lFactor = UnitNamed(GetElevationUnits(GetUnitsSettings()), "Feet", "Foot") ? MetersPerFoot : 1.0;
        return ParseMeasure(aText, lFactor, sLengthUnits, out aMeters);
    }

    /// <summary>
    /// Speeds in metres per second; "kph" and "kn" are accepted beside "km/h" and "kt". E.g. "10
    /// kt" = 10 × 1852 / 3600 = 5.14 m/s.
    /// </summary>
    static readonly Dictionary<string, double> sSpeedUnits = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase)
    {
        { "m/s", 1.0 }, { "km/h", 1000.0 / 3600.0 }, { "kph", 1000.0 / 3600.0 }, { "mph", MetersPerStatuteMile / 3600.0 },
        { "kt", MetersPerNauticalMile / 3600.0 }, { "kn", MetersPerNauticalMile / 3600.0 },
    };

    internal static bool ParseSpeed(string aText, out double aMetersPerSecond)
    {
        // A bare number is read in the speed unit FormatSpeed shows for the same system.
        double lFactor = UserDistanceSystem() == DistanceSystem_t.Nautical ? MetersPerNauticalMile / 3600.0 :
            UserDistanceSystem() == DistanceSystem_t.Statute ? MetersPerStatuteMile / 3600.0 : 1000.0 / 3600.0;
        return ParseMeasure(aText, lFactor, sSpeedUnits, out aMetersPerSecond);
    }

    internal static bool ParseTemperature(string aText, out double aCelsius)
    {
        string lText = (aText ?? string.Empty).Trim();
        bool lFahrenheit = UserTemperatureInFahrenheit();
        // A trailing F or C in any case picks the scale and is cut off, together with spaces and
        // degree signs before it; without one the user's scale holds. ParseMeasure then gets an
        // empty unit table, so any other trailing text fails. E.g. "72 °F" trims to "72 ", and (72
        // − 32) × 5 / 9 = 22.2 °C.
        if (lText.EndsWith("F", StringComparison.OrdinalIgnoreCase) || lText.EndsWith("C", StringComparison.OrdinalIgnoreCase))
        {
            lFahrenheit = char.ToUpperInvariant(lText[lText.Length - 1]) == 'F';
            lText = lText.Substring(0, lText.Length - 1).TrimEnd().TrimEnd('°');
        }
        double lValue;
        if (!ParseMeasure(lText, 1.0, new Dictionary<string, double>(), out lValue))
        {
            aCelsius = 0.0;
            return false;
        }
        aCelsius = lFahrenheit ? (lValue - 32.0) * 5.0 / 9.0 : lValue;
        return true;
    }

    internal static bool ParseLiquidFlow(string aText, out double aLitersPerHour)
    {
        UserVolumeUnit(out double lLiters, out string lUnit);
        // "gal/h" and "gph" are always US gallons. The user's own label plus "/h" is added after
        // them, so an imperial user can write "gal (imp)/h". For US or litre users it rewrites an
        // existing key with the same factor.
        Dictionary<string, double> lUnits = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase)
        {
            { "L/h", 1.0 }, { "gal/h", LitersPerUsGallon }, { "gph", LitersPerUsGallon },
        };
        lUnits[lUnit + "/h"] = lLiters;
        // A bare number is read in the user's unit per hour: for an imperial user "10" gives 10 ×
        // 4.54609 = 45.46 L/h.
        return ParseMeasure(aText, lLiters, lUnits, out aLitersPerHour);
    }
}
