/*
 * Declares a parameterless sonar setting callback.
 */
namespace bc
{
delegate void SonarSettingHandler_t();
}
