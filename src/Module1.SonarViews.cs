/*
 * Connects native sonar, map and software-update structures to managed objects, working only
 * through raw pointers and fixed byte offsets into those structures. Managed views, main forms,
 * dialogs, delegate proxies and animator event sinks are reached through GCHandles whose values
 * sit as 32-bit words inside native memory, and helpers here allocate, retarget, read and free
 * those handles. Update notifications are posted asynchronously to the dialog manager, and the
 * display, canvas and animator helpers read, reset or stop members at known offsets. Much of the
 * rest implements checked list and set containers: each has a head node at offset 20 whose
 * offset-0 and offset-4 link words form a ring. Iterators record their container and a node word
 * at offset 4, and the clearing routines free the element nodes before the head.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Globals;
using NativeStd;

internal partial class Module1
{
    /// <summary>
    /// Frees the GCHandle whose value is stored in the first 32-bit word of the handle struct, then
    /// zeroes that word, so a repeated free or a later lookup fails on a zero handle instead of
    /// reaching a freed one.
    /// </summary>
    [DebuggerStepThrough]
    unsafe internal static void FreeSoftwareUpdateDialogHandle(SoftwareUpdateDialogHandle* a)
    {
        var h = (GCHandle)(IntPtr)((void*)(*(int*)a));
        h.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Turns the stored word back into a GCHandle and casts its target. A target of another type
    /// throws InvalidCastException, and a null target comes back as null.
    /// </summary>
    unsafe internal static bc.SoftwareUpdateDialog_t GetSoftwareUpdateDialog(SoftwareUpdateDialogHandle* a)
    {
        var ptr = (IntPtr)((void*)*((int*)a));
        var h = (GCHandle)ptr;
        return (bc.SoftwareUpdateDialog_t)(h.Target);
    }

    /// <summary>
    /// The observer keeps the main form's handle 4 bytes past its start. BeginInvoke posts the
    /// handler to the dialog manager's thread, so this call returns without waiting for the form to
    /// react.
    /// </summary>
    unsafe internal static void RaiseSoftwareUpdateDownloaded(bc.SoftwareUpdateObserver_t* a)
    {
        var objectArray = new System.Object[] {  };
        GetDialogManager().BeginInvoke(new bc.SoftwareUpdateHandler(GetMainForm((MainFormHandle*)(((byte*)a) + 4)).HandleSoftwareUpdateDownloaded), objectArray);
    }

    unsafe internal static void RaiseSoftwareUpdateAvailable(bc.SoftwareUpdateObserver_t* a, [MarshalAs(UnmanagedType.U1)] bool isAutoDownloading)
    {
        // The argument array must match the delegate's parameters: it holds the single bool here
        // and is empty for the other three notifications.
        var objectArray = new System.Object[] { isAutoDownloading };
        GetDialogManager().BeginInvoke(new bc.SoftwareUpdateAvailableHandler(GetMainForm((MainFormHandle*)(((byte*)a) + 4)).HandleSoftwareUpdateAvailable), objectArray);
    }

    unsafe internal static void RaiseNoSoftwareUpdateAvailable(bc.SoftwareUpdateObserver_t* a)
    {
        var objectArray = new System.Object[] {  };
        GetDialogManager().BeginInvoke(new bc.SoftwareUpdateHandler(GetMainForm((MainFormHandle*)(((byte*)a) + 4)).HandleNoSoftwareUpdateAvailable), objectArray);
    }

    unsafe internal static void RaiseSoftwareUpdateError(bc.SoftwareUpdateObserver_t* a)
    {
        var objectArray = new System.Object[] {  };
        GetDialogManager().BeginInvoke(new bc.SoftwareUpdateHandler(GetMainForm((MainFormHandle*)(((byte*)a) + 4)).HandleSoftwareUpdateError), objectArray);
    }

    /// <summary>
    /// Uses the same lookup pattern as GetSoftwareUpdateDialog: the first word of the handle struct
    /// is the GCHandle value, and its target is cast to the main form type.
    /// </summary>
    unsafe internal static bc.MainForm_t GetMainForm(MainFormHandle* a)
    {
        var ptr = (IntPtr)((void*)*((int*)a));
        var h = (GCHandle)ptr;
        return (bc.MainForm_t)(h.Target);
    }

    internal static void InitializeDegreesPerRadian()
    {
        // With PiValue at 3.14159265 this gives about 57.2958, the factor that turns radians into
        // degrees.
        DegreesPerRadian = 180.0 / PiValue;
    }

    unsafe internal static snr.SonarScale_t* GetSonarScale(snr.SonarDisplay_t* a)
    {
        // The display keeps its scale handle at offset 12, and ResolveScale turns that handle into
        // the native scale pointer.
        return ResolveScale((ScaleHandle*)(((byte*)a) + 12));
    }

    unsafe internal static gdi.LayerFactoryIntf_t* GetLayerFactory(snr.SonarDisplay_t* a)
    {
        // Reads the pointer stored at offset 132. GetDisplayCallbackTimer, by contrast, returns
        // the address of a member embedded in the display.
        return (gdi.LayerFactoryIntf_t*)*((int*)(((byte*)a) + 132));
    }

    unsafe internal static void InvalidateSonarCanvasView(bc.SonarCanvas_t* a)
    {
        // The canvas holds its view's GCHandle at offset 44, and the managed view is looked up
        // through that handle before it is invalidated.
        GetView((SonarViewHandle*)(((byte*)a) + 44)).InvalidateView();
    }

    unsafe internal static SonarViewHandle* AllocateViewHandle(SonarViewHandle* a, bc.SonarView_t t)
    {
        // Allocates a normal GCHandle that keeps t reachable and overwrites the slot with it. A
        // slot that already holds a handle must be freed first, or that earlier handle is never
        // released.
        var ptr = (IntPtr)GCHandle.Alloc(t);
        *((int*)a) = (int)((void*)ptr);
        return a;
    }

    [DebuggerStepThrough]
    unsafe internal static void FreeViewHandle(SonarViewHandle* a)
    {
        // Follows the same free-then-zero order as FreeSoftwareUpdateDialogHandle, here for a view
        // slot.
        var h = (GCHandle)(IntPtr)((void*)(*(int*)a));
        h.Free();
        *(int*)a = 0;
    }

    unsafe internal static bc.SonarView_t GetView(SonarViewHandle* a)
    {
        var ptr = (IntPtr)((void*)*((int*)a));
        var h = (GCHandle)ptr;
        return (bc.SonarView_t)(h.Target);
    }

    unsafe internal static snr.SonarScale_t* GetScaleFromHandle(ScaleHandle* a)
    {
        // A ScaleHandle shares its layout with a ScaleReference, whose first word is the scale
        // pointer itself.
        return ReadScalePointer((ScaleReference*)a);
    }

    unsafe internal static snr.SonarScale_t* ReadScalePointer(ScaleReference* a)
    {
        return *((snr.SonarScale_t**)a);
    }

    unsafe internal static win.CallbackTimerIntf_t* GetDisplayCallbackTimer(bc.SonarDisplay_t* a)
    {
        // Returns the address of the timer embedded at offset 156, so the result is valid only as
        // long as the display itself.
        return (win.CallbackTimerIntf_t*)(((byte*)a) + 156);
    }

    unsafe internal static void ReleaseCanvasHandle(CanvasHandle* a)
    {
        // Releases the canvas through the CanvasPointer view of the same memory.
        ReleaseCanvasPointer((CanvasPointer*)a);
    }

    unsafe internal static void ResetDisplayState(bc.SonarDisplay_t* a)
    {
        // Clears the view target at offset 148 while keeping its GCHandle allocated. It then nulls
        // the canvas at 152 and finally stops the timer at 156. SetView needs the slot at 148 to
        // hold a live handle.
        SetView((SonarViewHandle*)(((byte*)a) + 148), null);
        SetCanvas((CanvasHandle*)(((byte*)a) + 152), null);
        StopCallbackTimer((bc.CallbackTimer_t*)(((byte*)a) + 156));
    }

    unsafe internal static map.Canvas_t* GetMapCanvas(bc.SonarDisplay_t* a)
    {
        // Reads the canvas pointer from the handle at offset 152.
        return (map.Canvas_t*)GetCanvasFromHandle((CanvasHandle*)(((byte*)a) + 152));
    }

    unsafe internal static map.Canvas_t* GetDisplayMapCanvas(bc.SonarDisplay_t* a)
    {
        // Takes the same path as GetMapCanvas and returns the same pointer.
        return (map.Canvas_t*)GetCanvasFromHandle((CanvasHandle*)(((byte*)a) + 152));
    }

    [DebuggerStepThrough]
    unsafe internal static SonarViewHandle* SetView(SonarViewHandle* a, bc.SonarView_t t)
    {
        // Retargets the existing handle in place instead of allocating a new one. Passing null
        // lets the old view be collected while the handle stays usable for a later SetView.
        var h = (GCHandle)(IntPtr)((void*)(*(int*)a));
        h.Target = t;
        return a;
    }

    unsafe internal static bc.SonarView_t GetViewTarget(SonarViewHandle* a)
    {
        // Does the same as GetView.
        var ptr = (IntPtr)((void*)*((int*)a));
        var h = (GCHandle)ptr;
        return (bc.SonarView_t)(h.Target);
    }

    unsafe internal static CanvasHandle* SetCanvasReturningHandle(CanvasHandle* a, bc.SonarCanvas_t* aPtr)
    {
        // Goes through AssignCanvasPointer, which overwrites the word directly, whereas SetCanvas
        // goes through ResetCanvasPointer.
        AssignCanvasPointer((CanvasPointer*)a, aPtr);
        return a;
    }

    unsafe internal static void SetCanvas(CanvasHandle* a, bc.SonarCanvas_t* aPtr)
    {
        ResetCanvasPointer((CanvasPointer*)a, aPtr);
    }

    unsafe internal static bc.SonarCanvas_t* GetCanvas(CanvasHandle* a)
    {
        return ReadCanvasPointer((CanvasPointer*)a);
    }

    /// <summary>
    /// Stores the canvas pointer as a 32-bit word; the previous value is overwritten and not
    /// released here.
    /// </summary>
    unsafe internal static CanvasPointer* AssignCanvasPointer(CanvasPointer* a, bc.SonarCanvas_t* _Ptr)
    {
        *((int*)a) = (int)_Ptr;
        return a;
    }

    unsafe internal static bc.SonarCanvas_t* ReadCanvasPointer(CanvasPointer* a)
    {
        return *((bc.SonarCanvas_t**)a);
    }

    unsafe internal static void OnDisplayGroupChanged(bc.SonarGdbDisplayLayer_t* a, bc.DisplayGroup_t aDisplayGroup)
    {
        // The display group argument is not used, so every group change refreshes the whole layer.
        RefreshLayer((snr.GdbDisplayLayer_t*)a);
    }

    unsafe internal static void OnTableChanged(bc.SonarGdbDisplayLayer_t* a, TableChangeSet* aTableChanges)
    {
        // Refreshes only when HasTableChanges reports changes for argument 0; otherwise the change
        // set is ignored.
        if (HasTableChanges(aTableChanges, 0u))
        {
            RefreshLayer((snr.GdbDisplayLayer_t*)a);
        }
    }

    unsafe internal static bc.SonarGdbDisplayLayer_t.delegate_proxy_type GetOrCreateDelegateProxy(msclr.delegate_map.@internal.DelegateMapEntry* a, bc.SonarGdbDisplayLayer_t* pNativeTarget)
    {
        // Creates the proxy lazily. The handle 4 bytes into the map entry must already be
        // allocated. The first call stores a proxy for pNativeTarget, and later calls return that
        // same proxy and ignore their own pNativeTarget.
        if (GetDelegateProxy((DelegateHandle3*)(((byte*)a) + 4)) == null)
        {
            SetDelegateProxy((DelegateHandle3*)(((byte*)a) + 4), new bc.SonarGdbDisplayLayer_t.delegate_proxy_type(pNativeTarget));
        }

        return GetDelegateProxy((DelegateHandle3*)(((byte*)a) + 4));
    }

    [DebuggerStepThrough]
    unsafe internal static DelegateHandle3* AllocateDelegateHandle(DelegateHandle3* a)
    {
        // Allocates the handle with a null target so that GetOrCreateDelegateProxy can later
        // detect it as empty and fill it in place.
        var ptr = (IntPtr)GCHandle.Alloc(null);
        *((int*)a) = (int)((void*)ptr);
        return a;
    }

    [DebuggerStepThrough]
    unsafe internal static void FreeDelegateHandle(DelegateHandle3* a)
    {
        // Follows the same free-then-zero order as the other handle slots.
        var h = (GCHandle)(IntPtr)((void*)(*(int*)a));
        h.Free();
        *(int*)a = 0;
    }

    [DebuggerStepThrough]
    unsafe internal static DelegateHandle3* SetDelegateProxy(DelegateHandle3* a, bc.SonarGdbDisplayLayer_t.delegate_proxy_type t)
    {
        // Changes the target of the existing handle; the slot must already hold a handle from
        // AllocateDelegateHandle.
        var h = (GCHandle)(IntPtr)((void*)(*(int*)a));
        h.Target = t;
        return a;
    }

    unsafe internal static bc.SonarGdbDisplayLayer_t.delegate_proxy_type GetDelegateProxy(DelegateHandle3* a)
    {
        var ptr = (IntPtr)((void*)*((int*)a));
        var h = (GCHandle)ptr;
        return (bc.SonarGdbDisplayLayer_t.delegate_proxy_type)(h.Target);
    }

    unsafe internal static bc.SonarGdbDisplayLayer_t.delegate_proxy_type ReadDelegateProxy(DelegateHandle3* a)
    {
        // Does the same as GetDelegateProxy.
        var ptr = (IntPtr)((void*)*((int*)a));
        var h = (GCHandle)ptr;
        return (bc.SonarGdbDisplayLayer_t.delegate_proxy_type)(h.Target);
    }

    unsafe internal static win.CallbackTimerIntf_t* GetAnimatorCallbackTimer(bc.SonarImageAnimator_t* a)
    {
        // Returns the address of the animator's timer embedded at offset 52.
        return (win.CallbackTimerIntf_t*)(((byte*)a) + 52);
    }

    unsafe internal static void InitializeAnimator(bc.SonarImageAnimator_t* a, System.ComponentModel.ISynchronizeInvoke aSynchronizingObject)
    {
        // The synchronizing object is set on the timer at offset 52 before ActivateAnimator is
        // called.
        SetSynchronizingObject((bc.CallbackTimer_t*)(((byte*)a) + 52), aSynchronizingObject);
        ActivateAnimator((snr.SonarImageAnimator_t*)a);
    }

    unsafe internal static void StopAnimator(bc.SonarImageAnimator_t* a)
    {
        // Stops the timer first and then detaches the client interface embedded at offset 80.
        StopCallbackTimer((bc.CallbackTimer_t*)(((byte*)a) + 52));
        DetachAnimatorClient((snr.SonarImageAnimator_t*)a, (snr.SonarImageAnimatorClientIntf_t*)(((byte*)a) + 80));
    }

    unsafe internal static msclr.AnimatorEventsWrapper* SetAnimatorEvents(msclr.AnimatorEventsWrapper* a, bc.SonarImageAnimatorEvents_t _ptr)
    {
        // Wraps the events sink in a new GCHandle, overwriting whatever the wrapper's first word
        // held.
        AllocateAnimatorEventsHandle((AnimatorEventsHandle*)a, _ptr);
        return a;
    }

    unsafe internal static AnimatorEventsHandle* AllocateAnimatorEventsHandle(AnimatorEventsHandle* a, bc.SonarImageAnimatorEvents_t t)
    {
        var ptr = (IntPtr)GCHandle.Alloc(t);
        *((int*)a) = (int)((void*)ptr);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsAnimatorRunning(snr.SonarImageAnimator_t* a)
    {
        // Only the exact value 1 at offset 12 counts as running; 0, 2 or any other value gives
        // false.
        return *((int*)(((byte*)a) + 12)) == 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsDisplayFlagSet(snr.SonarDisplay_t* a)
    {
        // Any nonzero byte at offset 145 counts as set.
        return *((byte*)(((byte*)a) + 145)) != 0;
    }

    internal static bc.SonarPlaybackController_t GetPlaybackController()
    {
        return bc.SonarPlaybackController_t.Instance;
    }

    unsafe internal static ListContainer.ListIterator* InsertBeforeFirstDovIterator(ListContainer* a, ListContainer.ListIterator* b)
    {
        // Builds an iterator on the first element: the head's offset-0 link leads to it. For an
        // empty list that link points back at the head, so the result equals end.
        InitListIterator(b, *ReinterpretNodeLink(*(NodeChainO._Node**)(((byte*)a) + 20)), a);
        return b;
    }

    unsafe internal static ListContainer.ListIterator* InsertBeforeEndDovIterator(ListContainer* a, ListContainer.ListIterator* b)
    {
        // The end position is the head node itself.
        InitListIterator(b, *(NodeChainO._Node**)(((byte*)a) + 20), a);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool ListIteratorsEqual(ListContainer.ListConstIterator* a, ListContainer.ListConstIterator* _Right)
    {
        // Reports an invalid parameter when the left iterator has no container or
        // AreIteratorBasesEqual reports the two bases differ. Only then are the node words at
        // offset 4 compared.
        if (!IteratorHasContainer((_Iterator_base_aux*)a) || !AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return *((int*)(((byte*)a) + 4)) == *((int*)(((byte*)_Right) + 4));
    }

    unsafe internal static void ReleaseNodeChainE(NodeChainE* a)
    {
        // The E→L→N→P release chain only reinterprets the pointer at each step and forwards it.
        ReleaseNodeChainL((NodeChainL*)a);
    }

    unsafe internal static void ReleaseNodeChainK(NodeChainK* a)
    {
        // The K→M→O→Q release chain works the same way as the E chain.
        ReleaseNodeChainM((NodeChainM*)a);
    }

    unsafe internal static void ReleaseNodeChainL(NodeChainL* a)
    {
        ReleaseNodeChainN((NodeChainN*)a);
    }

    unsafe internal static void ReleaseNodeChainM(NodeChainM* a)
    {
        ReleaseNodeChainO((NodeChainO*)a);
    }

    unsafe internal static void ReleaseNodeChainN(NodeChainN* a)
    {
        ReleaseNodeChainP((NodeChainP*)a);
    }

    unsafe internal static void ReleaseNodeChainO(NodeChainO* a)
    {
        ReleaseNodeChainQ((NodeChainQ*)a);
    }

    unsafe internal static SetContainer.SetIterator* InsertBeforeFirstSetIterator(SetContainer* a, SetContainer.SetIterator* b)
    {
        // Builds an iterator on the head's offset-0 link target, the same way the list does.
        InitSetIterator(b, *GetSetNodeLinkA(*(NodeChainN._Node**)(((byte*)a) + 20)), a);
        return b;
    }

    unsafe internal static void ClearSet(SetContainer* a)
    {
        // The order matters. Element nodes are freed first, because ClearSetNodes stops when it
        // reaches the head. Only then are the head's two link slots destroyed and the head freed,
        // and offset 20 is zeroed so the freed head is not reached again.
        ClearSetNodes(a);
        DestroySetNode((SetNodeAllocator*)(((byte*)a) + 12), GetSetNodeLinkA(*(NodeChainN._Node**)(((byte*)a) + 20)));
        DestroySetNode((SetNodeAllocator*)(((byte*)a) + 12), GetSetNodeLinkB(*(NodeChainN._Node**)(((byte*)a) + 20)));
        FreeSetNode((SetAllocator2*)(((byte*)a) + 8), *(NodeChainN._Node**)(((byte*)a) + 20), 1u);
        *(int*)(((byte*)a) + 20) = 0;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    unsafe internal static AllocatorBase2* GetAllocatorSelf(AllocatorBase2* a) => a;

    [SpecialName]
    unsafe internal static AllocatorBase2* AssignAllocator(AllocatorBase2* a, AllocatorBase2* b) => a;

    unsafe internal static NodeChainO._Node** ReinterpretNodeLink(NodeChainO._Node* _Pnode)
    {
        // A node's first word is its forward link, so the node pointer doubles as the address of
        // that link.
        return (NodeChainO._Node**)_Pnode;
    }

    unsafe internal static ListContainer.ListConstIterator* InsertBeforeFirstDotIterator(ListContainer* a, ListContainer.ListConstIterator* b)
    {
        // Const counterpart of InsertBeforeFirstDovIterator.
        InitListConstIterator(b, *ReinterpretNodeLink(*(NodeChainO._Node**)(((byte*)a) + 20)), a);
        return b;
    }

    unsafe internal static ListContainer.ListConstIterator* InsertBeforeEndDotIterator(ListContainer* a, ListContainer.ListConstIterator* b)
    {
        // Const counterpart of InsertBeforeEndDovIterator; it wraps the head node.
        InitListConstIterator(b, *(NodeChainO._Node**)(((byte*)a) + 20), a);
        return b;
    }

    unsafe internal static void ClearList(ListContainer* a)
    {
        // Follows the same teardown order as ClearSet, applied to the list's nodes, allocators and
        // head.
        ClearListNodes(a);
        DestroyListNode((ListNodeAllocator*)(((byte*)a) + 12), ReinterpretNodeLink(*(NodeChainO._Node**)(((byte*)a) + 20)));
        DestroyListNode((ListNodeAllocator*)(((byte*)a) + 12), GetListNodeLinkB(*(NodeChainO._Node**)(((byte*)a) + 20)));
        FreeListNode((ListAllocator*)(((byte*)a) + 8), *(NodeChainO._Node**)(((byte*)a) + 20), 1u);
        *(int*)(((byte*)a) + 20) = 0;
    }

    unsafe internal static PointerAllocator2* GetPointerAllocator(PointerAllocator2* a) => a;

    [SpecialName]
    unsafe internal static PointerAllocator2* AssignPointerAllocator(PointerAllocator2* a, PointerAllocator2* b) => a;

    unsafe internal static ListContainer.ListIterator* InitListIterator(ListContainer.ListIterator* a, NodeChainO._Node* _Pnode, ListContainer* _Plist)
    {
        // The mutable iterator shares the const iterator's layout, so initialization is delegated
        // to it.
        InitListConstIterator((ListContainer.ListConstIterator*)a, _Pnode, _Plist);
        return a;
    }

    unsafe internal static NodeChainN._Node** GetSetNodeLinkA(NodeChainN._Node* _Pnode)
    {
        // The first link word of a set node is at offset 0; ClearSetNodes walks the nodes through
        // it.
        return (NodeChainN._Node**)_Pnode;
    }

    unsafe internal static NodeChainN._Node** GetSetNodeLinkB(NodeChainN._Node* _Pnode)
    {
        // The second link word of a set node is at offset 4.
        return (NodeChainN._Node**)(((byte*)_Pnode) + 4);
    }

    /// <summary>
    /// Detaches everything before freeing. It saves the first node, relinks the head to itself in
    /// both directions and zeroes offset 24, then frees nodes along offset-0 links. Each next
    /// pointer is read before its node is freed. In head→A→B→head, A is freed and then B.
    /// </summary>
    unsafe internal static void ClearSetNodes(SetContainer* a)
    {
        NodeChainN._Node* head = *(NodeChainN._Node**)(((byte*)a) + 20);
        NodeChainN._Node* v = *GetSetNodeLinkA(head);
        *GetSetNodeLinkA(head) = head;
        *GetSetNodeLinkB(head) = head;
        *(int*)(((byte*)a) + 24) = 0;
        // The head pointer is re-read from offset 20 each pass and is itself never freed here. For
        // an empty set the saved node is the head, so the loop body never runs.
        while (v != *(NodeChainN._Node**)(((byte*)a) + 20))
        {
            NodeChainN._Node* nd = *GetSetNodeLinkA(v);
            DestroySetNodeAlloc((SetAllocator2*)(((byte*)a) + 8), v);
            FreeSetNode((SetAllocator2*)(((byte*)a) + 8), v, 1u);
            v = nd;
        }
    }

    unsafe internal static void FreeSetNode(SetAllocator2* a, NodeChainN._Node* _Ptr, uint __unnamed001)
    {
        // The count argument is ignored; the single node is deleted.
        delete((void*)_Ptr);
    }

    unsafe internal static NodeChainN._Node* AllocateSetNodes(SetAllocator2* a, uint _Count)
    {
        // Forwards the requested count to AllocateArray.
        return AllocateArray(_Count, (NodeChainN._Node*)null);
    }

    unsafe internal static void ConstructSetNode(SetNodeAllocator* a, NodeChainN._Node** _Ptr, NodeChainN._Node** _Val)
    {
        // Forwards to CopyConstructSetNodePointer, which copies the link value into the slot.
        CopyConstructSetNodePointer(_Ptr, _Val);
    }

    unsafe internal static void DestroySetNode(SetNodeAllocator* a, NodeChainN._Node** _Ptr)
    {
        DestroySetNodePointer(_Ptr);
    }

    unsafe internal static NodeChainO._Node** GetListNodeLinkB(NodeChainO._Node* _Pnode)
    {
        // The list node's backward link is at offset 4; DecrementListIterator follows it.
        return (NodeChainO._Node**)(((byte*)_Pnode) + 4);
    }

    /// <summary>
    /// Does the same detach-then-free walk as ClearSetNodes, for list nodes; head→A→B frees A and
    /// then B.
    /// </summary>
    unsafe internal static void ClearListNodes(ListContainer* a)
    {
        NodeChainO._Node* head = *(NodeChainO._Node**)(((byte*)a) + 20);
        NodeChainO._Node* v = *ReinterpretNodeLink(head);
        *ReinterpretNodeLink(head) = head;
        *GetListNodeLinkB(head) = head;
        *(int*)(((byte*)a) + 24) = 0;
        // The loop stops on the head pointer read from offset 20, which leaves the head for
        // ClearList to free.
        while (v != *(NodeChainO._Node**)(((byte*)a) + 20))
        {
            NodeChainO._Node* nd = *ReinterpretNodeLink(v);
            DestroyListNodeAlloc((ListAllocator*)(((byte*)a) + 8), v);
            FreeListNode((ListAllocator*)(((byte*)a) + 8), v, 1u);
            v = nd;
        }
    }

    unsafe internal static void FreeListNode(ListAllocator* a, NodeChainO._Node* _Ptr, uint __unnamed001)
    {
        // The count argument is ignored; a single node is deleted.
        delete((void*)_Ptr);
    }

    unsafe internal static NodeChainO._Node* AllocateListNodes(ListAllocator* a, uint _Count)
    {
        // Forwards the requested count to AllocateArray.
        return AllocateArray(_Count, (NodeChainO._Node*)null);
    }

    unsafe internal static void ConstructListNode(ListNodeAllocator* a, NodeChainO._Node** _Ptr, NodeChainO._Node** _Val)
    {
        CopyConstructListNodePointer(_Ptr, _Val);
    }

    unsafe internal static void DestroyListNode(ListNodeAllocator* a, NodeChainO._Node** _Ptr)
    {
        DestroyListNodePointer(_Ptr);
    }

    unsafe internal static ListContainer.ListConstIterator* InitListConstIterator(ListContainer.ListConstIterator* a, NodeChainO._Node* _Pnode, ListContainer* _Plist)
    {
        // Resets the debug base and stores the node word at offset 4. A null container is reported
        // as an invalid parameter before the iterator is registered with the container through
        // AdoptContainer.
        ResetListIteratorBase((ListIteratorBase4*)a);
        *((int*)(((byte*)a) + 4)) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }

        AdoptContainer((_Iterator_base_aux*)a, (_Container_base_aux*)_Plist);
        return a;
    }

    unsafe internal static NodeChainO._Node* GetListIteratorNode(ListContainer.ListConstIterator* a)
    {
        // Returns the node word at offset 4 without any checks.
        return *((NodeChainO._Node**)(((byte*)a) + 4));
    }

    unsafe internal static SetContainer.SetIterator* InitSetIterator(SetContainer.SetIterator* a, NodeChainN._Node* _Pnode, SetContainer* _Plist)
    {
        // The mutable set iterator shares the const iterator's layout, so initialization is
        // delegated to it.
        InitSetConstIterator((SetContainer.SetConstIterator*)a, _Pnode, _Plist);
        return a;
    }

    unsafe internal static NodeChainN._Node* GetSetIteratorNode(SetContainer.SetConstIterator* a)
    {
        // Returns the node word at offset 4 without any checks.
        return *((NodeChainN._Node**)(((byte*)a) + 4));
    }

    unsafe internal static ListIteratorBase4* ResetListIteratorBase(ListIteratorBase4* a)
    {
        // Reaches ClearIteratorProxy through the inner base.
        ResetListIteratorBaseInner((ListIteratorBaseInner*)a);
        return a;
    }

    unsafe internal static ListIteratorBaseInner* ResetListIteratorBaseInner(ListIteratorBaseInner* a)
    {
        ClearIteratorProxy((_Iterator_base_aux*)a);
        return a;
    }

    unsafe internal static snr.SonarDisplay_t** GetSetNodeDisplayPointer(NodeChainN._Node* _Pnode)
    {
        // A set node's payload, a display pointer, follows its two link words at offset 8.
        return (snr.SonarDisplay_t**)(((byte*)_Pnode) + 8);
    }

    unsafe internal static uint GetSetMaxSize(SetContainer* a)
    {
        // The allocator at offset 16 supplies the limit, which is always 1073741823.
        return GetMaxSetAllocationCount((AllocatorBase2*)(((byte*)a) + 16));
    }

    unsafe internal static void ConstructDisplayNode(AllocatorBase2* a, snr.SonarDisplay_t** _Ptr, snr.SonarDisplay_t** _Val)
    {
        // Copies the display pointer into the slot at _Ptr.
        CopyConstructDisplayPointer(_Ptr, _Val);
    }

    unsafe internal static void DestroySetNodeAlloc(SetAllocator2* a, NodeChainN._Node* _Ptr)
    {
        DestroySetNodeValue(_Ptr);
    }

    unsafe internal static snr.SonarDisplayType_t* GetDisplayTypeFromNode(NodeChainO._Node* _Pnode)
    {
        // A list node's payload follows its two link words at offset 8.
        return (snr.SonarDisplayType_t*)(((byte*)_Pnode) + 8);
    }

    unsafe internal static uint GetListMaxSize(ListContainer* a)
    {
        // The allocator at offset 16 supplies the limit, which is always 1073741823.
        return GetMaxPointerAllocationCount((PointerAllocator2*)(((byte*)a) + 16));
    }

    unsafe internal static void ConstructDisplayTypeNode(PointerAllocator2* a, snr.SonarDisplayType_t* _Ptr, snr.SonarDisplayType_t* _Val)
    {
        CopyConstructDisplayTypePointer(_Ptr, _Val);
    }

    unsafe internal static void DestroyListNodeAlloc(ListAllocator* a, NodeChainO._Node* _Ptr)
    {
        DestroyListNodeValue(_Ptr);
    }

    unsafe internal static SetContainer.SetConstIterator* InitSetConstIterator(SetContainer.SetConstIterator* a, NodeChainN._Node* _Pnode, SetContainer* _Plist)
    {
        // Mirrors InitListConstIterator: a null container is reported before AdoptContainer runs.
        ResetSetIteratorBase((SetIteratorBase*)a);
        *((int*)(((byte*)a) + 4)) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }

        AdoptContainer((_Iterator_base_aux*)a, (_Container_base_aux*)_Plist);
        return a;
    }

    unsafe internal static SetIteratorBaseInner* ResetSetIteratorBaseInner(SetIteratorBaseInner* a)
    {
        ClearIteratorProxy((_Iterator_base_aux*)a);
        return a;
    }

    unsafe internal static uint GetMaxSetAllocationCount(AllocatorBase2* a)
    {

        // The constant is greater than zero, so the else branch never runs and the result is
        // always 1073741823.
        var num = 1073741823u;
        uint num2;
        if (0u < num)
        {
            num2 = (uint)(num);
        }
        else
        {
            num2 = (uint)(1);
        }
        var num3 = (uint)(num2);
        return num3;
    }

    unsafe internal static uint GetMaxPointerAllocationCount(PointerAllocator2* a)
    {
        // Mirrors GetMaxSetAllocationCount: the result is always 1073741823.
        var num = 1073741823u;
        uint num2;
        if (0u < num)
        {
            num2 = (uint)(num);
        }
        else
        {
            num2 = (uint)(1);
        }
        var num3 = (uint)(num2);
        return num3;
    }

    unsafe internal static SetNodeAllocator* GetSetNodeAllocator(SetNodeAllocator* a, AllocatorBase2* b)
    {
        return a;
    }

    unsafe internal static void CopyConstructSetNodePointer(NodeChainN._Node** _Ptr, NodeChainN._Node** _Val)
    {
        var v16 = (void*)_Ptr;
        var v17 = (void*)_Val;
        // Copies the 32-bit word at _Val into the slot PlacementAllocate returns for _Ptr. A null
        // slot skips the copy.
        var v18 = (NodeChainN._Node**)PlacementAllocate(4u, v16);
        NodeChainN._Node** v19;
        if (v18 != null)
        {
            *((int*)v18) = *((int*)v17);
            v19 = v18;
        }
        else
        {
            v19 = null;
        }
    }

    unsafe internal static void DestroySetNodePointer(NodeChainN._Node** _Ptr)
    {
    }

    unsafe internal static ListNodeAllocator* GetListNodeAllocator(ListNodeAllocator* a, PointerAllocator2* b)
    {
        return a;
    }

    unsafe internal static void CopyConstructListNodePointer(NodeChainO._Node** _Ptr, NodeChainO._Node** _Val)
    {
        var v22 = (void*)_Ptr;
        var v23 = (void*)_Val;
        // Uses the same 4-byte copy as CopyConstructSetNodePointer, here for a list node link.
        var v24 = (NodeChainO._Node**)PlacementAllocate(4u, v22);
        NodeChainO._Node** v25;
        if (v24 != null)
        {
            *((int*)v24) = *((int*)v23);
            v25 = v24;
        }
        else
        {
            v25 = null;
        }
    }

    unsafe internal static void DestroyListNodePointer(NodeChainO._Node** _Ptr)
    {
    }

    unsafe internal static SetAllocator2* GetSetAllocator(SetAllocator2* a, AllocatorBase2* b)
    {
        return a;
    }

    unsafe internal static void CopyConstructDisplayPointer(snr.SonarDisplay_t** _Ptr, snr.SonarDisplay_t** _Val)
    {
        var v19 = (void*)_Ptr;
        var v20 = (void*)_Val;
        // Uses the same 4-byte copy, here for a display pointer.
        var v21 = (snr.SonarDisplay_t**)PlacementAllocate(4u, v19);
        snr.SonarDisplay_t** v22;
        if (v21 != null)
        {
            *((int*)v21) = *((int*)v20);
            v22 = v21;
        }
        else
        {
            v22 = null;
        }
    }

    unsafe internal static void DestroySetNodeValue(NodeChainN._Node* _Ptr)
    {
    }

    unsafe internal static ListAllocator* GetListAllocator(ListAllocator* a, PointerAllocator2* b)
    {
        return a;
    }

    unsafe internal static void CopyConstructDisplayTypePointer(snr.SonarDisplayType_t* _Ptr, snr.SonarDisplayType_t* _Val)
    {
        var v74 = (void*)_Ptr;
        var v75 = (void*)_Val;
        // Uses the same 4-byte copy, here for a display type value.
        var v76 = (snr.SonarDisplayType_t*)PlacementAllocate(4u, v74);
        snr.SonarDisplayType_t* v77;
        if (v76 != null)
        {
            *((int*)v76) = *((int*)v75);
            v77 = v76;
        }
        else
        {
            v77 = null;
        }
    }

    unsafe internal static void DestroyListNodeValue(NodeChainO._Node* _Ptr)
    {
    }

    unsafe internal static AllocatorHolder* GetHwAllocator(AllocatorHolder* a, AllocatorBase2* b)
    {
        return a;
    }

    unsafe internal static AllocatorHolder* GetHwPointerAllocator(AllocatorHolder* a, PointerAllocator2* b)
    {
        return a;
    }

    unsafe internal static ListContainer.ReverseListIterator* ConvertToReverseIterator(ListContainer.ReverseListIterator* a, ListContainer.ListIterator* _It)
    {
        _Different_checked_iterator_base_type_tag tag = default(_Different_checked_iterator_base_type_tag);
        // The default tag selects the ConvertWithTag overload, which copies the iterator into the
        // reverse form.
        ConvertWithTag(a, _It, tag);
        return a;
    }

    unsafe internal static void AssignReverseIterator(ListContainer.ListIterator* _Dest, ListContainer.ReverseListIterator* _Src)
    {
        // Passes the reverse iterator by value to AssignFromReverseIterator.
        AssignFromReverseIterator(_Dest, *_Src);
    }

    unsafe internal static bidirectional_iterator_tag* GetBidirectionalTag(bidirectional_iterator_tag* a, ListContainer.ListConstIterator* b)
    {
        return a;
    }

    unsafe internal static snr.SonarDisplayType_t* GetDisplayTypeAtIterator(ListContainer.ListConstIterator* a)
    {
        // The dereference is checked. A missing container, or a node equal to the head at offset
        // 20 of its container (the end position), reports an invalid parameter before the payload
        // is returned.
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        if (*((int*)(((byte*)a) + 4)) == *((int*)(((byte*)GetIteratorContainer((_Iterator_base_aux*)a)) + 20)))
        {
            _invalid_parameter_noinfo();
        }

        return GetDisplayTypeFromNode(*(NodeChainO._Node**)(((byte*)a) + 4));
    }

    /// <summary>
    /// Checks before stepping: incrementing end is reported, otherwise the iterator follows the
    /// offset-0 link. In head→A→B, an iterator on B moves to the head, which is end.
    /// </summary>
    unsafe internal static ListContainer.ListConstIterator* IncrementListIterator(ListContainer.ListConstIterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        if (*((int*)(((byte*)a) + 4)) == *((int*)(((byte*)GetIteratorContainer((_Iterator_base_aux*)a)) + 20)))
        {
            _invalid_parameter_noinfo();
        }

        *(NodeChainO._Node**)(((byte*)a) + 4) = *ReinterpretNodeLink(*(NodeChainO._Node**)(((byte*)a) + 4));
        return a;
    }

    /// <summary>
    /// Checks after stepping: the iterator moves along the offset-4 link first, and the check fires
    /// if it lands on the head. In head⇄A⇄B, decrementing an iterator on A reaches the head and is
    /// reported.
    /// </summary>
    unsafe internal static ListContainer.ListConstIterator* DecrementListIterator(ListContainer.ListConstIterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        *(NodeChainO._Node**)(((byte*)a) + 4) = *GetListNodeLinkB(*(NodeChainO._Node**)(((byte*)a) + 4));
        if (*((int*)(((byte*)a) + 4)) == *((int*)(((byte*)GetIteratorContainer((_Iterator_base_aux*)a)) + 20)))
        {
            _invalid_parameter_noinfo();
        }

        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool ListIteratorNotEquals(ListContainer.ListConstIterator* a, ListContainer.ListConstIterator* _Right)
    {
        // Inherits every check in ListIteratorsEqual.
        return !ListIteratorsEqual(a, _Right);
    }

    unsafe internal static snr.SonarDisplayType_t* GetReverseDisplayType(ListContainer.ReverseListIterator* a)
    {
        // Reads the payload through the base view without any container or end checks.
        return GetBaseDisplayType((ListContainer.BaseListIterator*)a);
    }

    unsafe internal static ListContainer.ReverseListIterator* IncrementReverseIterator(ListContainer.ReverseListIterator* a)
    {
        // Advances through StepBaseIterator, which follows the offset-0 link.
        StepBaseIterator((ListContainer.BaseListIterator*)a);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool ReverseIteratorNotEquals(ListContainer.BaseListIterator* a, ListContainer.BaseListIterator* _Right)
    {
        // Compares only the node words, with no container check.
        return !BaseIteratorEquals(a, _Right);
    }

    unsafe internal static snr.SonarDisplayType_t* GetBaseDisplayType(ListContainer.BaseListIterator* a)
    {
        // Unchecked: the payload at offset 8 of the stored node is returned even when that node is
        // the head.
        return GetDisplayTypeFromNode(*(NodeChainO._Node**)(((byte*)a) + 4));
    }

    unsafe internal static ListContainer.BaseListIterator* StepBaseIterator(ListContainer.BaseListIterator* a)
    {
        *(NodeChainO._Node**)(((byte*)a) + 4) = *ReinterpretNodeLink(*(NodeChainO._Node**)(((byte*)a) + 4));
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool BaseIteratorEquals(ListContainer.BaseListIterator* a, ListContainer.BaseListIterator* _Right)
    {
        // Two iterators are equal when their node words at offset 4 match, whichever container
        // they came from.
        return *((int*)(((byte*)a) + 4)) == *((int*)(((byte*)_Right) + 4));
    }

    unsafe internal static ListContainer.ReverseListIterator* ConvertWithTag(ListContainer.ReverseListIterator* a, ListContainer.ListIterator* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        // The tag argument is only used to select this overload.
        CopyIteratorToReverse(_It, a);
        return a;
    }

    unsafe internal static ListContainer.ReverseListIterator* InitReverseIterator(ListContainer.ReverseListIterator* a, NodeChainO._Node* _Pnode, ListContainer* _Plist)
    {
        // Initialization is delegated to InitBaseIterator.
        InitBaseIterator((ListContainer.BaseListIterator*)a, _Pnode, _Plist);
        return a;
    }

    unsafe internal static ListContainer.BaseListIterator* InitBaseIterator(ListContainer.BaseListIterator* a, NodeChainO._Node* _Pnode, ListContainer* _Plist)
    {
        // Unlike InitListConstIterator, a null container is not checked here.
        ResetListIteratorBase((ListIteratorBase4*)a);
        *((int*)(((byte*)a) + 4)) = (int)_Pnode;
        AdoptContainer((_Iterator_base_aux*)a, (_Container_base_aux*)_Plist);
        return a;
    }

    unsafe internal static geo.Box_t* GetTrackBox(gdb.Track_t* a)
    {
        // The bounds are computed lazily: a zero byte at offset 173 triggers UpdateTrackBox. The
        // box at offset 104 is then returned either way.
        if (*((byte*)(((byte*)a) + 173)) == 0)
        {
            UpdateTrackBox(a);
        }

        return (geo.Box_t*)(((byte*)a) + 104);
    }

    unsafe internal static uint GetAnimatorWidth(snr.SonarImageAnimator_t* a)
    {
        // The signed word is reinterpreted as unsigned, so a stored -1 would read as 4294967295.
        return (uint)(*((int*)(((byte*)a) + 4)));
    }

    unsafe internal static uint GetAnimatorHeight(snr.SonarImageAnimator_t* a)
    {
        // Reads the word at offset 8 as the height, with the same signed-to-unsigned
        // reinterpretation as the width.
        return (uint)(*((int*)(((byte*)a) + 8)));
    }

    unsafe internal static DibCanvasHandle* SetDibCanvas(DibCanvasHandle* a, gdi.DibSection_t* aPtr)
    {
        // The DIB section pointer is replaced through ResetDibPointer.
        ResetDibPointer((PointerHolder3*)a, aPtr);
        return a;
    }

    internal static void InitializeRadiansPerDegree()
    {
        // Stores 180 / PiValueB in DegreesPerRadianB, mirroring InitializeDegreesPerRadian with
        // its own pair of fields.
        DegreesPerRadianB = 180.0 / PiValueB;
    }

    unsafe internal static SByte* GetCharAtPosition(BufferView* a, uint _Pos)
    {
        // Positions at or past the length report an invalid parameter. With 5 bytes, position 5 is
        // rejected and position 4 gives start + 4.
        if (_Pos >= GetBufferLength(a))
        {
            _invalid_parameter_noinfo();
        }


        // The start pointer is at offset 12, and dividing by sizeof(SByte), which is 1, leaves the
        // position unchanged.
        return *((SByte**)(((byte*)a) + 12)) + (int)_Pos / sizeof(SByte);
    }

    unsafe internal static uint GetBufferLength(BufferView* a)
    {
        // The length is end (offset 16) minus start (offset 12) in bytes; a start of 0x1000 and an
        // end of 0x1005 give 5.
        return (uint)(*((int*)(((byte*)a) + 16)) - *((int*)(((byte*)a) + 12)));
    }

    unsafe internal static AllocatorHolder* GetHwWithJi(AllocatorHolder* a, JiHandle* b)
    {
        return a;
    }

    unsafe internal static void ReleaseBjuBuffer(BjuBuffer* a)
    {
        ReleaseBjtBuffer((BjtBuffer*)a);
    }

    /// <summary>
    /// The capacity comes from the JiHandle embedded at offset 8, not from the two pointers that
    /// give the length.
    /// </summary>
    unsafe internal static uint GetBufferCapacity(BufferView* a)
    {
        return GetJiCapacity((JiHandle*)(((byte*)a) + 8));
    }
}
