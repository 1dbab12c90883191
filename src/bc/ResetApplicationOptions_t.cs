/*
 * Declares a parameterless callback for resetting application options.
 */
namespace bc
{
using mpl;

delegate void ResetApplicationOptions_t();
}
