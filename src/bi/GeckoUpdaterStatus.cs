/*
 * Declares InvokeDelegate, a parameterless void delegate type, in namespace bi.
 */
namespace bi
{
	delegate void InvokeDelegate();
}
