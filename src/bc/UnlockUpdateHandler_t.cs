/*
 * Declares a parameterless unlock update callback.
 */
namespace bc
{
delegate void UnlockUpdateHandler_t();
}
