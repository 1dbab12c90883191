/*
 * Chooses between depth and elevation for a profile; eDepth is 0, so it is the default value.
 */
namespace bc
{
enum ProfileDisplayType_t
{
    eElevation = 1,
    eDepth = 0,
}
}
