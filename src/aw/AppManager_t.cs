/*
 * Declares two parameterless void delegate types with identical signatures.
 */
namespace aw {
	internal delegate void ProcessCurrentJnxDelegate_t();
	internal delegate void ProcessNextJnxDelegate_t();
}
