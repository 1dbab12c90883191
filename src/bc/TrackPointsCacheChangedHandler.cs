/*
 * Declares a parameterless track point cache callback.
 */
namespace bc
{
delegate void TrackPointsCacheChangedHandler();
}
