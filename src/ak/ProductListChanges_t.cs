/*
 * Declares a void delegate type that takes one error string.
 */
namespace ak {
	internal delegate void ProductChangeErrorDelegate_t(string aErrorString);
}
