/*
 * Gives native-layout structures their low-level operations by reading and writing fields at fixed
 * byte offsets. These cover a byte buffer's assignment, a binary tree of listener pointers whose
 * head node serves as both boundary and end marker, a vector of 32-byte contact records, and
 * optional values stored as a value plus a presence byte. Managed objects are tied to native
 * structs through GCHandles stored as 32-bit ints; a Browser_t keeps its delegate map at offset
 * 36, its form slot at 44 and its WebBrowser slot at 48. InitializeBrowserWindow fills those
 * slots, NavigateAndShow then navigates and shows the form modally, and CloseDialog closes it.
 * Some helpers share static fields, so ComputeScaledProduct must run before ComputeRatio2.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using bc;
using gdb;
using Globals;
using msclr;
using mat;
using net;
using NativeStd;

internal partial class Module1
{
	/// <summary>
	/// Makes a hold a copy of _Right's bytes; each buffer keeps its first, last and capacity-end
	/// pointers at offsets 12, 16 and 20. Assigning a buffer to itself changes nothing, and an
	/// empty _Right clears a. Otherwise one of three cases runs, depending on whether _Right fits
	/// within a's current size, within a's capacity, or neither. a is returned for chaining.
	/// </summary>
	internal static unsafe ArrayBuffer* AssignArrayBuffer(ArrayBuffer* a, ArrayBuffer* _Right)
	{
		byte* ptr3;
		ArrayBuffer* result;
		if (a != _Right)
		{
			if (GetSizeBytes(_Right) != 0)
			{
				if (GetSizeBytes(_Right) <= GetSizeBytes(a))
				{
					// Case one, _Right no larger than a: _Right is copied over a's start and the
					// leftover tail goes to InitScalarRange. Example: a holds 10 bytes and _Right
					// holds 4; bytes 0 to 3 are overwritten, the range from byte 4 to a's old last
					// goes to InitScalarRange, and last becomes first plus 4.
					byte* ptr = CopyByteRange((byte*)*(int*)((nint)_Right + 12), (byte*)*(int*)((nint)_Right + 16), (byte*)*(int*)((nint)a + 12));
					InitScalarRange(a, ptr, (byte*)*(int*)((nint)a + 16));
					*(int*)((nint)a + 16) = *(int*)((nint)a + 12) + (int)GetSizeBytes(_Right);
				}
				else if (GetSizeBytes(_Right) <= GetVectorCapacity(a))
				{
					// Case two, larger than a's size but within its capacity: ptr3 marks how much
					// of _Right overlays a's existing bytes. Those bytes are copied in place and
					// the rest is appended at a's old last. Example: size 4, capacity 16 and a
					// 10-byte _Right give 4 bytes overwritten, 6 appended, and last at first plus
					// 10.
					ptr3 = (byte*)*(int*)((nint)_Right + 12) + (int)GetSizeBytes(a);
					byte* ptr2 = CopyByteRange((byte*)*(int*)((nint)_Right + 12), ptr3, (byte*)*(int*)((nint)a + 12));
					*(int*)((nint)a + 16) = (int)CopyBytesToPointer(a, ptr3, (byte*)*(int*)((nint)_Right + 16), (byte*)*(int*)((nint)a + 16));
				}
				else
				{
					// Case three, _Right exceeds a's capacity: the old storage is handed back
					// first, with its capacity taken as capacity-end minus first, so that
					// ReserveBytes can obtain a block of the new size before the full copy.
					if (*(int*)((nint)a + 12) != 0)
					{
						byte* aPtr = (byte*)*(int*)((nint)a + 12);
						uint aNewCapacity = (uint)(*(int*)((nint)a + 20) - *(int*)((nint)a + 12));
						InitScalarRange(a, aPtr, (byte*)*(int*)((nint)a + 16));
						FreeScalarBuffer((BufferAllocator3*)((nint)a + 8), aPtr, aNewCapacity);
					}
					// a's last pointer is written only when ReserveBytes reports success.
					if (ReserveBytes(a, GetSizeBytes(_Right)))
					{
						*(int*)((nint)a + 16) = (int)CopyBytesToPointer(a, (byte*)*(int*)((nint)_Right + 12), (byte*)*(int*)((nint)_Right + 16), (byte*)*(int*)((nint)a + 12));
					}
				}
			}
			else
			{
				ClearArrayBuffer(a);
			}
		}
		result = a;
		return result;
	}

	internal static unsafe void SetOverlayDeviceUnlocks(JnxOverlayData_t* a, DataMap* aDeviceUnlocks)
	{
		// The device unlock tree lives at offset 224 of the overlay and is overwritten through
		// AssignTree.
		AssignTree((DataMap*)((nint)a + 224), aDeviceUnlocks);
	}

	internal static unsafe bool IsOverlayCleared(JnxOverlayData_t* a)
	{
		// Reports cleared when the 32-bit field at offset 272 is zero; any nonzero value counts as
		// not cleared.
		return *(int*)((nint)a + 272) == 0;
	}

	internal static unsafe TreeNodeBase2._Node** GetNodeListHead(KeyedMap* a)
	{
		// The map keeps its head node pointer at offset 24; the link read from that head is where
		// iteration starts.
		TreeNodeBase2._Node* head = (TreeNodeBase2._Node*)*(int*)((nint)a + 24);
		TreeNodeBase2._Node** result = GetLeftLink3(head);
		return result;
	}

	internal static unsafe KeyedMap.const_iterator* BeginNodeList(KeyedMap* a, KeyedMap.const_iterator* b)
	{
		TreeNodeBase2._Node** ptr = GetNodeListHead(a);
		TreeNodeBase2._Node* node = *ptr;
		// The iterator is bound to both the starting node and the map, so later steps can be
		// checked against that map.
		SetIteratorNode(b, node, a);
		return b;
	}

	internal static unsafe KeyedMap.const_iterator* BeginMatrixTarget(KeyedMapHolder* a, KeyedMap.const_iterator* b)
	{
		// The holder is read as a KeyedMap at the same address, so its layout must begin with the
		// map.
		BeginNodeList((KeyedMap*)a, b);
		return b;
	}

	internal static unsafe KeyedMap.const_iterator* BeginDatabaseList(Database_t* a, KeyedMap.const_iterator* b)
	{
		// The database keeps that holder at offset 344.
		BeginMatrixTarget((KeyedMapHolder*)((nint)a + 344), b);
		return b;
	}

	internal static void ComputeScaledProduct()
	{
		// RatioResult is computed from ScaledProduct, so this must run first whenever BaseFactor
		// or RadiusFactor change. Example: BaseFactor 3 and RadiusFactor 5 give 3 times 2 times 5,
		// which is 30.
		ScaledProduct = BaseFactor * 2.0 * RadiusFactor;
	}

	internal static void ComputeRatio2()
	{
		// Reads ScaledProduct as the last ComputeScaledProduct call left it. A zero RatioDivisor
		// gives infinity or NaN, because double division does not throw.
		RatioResult = ScaledProduct / RatioDivisor;
	}

	internal static unsafe NativeSlotBase* ResetTimeBase(NativeSlotBase* a)
	{
		// After InitTime sets up the leading time value, the byte at offset 4 is cleared.
		InitTime((Time_t*)a);
		*(sbyte*)((nint)a + 4) = 0;
		return a;
	}

	internal static unsafe Vector2* ResetTimeWrapper(Vector2* a)
	{
		// The Vector2 is treated as the same layout and reset in place.
		ResetTimeBase((NativeSlotBase*)a);
		return a;
	}

	internal static bool IsSelectedGroupEligible()
	{
		// Tests the group that is currently selected in the application's selection.
		return CanSendToGroup(GetSelection().SelectedDisplayGroup());
	}

	internal static bool CanSendToGroup(DisplayGroup_t aGroup)
	{
		// A group qualifies only when it accepts data and does not descend from the folder
		// database's group.
		return aGroup.CanSendDataTo && !aGroup.DescendsFrom(GetFolderDatabase().Group);
	}

	internal static DisplayGroup_t PassThroughGroup(DisplayGroup_t aDefaultGroup)
	{
		return aDefaultGroup;
	}

	internal static unsafe void ReleaseBrowserQueue(BrowserQueue* a)
	{
		// The queue is read as a BrowserList at the same address and its tree is destroyed through
		// TreeDestroy.
		TreeDestroy((BrowserList*)a, null);
	}

	/// <summary>
	/// Expects InitializeBrowserWindow to have filled the WebBrowser slot at 48 and the form slot
	/// at 44. ShowDialog does not return until the form is closed, for instance by CloseDialog.
	/// </summary>
	internal static unsafe void NavigateAndShow(Browser_t* a, NativeString* aUrl)
	{
		string aUrl2 = ToManagedString(aUrl);
		GetBrowserInstance((BrowserHandle*)((nint)a + 48)).Navigate(aUrl2);
		System.Windows.Forms.Form form = GetFormWrapperForm((FormWrapper*)((nint)a + 44));
		form.ShowDialog();
	}

	internal static unsafe void CloseDialog(Browser_t* a)
	{
		// Closes the form held in the slot at 44, which ends a ShowDialog started by
		// NavigateAndShow.
		System.Windows.Forms.Form form = GetFormWrapperForm((FormWrapper*)((nint)a + 44));
		form.Close();
	}

	/// <summary>
	/// Builds the window step by step. A new WebBrowser is stored in the handle at offset 48, which
	/// must already hold an allocated GCHandle, and is docked to fill. Its Navigated event is
	/// routed to the delegate proxy kept at offset 36. A new form built from the application's main
	/// window handle is then stored at offset 44, made sizable, sized, given the browser as a child
	/// and titled.
	/// </summary>
	internal static unsafe void InitializeBrowserWindow(Browser_t* a, string aTitle, int aWidth, int aHeight)
	{
		BrowserHandle* ptr = (BrowserHandle*)((nint)a + 48);
		System.Windows.Forms.WebBrowser webBrowser = new System.Windows.Forms.WebBrowser();
		SetBrowserTarget(ptr, webBrowser);
		System.Windows.Forms.WebBrowser webBrowser2 = GetBrowserInstance((BrowserHandle*)((nint)a + 48));
		webBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
		System.Windows.Forms.WebBrowser webBrowser3 = GetBrowserInstance((BrowserHandle*)((nint)a + 48));
		// GetOrCreateDelegateProxy creates the proxy on first use, so repeated calls hook the same
		// proxy object; each call still adds another handler.
		System.Windows.Forms.WebBrowserNavigatedEventHandler value = new System.Windows.Forms.WebBrowserNavigatedEventHandler(GetOrCreateDelegateProxy((Interop.delegate_map.@internal.DelegateMap*)((nint)a + 36), a).BrowserNavigated);
		webBrowser3.Navigated += value;
		// AssignFormWrapper goes through SetFormInstance, which disposes any different form
		// already in the slot before storing the new one.
		AssignFormWrapper((FormWrapper*)((nint)a + 44), new BaseAppForm_t(GetApplication().MainWindowHandle));
		System.Windows.Forms.Form form = GetFormWrapperForm((FormWrapper*)((nint)a + 44));
		form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
		System.Windows.Forms.Form form2 = GetFormWrapperForm((FormWrapper*)((nint)a + 44));
		System.Drawing.Size size = new System.Drawing.Size(aWidth, aHeight);
		form2.Size = size;
		System.Windows.Forms.Form form3 = GetFormWrapperForm((FormWrapper*)((nint)a + 44));
		System.Windows.Forms.Control.ControlCollection controls = form3.Controls;
		// GetBrowser and GetBrowserInstance read the same handle, so this is the WebBrowser
		// created above.
		System.Windows.Forms.WebBrowser b = GetBrowser((BrowserHandle*)((nint)a + 48));
		controls.Add(b);
		System.Windows.Forms.Form form4 = GetFormWrapperForm((FormWrapper*)((nint)a + 44));
		form4.Text = aTitle;
	}

	internal static unsafe BrowserList.iterator* BeginBrowserList(BrowserList* a, BrowserList.iterator* b)
	{
		// The head's left link is the first node. On an empty list it points back to the head, so
		// begin equals end.
		BrowserContainerC._Node* first = *GetListHeadLeft(a);
		InitBrowserIterator(b, first, a);
		return b;
	}

	internal static unsafe BrowserList.iterator* EndBrowserList(BrowserList* a, BrowserList.iterator* b)
	{
		// End is the head node itself, read from offset 24.
		InitBrowserIterator(b, (BrowserContainerC._Node*)*(int*)((nint)a + 24), a);
		return b;
	}

	internal static unsafe BrowserIntf_t.Listener_t** GetListenerSlot(BrowserList.iterator* a)
	{
		// The checks against invalid dereferencing happen in GetListenerPointer.
		BrowserIntf_t.Listener_t** result = GetListenerPointer((BrowserList.const_iterator*)a);
		return result;
	}

	internal static unsafe BrowserList.iterator* IncrementBrowserIterator(BrowserList.iterator* a)
	{
		AdvanceConstIterator6((BrowserList.const_iterator*)a);
		return a;
	}

	internal static unsafe bool NotEqualBrowserIterators(BrowserList.const_iterator* a, BrowserList.const_iterator* _Right)
	{
		// Comparing iterators that belong to no list or to different lists reports an invalid
		// parameter through BrowserIteratorsEqual.
		return !BrowserIteratorsEqual(a, _Right);
	}

	internal static unsafe Browser_t.delegate_proxy_type GetOrCreateDelegateProxy(Interop.delegate_map.@internal.DelegateMap* a, Browser_t* pNativeTarget)
	{
		// The proxy is created once and kept in the handle at offset 4 of the map. Later calls
		// return that same object, so pNativeTarget only matters on the first call.
		if (GetDelegateProxy((DelegateHandle*)((nint)a + 4)) == null)
		{
			SetDelegateTarget((DelegateHandle*)((nint)a + 4), new Browser_t.delegate_proxy_type(pNativeTarget));
		}
		Browser_t.delegate_proxy_type result = GetDelegateProxy((DelegateHandle*)((nint)a + 4));
		return result;
	}

	internal static unsafe FormWrapper* AttachForm(FormWrapper* a, System.Windows.Forms.Form _ptr)
	{
		// The form handle is allocated with its target already set, unlike the browser and
		// delegate slots.
		AllocFormHandle((FormHandle*)a, _ptr);
		return a;
	}

	internal static unsafe FormWrapper* AssignFormWrapper(FormWrapper* a, System.Windows.Forms.Form _right)
	{
		// Replaces the current form and disposes it, unless the new form is the same object.
		FormWrapper* result = ReplaceForm(a, _right);
		return result;
	}

	internal static unsafe System.Windows.Forms.Form GetFormWrapperForm(FormWrapper* a)
	{
		System.Windows.Forms.Form result = GetFormTarget((FormHandle*)a);
		return result;
	}

	[DebuggerStepThrough]
	internal static unsafe BrowserHandle* AllocBrowserHandle(BrowserHandle* a)
	{
		// Allocates a normal GCHandle with no target yet and stores its value in the first 32 bits
		// of the slot; SetBrowserTarget fills in the target later. A handle value that does not
		// fit in 32 bits makes ToInt32 throw an OverflowException.
		IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		int num = value.ToInt32();
		*(int*)a = num;
		return a;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeBrowserHandle(BrowserHandle* a)
	{
		// Rebuilds the GCHandle from the stored int, frees it, and zeroes the slot so the old
		// value is not read again.
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(new IntPtr(*(int*)a));
		gCHandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	internal static unsafe BrowserHandle* SetBrowserTarget(BrowserHandle* a, System.Windows.Forms.WebBrowser t)
	{
		// Retargets the existing handle instead of allocating a new one, so the slot must already
		// hold an allocated handle.
		IntPtr value = new IntPtr(*(int*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Target = t;
		return a;
	}

	internal static unsafe System.Windows.Forms.WebBrowser GetBrowser(BrowserHandle* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		// The cast throws InvalidCastException when the handle holds something other than a
		// WebBrowser; a handle with no target yields null.
		System.Windows.Forms.WebBrowser result = (System.Windows.Forms.WebBrowser)gCHandle.Target;
		return result;
	}

	internal static unsafe System.Windows.Forms.WebBrowser GetBrowserInstance(BrowserHandle* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		System.Windows.Forms.WebBrowser result = (System.Windows.Forms.WebBrowser)gCHandle.Target;
		return result;
	}

	internal static unsafe void ClearContainerA(BrowserContainerA* a)
	{
		// Each ClearContainer step reinterprets the same address as the next base layer, until
		// ReleaseContainerBase does the work.
		ClearContainerB((BrowserContainerB*)a);
	}

	internal static unsafe void ClearContainerB(BrowserContainerB* a)
	{
		ClearContainerC((BrowserContainerC*)a);
	}

	internal static unsafe void ClearContainerC(BrowserContainerC* a)
	{
		ClearContainerD((BrowserContainerD*)a);
	}

	internal static unsafe void ClearContainerD(BrowserContainerD* a)
	{
		ReleaseContainerBase((_Container_base_aux*)a);
	}

	internal static unsafe sbyte* GetNodeColorFlag7(BrowserContainerC._Node* _Pnode)
	{
		// The node layout used throughout is left link at 0, parent at 4, right at 8, value at 12,
		// a status byte at 16 and this byte at 17. InitializeBrowserHead sets this byte to 1 on
		// the head, and the traversal code treats any nonzero value as the boundary that stands in
		// for missing children.
		sbyte* result = (sbyte*)((nint)_Pnode + 17);
		return result;
	}

	internal static unsafe BrowserContainerC._Node** GetNodeLeftLink9(BrowserContainerC._Node* _Pnode)
	{
		BrowserContainerC._Node** result = (BrowserContainerC._Node**)_Pnode;
		return result;
	}

	internal static unsafe BrowserContainerC._Node** GetNodeRightLink9(BrowserContainerC._Node* _Pnode)
	{
		BrowserContainerC._Node** result = (BrowserContainerC._Node**)((nint)_Pnode + 8);
		return result;
	}

	internal static unsafe BrowserContainerC._Node** GetListHeadLeft(BrowserList* a)
	{
		// The tree's head pointer sits at offset 24, and its left link points to the node where
		// iteration begins.
		BrowserContainerC._Node* head = (BrowserContainerC._Node*)*(int*)((nint)a + 24);
		BrowserContainerC._Node** result = GetNodeLeftLink9(head);
		return result;
	}

	internal static unsafe BrowserContainerC._Node** GetListHeadParent(BrowserList* a)
	{
		// The head's parent link holds the root node.
		BrowserContainerC._Node* head = (BrowserContainerC._Node*)*(int*)((nint)a + 24);
		BrowserContainerC._Node** result = GetNodeParentLink6(head);
		return result;
	}

	internal static unsafe NativeForwardB* ReturnSelf(NativeForwardB* a)
	{
		return a;
	}

	internal static unsafe BrowserList.iterator* InitBrowserIterator(BrowserList.iterator* a, BrowserContainerC._Node* _Pnode, BrowserList* _Plist)
	{
		InitConstIterator((BrowserList.const_iterator*)a, _Pnode, _Plist);
		return a;
	}

	internal static unsafe BrowserIntf_t.Listener_t** GetListenerPointer(BrowserList.const_iterator* a)
	{
		// Reaching the value requires the iterator to belong to a list and not to sit at end,
		// which is the head node at offset 24 of that list. Either violation reports an invalid
		// parameter.
		if (!IteratorHasContainer((_Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		int num = *(int*)((nint)a + 4);
		int num2 = *(int*)((nint)GetIteratorContainer((_Iterator_base_aux*)a) + 24);
		if (num == num2)
		{
			_invalid_parameter_noinfo();
		}
		BrowserContainerC._Node* node = (BrowserContainerC._Node*)*(int*)((nint)a + 4);
		// The listener pointer at offset 12 of the node is returned by address, so callers can
		// read or replace it.
		BrowserIntf_t.Listener_t** result = GetNodeValueSlot(node);
		return result;
	}

	internal static unsafe BrowserList.const_iterator* AdvanceConstIterator6(BrowserList.const_iterator* a)
	{
		StepToNextNode(a);
		return a;
	}

	internal static unsafe bool BrowserIteratorsEqual(BrowserList.const_iterator* a, BrowserList.const_iterator* _Right)
	{
		// Once both iterators are known to share a list, equality is decided by the node pointer
		// at offset 4 alone.
		if (!IteratorHasContainer((_Iterator_base_aux*)a) || !AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((nint)a + 4) == *(int*)((nint)_Right + 4);
	}

	internal static unsafe BrowserContainerC._Node* GetIteratorNode12(BrowserList.const_iterator* a)
	{
		return (BrowserContainerC._Node*)*(int*)((nint)a + 4);
	}

	[DebuggerStepThrough]
	internal static unsafe DelegateHandle* AllocDelegateHandle(DelegateHandle* a)
	{
		// Uses the same scheme as AllocBrowserHandle: an empty GCHandle whose target
		// SetDelegateTarget assigns later.
		IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		int num = value.ToInt32();
		*(int*)a = num;
		return a;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeDelegateHandle(DelegateHandle* a)
	{
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(new IntPtr(*(int*)a));
		gCHandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	internal static unsafe DelegateHandle* SetDelegateTarget(DelegateHandle* a, Browser_t.delegate_proxy_type t)
	{
		IntPtr value = new IntPtr(*(int*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Target = t;
		return a;
	}

	internal static unsafe Browser_t.delegate_proxy_type GetDelegateProxy(DelegateHandle* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		Browser_t.delegate_proxy_type result = (Browser_t.delegate_proxy_type)gCHandle.Target;
		return result;
	}

	internal static unsafe Browser_t.delegate_proxy_type GetDelegateProxyInstance(DelegateHandle* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		Browser_t.delegate_proxy_type result = (Browser_t.delegate_proxy_type)gCHandle.Target;
		return result;
	}

	internal static unsafe FormWrapper* ReplaceForm(FormWrapper* a, System.Windows.Forms.Form _right)
	{
		SetFormInstance(a, _right);
		return a;
	}

	internal static unsafe bool HasForm(FormWrapper* a)
	{
		// A slot whose handle has no target reports that no form is held.
		return GetFormTarget((FormHandle*)a) != null;
	}

	internal static unsafe FormHandle* AllocFormHandle(FormHandle* a, System.Windows.Forms.Form t)
	{
		IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		int num = value.ToInt32();
		*(int*)a = num;
		return a;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeFormHandle(FormHandle* a)
	{
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(new IntPtr(*(int*)a));
		gCHandle.Free();
		*(int*)a = 0;
	}

	internal static unsafe System.Windows.Forms.Form GetFormTarget(FormHandle* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		System.Windows.Forms.Form result = (System.Windows.Forms.Form)gCHandle.Target;
		return result;
	}

	internal static unsafe sbyte* GetNodeStatusFlag(BrowserContainerC._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((nint)_Pnode + 16);
		return result;
	}

	internal static unsafe BrowserContainerC._Node** GetNodeParentLink6(BrowserContainerC._Node* _Pnode)
	{
		BrowserContainerC._Node** result = (BrowserContainerC._Node**)((nint)_Pnode + 4);
		return result;
	}

	internal static unsafe BrowserIntf_t.Listener_t** GetNodeValueSlot(BrowserContainerC._Node* _Pnode)
	{
		BrowserIntf_t.Listener_t** result = (BrowserIntf_t.Listener_t**)((nint)_Pnode + 12);
		return result;
	}

	internal static unsafe void ClearBrowserTree(BrowserList* a)
	{
		// Frees every node below the root, then points the root, leftmost and rightmost links back
		// to the head and zeroes the count at offset 28. This is the same empty state that
		// InitializeBrowserHead produces.
		BrowserContainerC._Node** ptr = GetListHeadParent(a);
		BrowserContainerC._Node* root = *ptr;
		EraseSubtree(a, root);
		ptr = GetListHeadParent(a);
		*(int*)ptr = *(int*)((nint)a + 24);
		*(int*)((nint)a + 28) = 0;
		BrowserContainerC._Node** ptr2 = GetListHeadLeft(a);
		*(int*)ptr2 = *(int*)((nint)a + 24);
		BrowserContainerC._Node** ptr3 = GetHeadRightLink(a);
		*(int*)ptr3 = *(int*)((nint)a + 24);
	}

	internal static unsafe void InitializeBrowserHead(BrowserList* a)
	{
		*(int*)((nint)a + 24) = (int)BuyHeadNode(a);
		BrowserContainerC._Node* head = (BrowserContainerC._Node*)*(int*)((nint)a + 24);
		*GetNodeColorFlag7(head) = 1;
		BrowserContainerC._Node** ptr = GetListHeadParent(a);
		*(int*)ptr = *(int*)((nint)a + 24);
		BrowserContainerC._Node** ptr2 = GetListHeadLeft(a);
		*(int*)ptr2 = *(int*)((nint)a + 24);
		BrowserContainerC._Node** ptr3 = GetHeadRightLink(a);
		*(int*)ptr3 = *(int*)((nint)a + 24);
		*(int*)((nint)a + 28) = 0;
	}

	/// <summary>
	/// Rotates left around _Wherenode: its right child becomes its parent, and that child's left
	/// subtree becomes _Wherenode's right subtree. Example: X has right child Y, and Y has left
	/// child B. After the call Y takes X's place under X's old parent, or as root; X is Y's left
	/// child and B is X's right child. In-order sequence is preserved.
	/// </summary>
	internal static unsafe void RotateBrowserTreeLeft(BrowserList* a, BrowserContainerC._Node* _Wherenode)
	{
		BrowserContainerC._Node* pivot = *GetNodeRightLink9(_Wherenode);
		*GetNodeRightLink9(_Wherenode) = *GetNodeLeftLink9(pivot);
		// Parent links are updated only on real nodes, because the boundary head is shared by all
		// leaves and must not be repointed.
		if (*GetNodeColorFlag7(*GetNodeLeftLink9(pivot)) == 0)
		{
			*GetNodeParentLink6(*GetNodeLeftLink9(pivot)) = _Wherenode;
		}
		*GetNodeParentLink6(pivot) = *GetNodeParentLink6(_Wherenode);
		// If _Wherenode was the root, the head's parent link moves to the pivot; otherwise the
		// child link of the old parent that held _Wherenode is updated.
		if (_Wherenode == *GetListHeadParent(a))
		{
			*GetListHeadParent(a) = pivot;
		}
		else if (_Wherenode == *GetNodeLeftLink9(*GetNodeParentLink6(_Wherenode)))
		{
			*GetNodeLeftLink9(*GetNodeParentLink6(_Wherenode)) = pivot;
		}
		else
		{
			*GetNodeRightLink9(*GetNodeParentLink6(_Wherenode)) = pivot;
		}
		*GetNodeLeftLink9(pivot) = _Wherenode;
		*GetNodeParentLink6(_Wherenode) = pivot;
	}

	internal static unsafe BrowserContainerC._Node** GetHeadRightLink(BrowserList* a)
	{
		BrowserContainerC._Node* head = (BrowserContainerC._Node*)*(int*)((nint)a + 24);
		BrowserContainerC._Node** result = GetNodeRightLink9(head);
		return result;
	}

	/// <summary>
	/// Mirrors RotateBrowserTreeLeft: the left child becomes the parent, and its right subtree
	/// becomes _Wherenode's left subtree.
	/// </summary>
	internal static unsafe void RotateBrowserTreeRight(BrowserList* a, BrowserContainerC._Node* _Wherenode)
	{
		BrowserContainerC._Node* pivot = *GetNodeLeftLink9(_Wherenode);
		*GetNodeLeftLink9(_Wherenode) = *GetNodeRightLink9(pivot);
		if (*GetNodeColorFlag7(*GetNodeRightLink9(pivot)) == 0)
		{
			*GetNodeParentLink6(*GetNodeRightLink9(pivot)) = _Wherenode;
		}
		*GetNodeParentLink6(pivot) = *GetNodeParentLink6(_Wherenode);
		if (_Wherenode == *GetListHeadParent(a))
		{
			*GetListHeadParent(a) = pivot;
		}
		else if (_Wherenode == *GetNodeRightLink9(*GetNodeParentLink6(_Wherenode)))
		{
			*GetNodeRightLink9(*GetNodeParentLink6(_Wherenode)) = pivot;
		}
		else
		{
			*GetNodeLeftLink9(*GetNodeParentLink6(_Wherenode)) = pivot;
		}
		*GetNodeRightLink9(pivot) = _Wherenode;
		*GetNodeParentLink6(_Wherenode) = pivot;
	}

	[SpecialName]
	internal static unsafe NativeForwardB* AssignBase(NativeForwardB* a, NativeForwardB* b)
	{
		return a;
	}

	internal static unsafe void DeallocateNode(NodeAllocator4* a, BrowserContainerC._Node* _Ptr, uint __unnamed001)
	{
		// Frees the node's memory; the count argument is not used.
		@delete(_Ptr);
	}

	internal static unsafe void DeallocateNodePointer(NodePointerAllocator2* a, BrowserContainerC._Node** _Ptr)
	{
		DestroyNodePointer2(_Ptr);
	}

	internal static unsafe BrowserList.const_iterator* InitConstIterator(BrowserList.const_iterator* a, BrowserContainerC._Node* _Pnode, BrowserList* _Plist)
	{
		// Resets the iterator's base, stores the node at offset 4 and then attaches the iterator
		// to the list; a null list reports an invalid parameter.
		ResetListIterator((ListIteratorBase*)a);
		*(int*)((nint)a + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((_Iterator_base_aux*)a, (_Container_base_aux*)_Plist);
		return a;
	}

	/// <summary>
	/// Moves to the in-order successor, and stepping from end, the boundary head, is reported as
	/// invalid. When a real right subtree exists, the successor is its leftmost node. Otherwise the
	/// loop climbs while the current node is its parent's right child; the first parent reached
	/// from a left child becomes the new position, or the head when climbing from the largest node.
	/// </summary>
	internal static unsafe void StepToNextNode(BrowserList.const_iterator* a)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		BrowserContainerC._Node* current = (BrowserContainerC._Node*)*(int*)((nint)a + 4);
		if (*GetNodeColorFlag7(current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*GetNodeColorFlag7(*GetNodeRightLink9(current)) == 0)
		{
			*(int*)((nint)a + 4) = (int)GetLeftmostNode(*GetNodeRightLink9(current));
		}
		else
		{
			BrowserContainerC._Node* parent;
			// Example: from the largest node every climb comes from a right child until the parent
			// is the head, so the iterator lands on end.
			for (; ; )
			{
				parent = *GetNodeParentLink6((BrowserContainerC._Node*)*(int*)((nint)a + 4));
				if (*GetNodeColorFlag7(parent) != 0)
				{
					break;
				}
				if (*(int*)((nint)a + 4) != (int)*GetNodeRightLink9(parent))
				{
					break;
				}
				*(int*)((nint)a + 4) = (int)parent;
			}
			*(int*)((nint)a + 4) = (int)parent;
		}
	}

	internal static unsafe void SetFormInstance(FormWrapper* a, System.Windows.Forms.Form _new_ptr)
	{
		// Only a different form triggers replacement, so assigning the current form again neither
		// disposes nor changes it. The old form is disposed before the new target is stored.
		System.Windows.Forms.Form form = GetFormTarget((FormHandle*)a);
		if (form != _new_ptr)
		{
			bool flag = HasForm(a);
			if (flag)
			{
				System.Windows.Forms.Form form2 = GetFormTarget((FormHandle*)a);
				if (form2 != null)
				{
					form2.Dispose();
				}
			}
			SetFormTarget((FormHandle*)a, _new_ptr);
		}
	}

	internal static unsafe ListIteratorBase* ResetListIterator(ListIteratorBase* a)
	{
		ResetListIteratorAux((ListIteratorAux*)a);
		return a;
	}

	internal static unsafe ListIteratorAux* ResetListIteratorAux(ListIteratorAux* a)
	{
		InitIteratorBaseAux((_Iterator_base_aux*)a);
		return a;
	}

	/// <summary>
	/// Erases each right subtree recursively while walking the left spine in the loop, so recursion
	/// depth follows right links only. Processing stops at the boundary node. ReleaseNode reaches
	/// DestroyNode2, whose body is empty, so DeallocateNode is what releases the memory.
	/// </summary>
	internal static unsafe void EraseSubtree(BrowserList* a, BrowserContainerC._Node* _Rootnode)
	{
		BrowserContainerC._Node* ptr = _Rootnode;
		while (true)
		{
			_Rootnode = ptr;
			if (*GetNodeColorFlag7(ptr) == 0)
			{
				EraseSubtree(a, *GetNodeRightLink9(ptr));
				// The left link is saved before the node is freed, because the node cannot be read
				// afterwards.
				BrowserContainerC._Node* aPtr = *GetNodeLeftLink9(ptr);
				ptr = aPtr;
				ReleaseNode((NodeAllocator4*)((nint)a + 12), _Rootnode);
				DeallocateNode((NodeAllocator4*)((nint)a + 12), _Rootnode, 1u);
				continue;
			}
			break;
		}
	}

	/// <summary>
	/// Follows right links until the next one is the boundary node; starting from the root, this
	/// yields the largest node.
	/// </summary>
	internal static unsafe BrowserContainerC._Node* GetRightmostNode(BrowserContainerC._Node* _Pnode)
	{
		while (*GetNodeColorFlag7(*GetNodeRightLink9(_Pnode)) == 0)
		{
			_Pnode = *GetNodeRightLink9(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe BrowserContainerC._Node* GetLeftmostNode(BrowserContainerC._Node* _Pnode)
	{
		while (*GetNodeColorFlag7(*GetNodeLeftLink9(_Pnode)) == 0)
		{
			_Pnode = *GetNodeLeftLink9(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe BrowserContainerC._Node* AllocateNodes(NodeAllocator4* a, uint _Count)
	{
		// The typed null only selects the element type; AllocateArray allocates _Count nodes.
		BrowserContainerC._Node* aPtr = AllocateArray(_Count, (BrowserContainerC._Node*)null);
		return aPtr;
	}

	internal static unsafe void ReleaseNode(NodeAllocator4* a, BrowserContainerC._Node* _Ptr)
	{
		DestroyNode2(_Ptr);
	}

	[DebuggerStepThrough]
	internal static unsafe FormHandle* SetFormTarget(FormHandle* a, System.Windows.Forms.Form t)
	{
		IntPtr value = new IntPtr(*(int*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Target = t;
		return a;
	}

	internal static unsafe void ConstructNodePointer(NodePointerAllocator2* a, BrowserContainerC._Node** _Ptr, BrowserContainerC._Node** _Val)
	{
		ConstructNodePointerValue(_Ptr, _Val);
	}

	internal static unsafe void DestroyNodePointer2(BrowserContainerC._Node** _Ptr)
	{
	}

	internal static unsafe NodePointerAllocator2* ReturnAllocator(NodePointerAllocator2* a, NativeForwardB* b)
	{
		return a;
	}

	internal static unsafe void DestroyNode2(BrowserContainerC._Node* _Ptr)
	{
	}

	internal static unsafe NodeAllocator4* ReturnNodeAllocator(NodeAllocator4* a, NativeForwardB* b)
	{
		return a;
	}

	internal static unsafe void ConstructNodePointerValue(BrowserContainerC._Node** _Ptr, BrowserContainerC._Node** _Val)
	{
		void* pPlace = (void*)_Ptr;
		// PlacementAllocate is asked for 4 bytes at _Ptr, the size of one 32-bit node pointer. The
		// value is copied only when it returns a non-null place.
		BrowserContainerC._Node** ptr = (BrowserContainerC._Node**)PlacementAllocate(4u, pPlace);
		if (ptr != null)
		{
			*ptr = *_Val;
		}
	}

	internal static unsafe AllocatorHolder* ReturnHwBase(AllocatorHolder* a, NativeForwardB* b)
	{
		return a;
	}

	internal static bool RouteTagsLinksEqual(RouteTag_t aTagOne, RouteTag_t aTagTwo)
	{
		// Returns true when the link lists differ, not when they match. Unequal counts give true
		// at once; otherwise the result becomes true at the first link of aTagOne that is missing
		// from aTagTwo. Containment is tested in one direction only, so with equal counts, [x,x,y]
		// against [x,y,y] returns false.
		bool flag = !aTagOne.Links.Count.Equals(aTagTwo.Links.Count);
		int num = 0;
		while (num < aTagOne.Links.Count && !flag)
		{
			flag = !aTagTwo.Links.Contains(aTagOne.Links[num]);
			num++;
		}
		return flag;
	}

	internal static unsafe bool IsFlagSet(FlaggedValue* a)
	{
		// The presence byte sits at offset 8, after the 8-byte value.
		return *(byte*)((nint)a + 8) != 0;
	}

	internal static unsafe bool NotEqualFlaggedPair(FlaggedValuePair* lhs, FlaggedValuePair* rhs)
	{
		return !EqualFlaggedPair(lhs, rhs);
	}

	internal static unsafe bool EqualFlaggedPair(FlaggedValuePair* lhs, FlaggedValuePair* rhs)
	{
		// The pair is compared through its leading FlaggedValue layout.
		return EqualFlaggedValue((FlaggedValue*)lhs, rhs);
	}

	internal static unsafe bool EqualFlaggedValue(FlaggedValue* a, FlaggedValuePair* rhs)
	{
		// Two values are equal when both are set and their doubles are ==, or when neither is set.
		// Example: set 2.5 against unset gives false, and two unset values give true whatever
		// doubles they hold. A set NaN never equals another set NaN.
		if (IsFlagSet(a) && IsFlagSet((FlaggedValue*)rhs))
		{
			double* ptr = GetFlaggedValue(a);
			double num = *ptr;
			double* ptr2 = GetFlaggedValue((FlaggedValue*)rhs);
			double num2 = *ptr2;
			return num == num2;
		}
		return IsFlagSet(a) == IsFlagSet((FlaggedValue*)rhs);
	}

	internal static void ComputeNormalizedValue()
	{
		// NormalizeNumerator is divided by twice HalfTurnValue. Example: 3 with a HalfTurnValue of
		// 1.5 gives 3 over 3, which is 1.
		NormalizedValue = NormalizeNumerator / (double)(HalfTurnValue * 2.0);
	}

	internal static void ComputeDegreesFactor3()
	{
		// A HalfTurnValue of 90 gives 2. A zero HalfTurnValue yields infinity rather than an
		// exception.
		DegreesFactor = 180.0 / HalfTurnValue;
	}

	internal static bool TrackTagsLinksEqual(TrackTag_t aTagOne, TrackTag_t aTagTwo)
	{
		// Uses the same test as RouteTagsLinksEqual, so true means the link lists differ.
		bool flag = !aTagOne.Links.Count.Equals(aTagTwo.Links.Count);
		int num = 0;
		while (num < aTagOne.Links.Count && !flag)
		{
			flag = !aTagTwo.Links.Contains(aTagOne.Links[num]);
			num++;
		}
		return flag;
	}

	/// <summary>
	/// Stores the value at offset 0 and sets the presence byte at offset 8 to 1, the same layout
	/// IsFlagSet reads.
	/// </summary>
	internal static unsafe DepthSource* SetOptionalDouble(DepthSource* a, double* aValue)
	{
		*(double*)a = *aValue;
		*(sbyte*)((nint)a + 8) = 1;
		return a;
	}

	internal static unsafe CoordinateSlot* SetOptionalDoubleDerived(CoordinateSlot* a, double* aValue)
	{
		SetOptionalDouble((DepthSource*)a, aValue);
		return a;
	}

	internal static unsafe double* GetTrackValueLazy(Track_t* a)
	{
		// ComputeTrackValue runs only while the byte at offset 173 is zero; in both cases the
		// pointer returned is to the double at offset 80.
		if (*(byte*)((nint)a + 173) == 0)
		{
			ComputeTrackValue(a);
		}
		double* result = (double*)((nint)a + 80);
		return result;
	}

	/// <summary>
	/// Clears both the 64-bit value and the presence byte at offset 8.
	/// </summary>
	internal static unsafe OptionalLong* ResetOptionalLong(OptionalLong* a)
	{
		*(long*)a = 0L;
		*(sbyte*)((nint)a + 8) = 0;
		return a;
	}

	internal static unsafe OptionalLongWrapper* ResetOptionalLongWrapper(OptionalLongWrapper* a)
	{
		ResetOptionalLong((OptionalLong*)a);
		return a;
	}

	/// <summary>
	/// Clears the first two bytes.
	/// </summary>
	internal static unsafe Flag* ResetFlagPair(Flag* a)
	{
		*(sbyte*)a = 0;
		*(sbyte*)((nint)a + 1) = 0;
		return a;
	}

	internal static unsafe FlagPairWrapper* ResetFlagPairWrapper(FlagPairWrapper* a)
	{
		ResetFlagPair((Flag*)a);
		return a;
	}

	internal static bool WaypointTagsLinksEqual(WaypointTag_t aTagOne, WaypointTag_t aTagTwo)
	{
		// Same test as RouteTagsLinksEqual: true means the link lists differ.
		bool flag = !aTagOne.Links.Count.Equals(aTagTwo.Links.Count);
		int num = 0;
		while (num < aTagOne.Links.Count && !flag)
		{
			flag = !aTagTwo.Links.Contains(aTagOne.Links[num]);
			num++;
		}
		return flag;
	}

	internal static unsafe bool IsContainerEmpty(ContactVector* a)
	{
		return GetContactCount(a) == 0;
	}

	internal static unsafe ContactInfo_t* GetContactInfoAt(ContactVector* a, uint _Pos)
	{
		// Positions at or past the count report an invalid parameter. Elements lie 32 bytes apart
		// from the first pointer at offset 12, so position 3 resolves to first plus 96.
		if (_Pos >= GetContactCount(a))
		{
			_invalid_parameter_noinfo();
		}
		return (ContactInfo_t*)(*(int*)((nint)a + 12) + (int)(_Pos * 32));
	}

	internal static bool IsKnownDisplayMode(int aDisplayMode)
	{
		// Only modes 0 through 4 are recognized; negative values and values above 4 return false.
		switch (aDisplayMode)
		{
			default:
				return false;
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
				return true;
		}
	}

	internal static unsafe void ClearVectorHolder(VectorHolder* a)
	{
		ReleaseContainerBase((_Container_base_aux*)a);
	}

	internal static unsafe ContactIteratorRange* BeginContactContainer(ContactVector* a, ContactIteratorRange* b)
	{
		// The begin and end iterators wrap the first pointer at offset 12 and the last pointer at
		// offset 16, and attach the vector as their container.
		InitContactIterator(b, (ContactInfo_t*)*(int*)((nint)a + 12), (_Container_base_aux*)a);
		return b;
	}

	internal static unsafe ContactIteratorRange* EndContactContainer(ContactVector* a, ContactIteratorRange* b)
	{
		InitContactIterator(b, (ContactInfo_t*)*(int*)((nint)a + 16), (_Container_base_aux*)a);
		return b;
	}

	internal static unsafe void ClearContactContainer(ContactVector* a)
	{
		// An unallocated vector skips the destroy and deallocate steps, but its three pointers are
		// still zeroed.
		if (*(int*)((nint)a + 12) != 0)
		{
			// Capacity in elements is the byte span from first to capacity end shifted right by 5,
			// which divides by 32; a 320-byte block gives 10.
			uint aNumElements = (uint)(*(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 5);
			// Only the live range from first to last is destroyed, while the whole capacity is
			// returned to the allocator.
			DestroyContactRange(a, (ContactInfo_t*)*(int*)((nint)a + 12), (ContactInfo_t*)*(int*)((nint)a + 16));
			DeallocateContacts((NativeBlock2*)((nint)a + 8), (ContactInfo_t*)*(int*)((nint)a + 12), aNumElements);
		}
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
	}
}
