/*
 * Declares a parameterless user settings callback.
 */
namespace bc
{
delegate void UserSettingsEventHandler_t();
}
