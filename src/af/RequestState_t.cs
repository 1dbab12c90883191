/*
 * Declares a parameterless, void delegate type named DownloadDelegate_t for callbacks.
 */
namespace af {
	internal delegate void DownloadDelegate_t();
}
