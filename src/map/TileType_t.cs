/*
 * Declares TileType_t, an int-backed enum that names no values.
 */
namespace map
{
    internal enum TileType_t
    {
    }
}
