/*
 * Declares a parameterless, void delegate type named ResizeChangedHandler_t for callbacks.
 */
namespace bj {
	internal delegate void ResizeChangedHandler_t();
}
