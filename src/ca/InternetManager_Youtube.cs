/*
 * Declares a parameterless, void delegate type named FinishedReceiving_t for callbacks.
 */
namespace ca {
	internal delegate void FinishedReceiving_t();
}
