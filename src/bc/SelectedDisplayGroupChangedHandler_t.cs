/*
 * Declares a callback that receives the newly selected DisplayGroup_t.
 */
namespace bc
{
using mpl;

delegate void SelectedDisplayGroupChangedHandler_t(DisplayGroup_t aNewSelectedGroup);

}
