// Stands in for the native map engine's display profiles, which these sources don't hold: which
// display features (by feature type and item type) a profile draws. It keeps what the program
// sets on a profile, for the session, and gives it back; a feature never set is drawn.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    static readonly Dictionary<Tuple<IntPtr, int, int>, bool> sProfileDisplayFeatures = new Dictionary<Tuple<IntPtr, int, int>, bool>();

    internal static void SetProfileDisplayFeature(int* aProfile, int aDisplayFeatureType, int aItemType, bool aShown)
    {
        sProfileDisplayFeatures[Tuple.Create((IntPtr)aProfile, aDisplayFeatureType, aItemType)] = aShown;
    }

    internal static bool GetProfileDisplayFeature(int* aProfile, int aDisplayFeatureType, int aItemType)
    {
        bool lShown;
        return sProfileDisplayFeatures.TryGetValue(Tuple.Create((IntPtr)aProfile, aDisplayFeatureType, aItemType), out lShown) ? lShown : true;
    }
}
