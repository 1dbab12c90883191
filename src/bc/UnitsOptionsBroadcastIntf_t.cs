/*
 * Declares one event that broadcasts changes to the unit options.
 */
namespace bc
{
using mat;

interface UnitsOptionsBroadcastIntf_t
{
    event UnitsOptionsChangedHandler_t UnitsOptionsChanged;
}
}
