/*
 * Declares hooks for attaching a ProgressControl_t with event data and for detaching it again.
 */
namespace Native
{
public interface UIEvents_t
{
    void AttachProgressControl(ProgressControl_t aSender, object aEventData);
    void DetachProgressControl(ProgressControl_t aSender);
}
}
