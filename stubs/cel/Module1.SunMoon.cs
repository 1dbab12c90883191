// Stands in for the native celestial engine (cel.SunMoon_t, cel.Moonphase_t), which predicts the
// rise and set of the sun and the moon and the moon's phase for the map's centre on a day. It
// computes them with published low-precision formulas (the sun's and the moon's places after
// Montenbruck and Pfleger, good to a minute or two): a rise or set is where the altitude crosses
// -50' for the sun and +8' for the moon during that day in the tide prediction time's zone, and a
// body that does not cross that day (polar day or night, a moon that does not rise) gives no time.
// The phase is the principal phase whose instant falls that day, else the one between them. The
// moon pictures the engine drew are not drawn.

using System;

unsafe internal partial class Module1
{
    internal static void PredictSunAndMoon(DateTime aDay, out DateTime? aSunrise, out DateTime? aSunset, out DateTime? aMoonrise, out DateTime? aMoonset, out string aMoonPhase)
    {
        geo.Position_t lCenter = GetMainMapCenter();
        double lLatitude = *GetSemicircleValuePointer(GetLatitudeSemicircle(&lCenter)) / SemicirclesPerDegree;
        double lLongitude = *GetSemicircleValuePointer(GetLongitudeSemicircle(&lCenter)) / SemicirclesPerDegree;
        PredictSunAndMoon(lLatitude, lLongitude, aDay, GetTidePredictionTimeInstance().Timezone,
            out aSunrise, out aSunset, out aMoonrise, out aMoonset, out aMoonPhase);
    }

    /// <summary>
    /// The predictions for a position (degrees, north and east positive) on the local day aDay of
    /// the zone; the times are local times of that zone.
    /// </summary>
    internal static void PredictSunAndMoon(double aLatitude, double aLongitude, DateTime aDay, TimeZoneInfo aZone, out DateTime? aSunrise, out DateTime? aSunset, out DateTime? aMoonrise, out DateTime? aMoonset, out string aMoonPhase)
    {
        double lStart = JulianDayOfLocal(aDay.Date, aZone);
        double lEnd = JulianDayOfLocal(aDay.Date.AddDays(1), aZone);
        double lLatitude = aLatitude * Math.PI / 180.0;
        double lLongitude = aLongitude * Math.PI / 180.0;
        double? lRise, lSet;
        FindRiseAndSet(lStart, lEnd, lLatitude, lLongitude, false, out lRise, out lSet);
        aSunrise = LocalOfJulianDay(lRise, aZone);
        aSunset = LocalOfJulianDay(lSet, aZone);
        FindRiseAndSet(lStart, lEnd, lLatitude, lLongitude, true, out lRise, out lSet);
        aMoonrise = LocalOfJulianDay(lRise, aZone);
        aMoonset = LocalOfJulianDay(lSet, aZone);
        aMoonPhase = GetResManager2().GetString(MoonPhaseName(lStart, lEnd));
    }

    static double JulianDayOfLocal(DateTime aLocal, TimeZoneInfo aZone)
    {
        // A midnight that a clock change skips starts the day an hour later.
        DateTime lLocal = DateTime.SpecifyKind(aLocal, DateTimeKind.Unspecified);
        if (aZone.IsInvalidTime(lLocal))
        {
            lLocal = lLocal.AddHours(1);
        }
        DateTime lUtc = TimeZoneInfo.ConvertTimeToUtc(lLocal, aZone);
        return lUtc.Ticks / (double)TimeSpan.TicksPerDay + 1721425.5;
    }

    static DateTime? LocalOfJulianDay(double? aJulianDay, TimeZoneInfo aZone)
    {
        if (!aJulianDay.HasValue)
        {
            return null;
        }
        long lTicks = (long)Math.Round((aJulianDay.Value - 1721425.5) * TimeSpan.TicksPerDay / TimeSpan.TicksPerSecond) * TimeSpan.TicksPerSecond;
        return TimeZoneInfo.ConvertTimeFromUtc(new DateTime(lTicks, DateTimeKind.Utc), aZone);
    }

    /// <summary>
    /// The first rise and the first set between the two instants, found where the altitude less the
    /// standard altitude changes sign between 10-minute steps and narrowed by halving.
    /// </summary>
    static void FindRiseAndSet(double aStart, double aEnd, double aLatitude, double aLongitude, bool aMoon, out double? aRise, out double? aSet)
    {
        aRise = null;
        aSet = null;
        double lStep = 10.0 / 1440.0;
        double lT0 = aStart;
        double lY0 = AltitudeAboveHorizon(lT0, aLatitude, aLongitude, aMoon);
        while (lT0 < aEnd && (!aRise.HasValue || !aSet.HasValue))
        {
            double lT1 = Math.Min(lT0 + lStep, aEnd);
            double lY1 = AltitudeAboveHorizon(lT1, aLatitude, aLongitude, aMoon);
            if ((lY0 < 0.0) != (lY1 < 0.0))
            {
                double lLow = lT0, lHigh = lT1, lYLow = lY0;
                for (int i = 0; i < 20; i++)
                {
                    double lMid = (lLow + lHigh) / 2.0;
                    double lYMid = AltitudeAboveHorizon(lMid, aLatitude, aLongitude, aMoon);
                    if ((lYMid < 0.0) == (lYLow < 0.0))
                    {
                        lLow = lMid;
                        lYLow = lYMid;
                    }
                    else
                    {
                        lHigh = lMid;
                    }
                }
                if (lY0 < 0.0 && !aRise.HasValue)
                {
                    aRise = (lLow + lHigh) / 2.0;
                }
                else if (lY0 >= 0.0 && !aSet.HasValue)
                {
                    aSet = (lLow + lHigh) / 2.0;
                }
            }
            lT0 = lT1;
            lY0 = lY1;
        }
    }

    /// <summary>
    /// Sine of the altitude of the sun or the moon less the sine of its standard altitude at rise
    /// and set (-50' for the sun: refraction and its radius; +8' for the moon: its parallax too).
    /// </summary>
    static double AltitudeAboveHorizon(double aJulianDay, double aLatitude, double aLongitude, bool aMoon)
    {
        double lT = (aJulianDay - 2451545.0) / 36525.0;
        double lLon, lLat;
        if (aMoon)
        {
            MoonEcliptic(lT, out lLon, out lLat);
        }
        else
        {
            lLon = SunEclipticLongitude(lT);
            lLat = 0.0;
        }
        double lEps = (23.43929111 - 0.0130042 * lT) * Math.PI / 180.0;
        double lRa = Math.Atan2(Math.Sin(lLon) * Math.Cos(lEps) - Math.Tan(lLat) * Math.Sin(lEps), Math.Cos(lLon));
        double lDec = Math.Asin(Math.Sin(lLat) * Math.Cos(lEps) + Math.Cos(lLat) * Math.Sin(lEps) * Math.Sin(lLon));
        double lGmst = (280.46061837 + 360.98564736629 * (aJulianDay - 2451545.0)) * Math.PI / 180.0;
        double lHourAngle = lGmst + aLongitude - lRa;
        double lSinAltitude = Math.Sin(aLatitude) * Math.Sin(lDec) + Math.Cos(aLatitude) * Math.Cos(lDec) * Math.Cos(lHourAngle);
        return lSinAltitude - Math.Sin((aMoon ? 8.0 : -50.0) / 60.0 * Math.PI / 180.0);
    }

    static double Frac(double aValue)
    {
        return aValue - Math.Floor(aValue);
    }

    /// <summary>
    /// The sun's ecliptic longitude of date (radians), T in Julian centuries from J2000.
    /// </summary>
    static double SunEclipticLongitude(double aT)
    {
        double lM = 2.0 * Math.PI * Frac(0.993133 + 99.997361 * aT);
        return 2.0 * Math.PI * Frac(0.7859453 + lM / (2.0 * Math.PI) + (6893.0 * Math.Sin(lM) + 72.0 * Math.Sin(2.0 * lM) + 6191.2 * aT) / 1296.0e3);
    }

    /// <summary>
    /// The moon's ecliptic longitude and latitude of date (radians), T in Julian centuries from
    /// J2000.
    /// </summary>
    static void MoonEcliptic(double aT, out double aLongitude, out double aLatitude)
    {
        const double Arcseconds = 206264.8062;
        double lL0 = Frac(0.606433 + 1336.855225 * aT);
        double l = 2.0 * Math.PI * Frac(0.374897 + 1325.552410 * aT);
        double ls = 2.0 * Math.PI * Frac(0.993133 + 99.997361 * aT);
        double lD = 2.0 * Math.PI * Frac(0.827361 + 1236.853086 * aT);
        double lF = 2.0 * Math.PI * Frac(0.259086 + 1342.227825 * aT);
        double lDL = 22640 * Math.Sin(l) - 4586 * Math.Sin(l - 2 * lD) + 2370 * Math.Sin(2 * lD) + 769 * Math.Sin(2 * l)
            - 668 * Math.Sin(ls) - 412 * Math.Sin(2 * lF) - 212 * Math.Sin(2 * l - 2 * lD) - 206 * Math.Sin(l + ls - 2 * lD)
            + 192 * Math.Sin(l + 2 * lD) - 165 * Math.Sin(ls - 2 * lD) - 125 * Math.Sin(lD) - 110 * Math.Sin(l + ls)
            + 148 * Math.Sin(l - ls) - 55 * Math.Sin(2 * lF - 2 * lD);
        double lS = lF + (lDL + 412 * Math.Sin(2 * lF) + 541 * Math.Sin(ls)) / Arcseconds;
        double lH = lF - 2 * lD;
        double lN = -526 * Math.Sin(lH) + 44 * Math.Sin(l + lH) - 31 * Math.Sin(-l + lH) - 23 * Math.Sin(ls + lH)
            + 11 * Math.Sin(-ls + lH) - 25 * Math.Sin(-2 * l + lF) + 21 * Math.Sin(-l + lF);
        aLongitude = 2.0 * Math.PI * Frac(lL0 + lDL / 1296.0e3);
        aLatitude = (18520.0 * Math.Sin(lS) + lN) / Arcseconds;
    }

    /// <summary>
    /// The moon's elongation from the sun in degrees, 0 to 360 (0 new, 180 full).
    /// </summary>
    static double MoonElongation(double aJulianDay)
    {
        double lT = (aJulianDay - 2451545.0) / 36525.0;
        double lLon, lLat;
        MoonEcliptic(lT, out lLon, out lLat);
        return Frac((lLon - SunEclipticLongitude(lT)) / (2.0 * Math.PI)) * 360.0;
    }

    static string MoonPhaseName(double aStart, double aEnd)
    {
        double lE0 = MoonElongation(aStart);
        double lE1 = MoonElongation(aEnd);
        if (lE1 < lE0)
        {
            lE1 += 360.0;
        }
        string[] lPrincipal = { "New Moon", "First Quarter", "Full Moon", "Last Quarter", "New Moon" };
        for (int k = 0; k <= 4; k++)
        {
            if (lE0 <= 90.0 * k && 90.0 * k < lE1)
            {
                return lPrincipal[k];
            }
        }
        string[] lBetween = { "Waxing Crescent", "Waxing Gibbous", "Waning Gibbous", "Waning Crescent" };
        return lBetween[(int)(lE0 / 90.0) % 4];
    }
}
