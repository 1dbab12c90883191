/*
 * Declares a parameterless, void delegate type named CheckForDownloadsDelegate_t for callbacks.
 */
namespace be {
	internal delegate void CheckForDownloadsDelegate_t();
}
