/*
 * Declares a parameterless software update callback.
 */
namespace bc
{
delegate void SoftwareUpdateHandler();
}
