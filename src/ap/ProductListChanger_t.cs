/*
 * Declares a void delegate type that takes a single aiy value.
 */
namespace ap {
	using clr;
	internal delegate void UpdateDatabaseDelegate_t(aiy p0);
}
