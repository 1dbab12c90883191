// Stands in for the native route calculation's default driving speeds per road class (residential,
// collector, other, major, interstate), in metres per second. The route calculation is not in
// these sources, so no defaults are known: the list is empty.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    internal static List<double> GetDefaultDrivingSpeeds()
    {
        return new List<double>();
    }
}
