/*
 * Tile count outcomes, where eOk and eTileCountWithinLimits both equal 1.
 */
namespace gcs
{
    internal enum TileCountStatus_t
    {
        eNotCalculated = 0,
        eOk = 1,
        eTileCountWithinLimits = 1,
        eTooSmall = 2,
        eOversize = 3,
    }
}
