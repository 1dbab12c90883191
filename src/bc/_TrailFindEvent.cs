/*
 * Declares one delegate type that takes no arguments and returns nothing.
 */
namespace bc
{
  internal delegate void TrailFindEvent_t();
}
