/*
 * Declares a parameterless sonar image callback.
 */
namespace bc
{
delegate void SonarImageHandler_t();
}
