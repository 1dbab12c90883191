/*
 * Declares Delegate_t, a parameterless void delegate type, in namespace ce.
 */
namespace ce
{
	delegate void Delegate_t();
}
