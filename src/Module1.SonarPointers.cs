// Module1.SonarPointers.cs: the sonar display's owning pointers, callback timers, buffers and list
// iterators, as Module1.SonarViews.cs uses them.

using System.Runtime.InteropServices;
using Globals;
using NativeStd;

unsafe internal partial class Module1
{
    // Owning pointers (the object in the first word), reset through ResetOwnedPointer.
    internal static void ResetCanvasPointer(CanvasPointer* _This, bc.SonarCanvas_t* _Ptr) => ResetOwnedPointer(_This, _Ptr);
    internal static void ReleaseCanvasPointer(CanvasPointer* _This) => ResetOwnedPointer(_This, null);
    internal static bc.SonarCanvas_t* GetCanvasFromHandle(CanvasHandle* _This) => *(bc.SonarCanvas_t**)_This;
    internal static void ResetDibPointer(PointerHolder3* _This, gdi.DibSection_t* _Ptr) => ResetOwnedPointer(_This, _Ptr);
    internal static snr.SonarScale_t* ResolveScale(ScaleHandle* _This) => *(snr.SonarScale_t**)_This;

    /// <summary>
    /// Stops the callback timer: its framework timer is rooted at offset 12 (see DestructCallbackTimer).
    /// </summary>
    internal static void StopCallbackTimer(bc.CallbackTimer_t* _This)
    {
        if (*(int*)((byte*)_This + 12) != 0)
        {
            GetCallbackFrameworkTimer((msclr.TimerSynchronizer*)((byte*)_This + 12)).Stop();
        }
    }

    /// <summary>max_size of a byte buffer's allocator: every 32-bit size.</summary>
    internal static uint GetJiCapacity(JiHandle* _This) => uint.MaxValue;

    // Base-class destructors of the sonar containers free the iterator proxy.
    internal static void ReleaseBjtBuffer(BjtBuffer* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseNodeChainP(NodeChainP* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseNodeChainQ(NodeChainQ* _This) => ReleaseContainerProxy(_This);

    // A reverse iterator keeps the iterator it reverses in its first 8 bytes.
    internal static void AssignFromReverseIterator(ListContainer.ListIterator* _Dest, ListContainer.ReverseListIterator _Src) => CopyBlock(_Dest, &_Src, 8);
    internal static void CopyIteratorToReverse(ListContainer.ListIterator* _It, ListContainer.ReverseListIterator* _Dest) => CopyBlock(_Dest, _It, 8);
}
