/*
 * Declares an occ enum with five names over four values, 0 to 3.
 */
namespace occ
{
    internal enum GeocacheType_t
    {
        eWaypointType = 0,
        eTraditionalGeocacheType = 1,
        /// <summary>
        /// It shares 1 with the name above, so ToString of 1 may give either name.
        /// </summary>
        Traditional = 1,
        MultiCache = 2,
        Virtual = 3,
    }
}
