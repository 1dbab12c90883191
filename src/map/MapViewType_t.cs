/*
 * Lists the two map view kinds, navigation chart as 0 and fishing as 1.
 */
namespace map
{
    internal enum MapViewType_t
    {
        MapViewType_NavigationChart = 0,
        Fishing = 1,
    }
}
