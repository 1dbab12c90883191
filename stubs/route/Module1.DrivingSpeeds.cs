// Stands in for the native route calculation: its default driving speeds per road class (residential,
// collector, other, major, interstate), in metres per second. The route calculation is not in
// these sources, so no defaults are known (the list is empty) and no driving directions are made.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    internal static List<double> GetDefaultDrivingSpeeds()
    {
        return new List<double>();
    }
}

unsafe internal partial class Module1
{
    /// <summary>
    /// The driving directions of a route, one line item per turn, which the route calculation
    /// makes; none are made here.
    /// </summary>
    internal static List<bc.RouteLineItem_t> GetDrivingDirections(bc.RouteTag_t aRoute)
    {
        return new List<bc.RouteLineItem_t>();
    }
}
