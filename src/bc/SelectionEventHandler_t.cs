/*
 * Declares a parameterless selection callback.
 */
namespace bc
{
delegate void SelectionEventHandler_t();
}
