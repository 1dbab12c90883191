/*
 * Declares a callback that carries the new animator speed multiplier as a double.
 */
namespace bc
{
delegate void SonarImageAnimatorSpeedMultiplierChanged(double aSpeed);
}
