// Stands in for the native celestial engine (cel.SunMoon_t, cel.Moonphase_t), which predicts the
// rise and set of the sun and the moon and the moon's phase for the map's centre on a day. The
// engine and the map centre it reads are not in these sources: no time and no phase is predicted.

using System;

unsafe internal partial class Module1
{
    internal static void PredictSunAndMoon(DateTime aDay, out DateTime? aSunrise, out DateTime? aSunset, out DateTime? aMoonrise, out DateTime? aMoonset, out string aMoonPhase)
    {
        aSunrise = null;
        aSunset = null;
        aMoonrise = null;
        aMoonset = null;
        aMoonPhase = null;
    }
}
