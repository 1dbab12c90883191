/*
 * Declares ProcessCurrentJnxDelegate_t and ProcessNextJnxDelegate_t, both parameterless void
 * delegate types.
 */
namespace bo
{
	delegate void ProcessCurrentJnxDelegate_t();
	delegate void ProcessNextJnxDelegate_t();
}
