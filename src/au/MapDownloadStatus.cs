/*
 * Declares FinishedReceiving_t, a parameterless void delegate type, in namespace au.
 */
namespace au
{
	delegate void FinishedReceiving_t();
}
