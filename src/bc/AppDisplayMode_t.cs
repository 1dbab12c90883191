/*
 * Declares three application display modes, valued 0, 1 and 2 in declaration order.
 */
namespace bc
{
  internal enum AppDisplayMode_t
  {
    eMap,
    eData,
    eMapWithFilters
  }
}
