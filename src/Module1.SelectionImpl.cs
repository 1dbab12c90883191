// Module1.SelectionImpl.cs: the constructor of the selection's native part (bc.SelectionImpl_t),
// over the slots that ResetSelection clears: display group at 132, selection sink at 136,
// database sink at 144, the int at 148, observer at 152, sorted order at 156.

unsafe internal partial class Module1
{
    /// <summary>
    /// A new selection: nothing selected, its managed handles made (an empty one for the display
    /// group and the sorted order, the two sinks that Events() and DatabaseEvents() hand out).
    /// </summary>
    internal static bc.SelectionImpl_t* NewSelectionImpl()
    {
        bc.SelectionImpl_t* lImpl = (bc.SelectionImpl_t*)@new((uint)sizeof(bc.SelectionImpl_t));
        FillMemory(lImpl, 0, (uint)sizeof(bc.SelectionImpl_t));
        // The display group and sorted order handles exist from the start and are retargeted later.
        SetRootedTarget((byte*)lImpl + 132, null);
        SetRootedTarget((byte*)lImpl + 156, null);
        ReplaceSelectionEvents((Interop.SelectionSinkSlot*)((byte*)lImpl + 136), new bc.SelectionEventsImpl_t());
        ReplaceDatabaseEvents((Interop.DatabaseEventsHandle*)((byte*)lImpl + 144), new bc.DatabaseEventsImpl_t());
        return lImpl;
    }
}
