/*
 * Lists how created waypoints use depth and elevation data; eFavorDepth is 0, so it is the default
 * value.
 */
namespace bc
{
enum WaypointCreateDEMOption_t
{
    eFavorDepth,
    eFavorElevation,
    eSaveBoth,
    eOnlyElevation
}
}
