/*
 * Declares a callback that carries the new animator time as an unsigned integer.
 */
namespace bc
{
delegate void SonarImageAnimatorTimeHandler_t(uint aNewTime);
}
