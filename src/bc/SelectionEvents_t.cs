/*
 * Declares selection events that fire before and after a selection change, plus one for a change
 * of display group.
 */
namespace bc
{
interface SelectionEvents_t
{
    event SelectionEventHandler_t SelectionChanged;
    event SelectionEventHandler_t BeforeSelectionChanged;
    event SelectedDisplayGroupChangedHandler_t DisplayGroupSelectionChanged;
}
}
