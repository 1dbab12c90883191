/*
 * Declares a parameterless callback for scale updates.
 */
namespace bc
{
using mat;


unsafe delegate void ScaleUpdatedHandler_t();
}
