/*
 * Provides the low-level glue between managed code and native structures that back background
 * tasks, zip progress and several maps. Fields are read and written at fixed byte offsets inside
 * caller-owned memory. Pointers are moved between owners by reading and then nulling the source.
 * GCHandle holders keep a managed ProgressDialog_t or BackgroundWorker reachable from native
 * structures. Byte-buffer iterators are bounds-checked against their container, and chains of
 * destroy and delete wrappers tear down five tree maps and an overlay vector. The zip progress
 * callbacks add up processed bytes and pass a percentage to the BackgroundWorker reached through
 * the handle at byte 4, so that handle must be allocated before any callback runs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Moves the pointer out of source into target: ExtractAutoPtr reads source's pointer and nulls
    /// source, then StorePointer writes it into target. Whatever target held before is overwritten
    /// without being released, so the caller must already have emptied or disposed it. Target is
    /// returned so calls can be chained.
    /// </summary>
    internal static unsafe Globals.NativeValue* TransferAutoPtr(Globals.NativeValue* target, Globals.NativeValue* source)
    {
        StorePointer((NativeStd.LocalReferencePtr*)target, ExtractAutoPtr(source));
        return target;
    }

    /// <summary>
    /// Replaces the interface pointer stored at offset 4. The old pointee is released before the
    /// new one is stored, and the new one is then retained through RetainSlot.
    /// </summary>
    internal static unsafe void ResetPointer(Globals.WorkerIntfRef* self, bc.BackgroundTaskWorkerIntf_t* pointee)
    {
        bc.BackgroundTaskWorkerIntf_t** slot = (bc.BackgroundTaskWorkerIntf_t**)((byte*)self + 4);
        // Checking for the same pointer first means that assigning the pointer already held does
        // nothing, so that pointer is neither released nor retained again by this call. A null
        // pointee clears the slot, and RetainSlot then skips the retain.
        if (*slot != pointee)
        {
            if (*slot != null)
            {
                ReleaseWorkerIntf(*slot);
            }
            *slot = pointee;
            // RetainSlot re-reads the slot that was just written, so the retain applies to the new
            // pointee. When the new pointee is null it does nothing.
            RetainSlot(self);
        }
    }

    /// <summary>
    /// Retains whatever the slot at offset 4 holds right now and skips null. ResetPointer calls it
    /// after storing, so each stored pointee gets one retain that matches the release made when it
    /// is later replaced.
    /// </summary>
    internal static unsafe void RetainSlot(Globals.WorkerIntfRef* self)
    {
        bc.BackgroundTaskWorkerIntf_t* pointee = *(bc.BackgroundTaskWorkerIntf_t**)((byte*)self + 4);
        if (pointee != null)
        {
            RetainWorkerIntf(pointee);
        }
    }

    /// <summary>
    /// True when the holder's handle resolves to a non-null target. The holder must already contain
    /// a live handle: GetHandleTarget converts it with GCHandle.FromIntPtr, which throws on a zero
    /// value, so this cannot test whether a handle was ever allocated.
    /// </summary>
    internal static unsafe bool HasHandleTarget(Interop.ProgressDialogHost* host)
    {
        return GetHandleTarget((GcHandleHolder*)host) != null;
    }

    /// <summary>
    /// GCHandle.Alloc creates a normal handle that keeps the ProgressDialog_t reachable by the
    /// garbage collector until FreeHandle releases it. The handle's IntPtr value is stored in the
    /// holder's first pointer-sized field so native memory can carry the managed object. Each
    /// AllocateHandle needs exactly one matching FreeHandle, or the object stays alive.
    /// </summary>
    internal static unsafe GcHandleHolder* AllocateHandle(GcHandleHolder* holder, bc.ProgressDialog_t target)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(target));
        *(void**)holder = handle.ToPointer();
        return holder;
    }

    /// <summary>
    /// Frees the handle and then zeroes the holder. A second call, or GetHandleTarget afterwards,
    /// passes zero to GCHandle.FromIntPtr, which throws rather than touching a freed handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(GcHandleHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
        handle.Free();
        *(void**)holder = null;
    }

    internal static unsafe bc.ProgressDialog_t GetHandleTarget(GcHandleHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
        // The cast throws InvalidCastException if the handle was allocated for another type, such
        // as a BackgroundWorker from AllocateWorkerHandle.
        return (bc.ProgressDialog_t)handle.Target;
    }

    internal static unsafe thr.LocalReference_t* ExtractAutoPtr(Globals.NativeValue* self)
    {
        return TakePointer((NativeStd.LocalReferencePtr*)self);
    }

    /// <summary>
    /// Overwrites the slot without looking at its old value; releasing or freeing that old value is
    /// up to the caller.
    /// </summary>
    internal static unsafe NativeStd.LocalReferencePtr* StorePointer(NativeStd.LocalReferencePtr* self, thr.LocalReference_t* pointer)
    {
        *(thr.LocalReference_t**)self = pointer;
        return self;
    }

    /// <summary>
    /// Reads the stored pointer and clears the slot, which gives the caller sole ownership.
    /// Example: a slot holding P returns P and is left null, so a second call on the same slot
    /// returns null.
    /// </summary>
    internal static unsafe thr.LocalReference_t* TakePointer(NativeStd.LocalReferencePtr* self)
    {
        thr.LocalReference_t* pointer = *(thr.LocalReference_t**)self;
        *(thr.LocalReference_t**)self = null;
        return pointer;
    }

    /// <summary>
    /// Writes self's own address, not its pointee, into reference through SetAutoPtrRef and returns
    /// reference. The pointer held inside self is left untouched.
    /// </summary>
    internal static unsafe Globals.NativeValue.AutoPtrRef* AssignAutoIterator(Globals.NativeValue* self, Globals.NativeValue.AutoPtrRef* reference)
    {
        SetAutoPtrRef(reference, self);
        return reference;
    }

    internal static unsafe Globals.NativeValue.AutoPtrRef* SetAutoPtrRef(Globals.NativeValue.AutoPtrRef* reference, Globals.NativeValue* autoPtr)
    {
        *(Globals.NativeValue**)reference = autoPtr;
        return reference;
    }

    /// <summary>
    /// Copies the 32-bit value at id into the first four bytes of function; AsUIntPointer exposes
    /// that same field again as a uint pointer.
    /// </summary>
    internal static unsafe thr.Function_t* SetFunctionId(thr.Function_t* function, uint* id)
    {
        *(uint*)function = *id;
        return function;
    }

    /// <summary>
    /// The thread proxy is embedded at byte 8 of the background task proxy, so the clear, push and
    /// pop helpers shift by 8 and forward. The worker proxy helpers further down use the same
    /// offset.
    /// </summary>
    internal static unsafe void ClearProxy(bc.BackgroundTaskProxy_t* proxy)
    {
        ClearThreadProxy((thr.Proxy_t*)((byte*)proxy + 8));
    }

    internal static unsafe void PushProxyStack(bc.BackgroundTaskProxy_t* proxy, thr.Stack_t* stack)
    {
        PushThreadProxyStack((thr.Proxy_t*)((byte*)proxy + 8), stack);
    }

    internal static unsafe void PopProxyStack(bc.BackgroundTaskProxy_t* proxy, thr.Stack_t* stack)
    {
        PopThreadProxyStack((thr.Proxy_t*)((byte*)proxy + 8), stack);
    }

    /// <summary>
    /// The stack stores raw bytes, so readers must use the same widths the writers used: one byte
    /// for a bool here, four for a uint in PushUInt.
    /// </summary>
    internal static unsafe thr.Stack_t* PushBool(thr.Stack_t* stack, bool* value)
    {
        return PushBytes(stack, value, 1u);
    }

    internal static unsafe thr.Stack_t* PushUInt(thr.Stack_t* stack, uint* value)
    {
        return PushBytes(stack, value, 4u);
    }

    internal static unsafe NativeStd.BufferAllocator3* IdentityCast(NativeStd.BufferAllocator3* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Finishes the stack by treating it as its underlying byte buffer. The cast relies on Stack_t
    /// starting with an ArrayBuffer, and IsEmptyStack relies on the same layout.
    /// </summary>
    internal static unsafe thr.Stack_t* FinishStack(thr.Stack_t* stack)
    {
        FinishBuffer((NativeStd.ArrayBuffer*)stack);
        return stack;
    }

    /// <summary>
    /// Adds the byte distance from first to last to offset. Example: offset 10 with last six bytes
    /// past first gives 16. The random-access tag only selects this overload; plain subtraction
    /// keeps the cost constant.
    /// </summary>
    internal static unsafe void AddPointerOffset(byte* first, byte* last, uint* offset, NativeStd.random_access_iterator_tag tag)
    {
        *offset = (uint)(*offset + (last - first));
    }

    /// <summary>
    /// A vector that was never allocated has a null first pointer at offset 12 and reports 0.
    /// Otherwise the capacity is the byte distance to the pointer at offset 20.
    /// </summary>
    internal static unsafe uint GetVectorCapacity(NativeStd.ArrayBuffer* buffer)
    {
        byte* first = *(byte**)((byte*)buffer + 12);
        if (first == null)
        {
            return 0u;
        }
        return (uint)(*(byte**)((byte*)buffer + 20) - first);
    }

    internal static unsafe byte* CopyRangeChecked(byte* first, byte* last, byte* dest, NativeStd.BufferAllocator3* allocator, NativeStd._Scalar_ptr_iterator_tag scalarTag, NativeStd._Range_checked_iterator_tag checkedTag)
    {
        // Copies last - first bytes with memmove_s, which tolerates overlapping source and
        // destination, and returns the end of the written range. Example: a 10-byte source gives
        // dest + 10. The allocator and tag arguments are not read.
        uint count = (uint)(last - first);
        byte* result = dest + count;
        // An empty range skips memmove_s, and dest itself is returned.
        if (count > 0u)
        {
            memmove_s(dest, count, first, count);
        }
        return result;
    }

    /// <summary>
    /// Forwards to MoveBytesWithAllocator; the two tags serve only to pick this overload.
    /// </summary>
    internal static unsafe byte* MoveRangeChecked(byte* first, byte* last, byte* dest, NativeStd.BufferAllocator3* allocator, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag checkedTag)
    {
        return MoveBytesWithAllocator(first, last, dest, allocator);
    }

    /// <summary>
    /// Tag factories such as this one and MakeScalarPtrTag return an empty default value. Their
    /// iterator arguments exist only to drive overload selection.
    /// </summary>
    internal static unsafe NativeStd._Undefined_move_tag MakeUndefinedMoveTag(byte** iterator)
    {
        return default(NativeStd._Undefined_move_tag);
    }

    /// <summary>
    /// A plain byte pointer is its own unchecked base, so the iterator value is returned as is. The
    /// Read variants below behave the same way.
    /// </summary>
    internal static unsafe byte* GetUncheckedBase(byte** iterator, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *iterator;
    }

    internal static unsafe byte* GetUncheckedBaseDefault(byte** iterator)
    {
        return GetUncheckedBase(iterator, default(NativeStd._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// The allocator used for copies and moves sits at byte 8 of the buffer. This method passes it
    /// with the range to UninitializedCopyBytes, and MoveRangeFromHolder does the same for
    /// UninitializedMoveBytes.
    /// </summary>
    internal static unsafe byte* CopyRangeFromHolder(NativeStd.ArrayBuffer* buffer, byte* first, byte* last, byte* dest)
    {
        return UninitializedCopyBytes(first, last, dest, (NativeStd.BufferAllocator3*)((byte*)buffer + 8));
    }

    internal static unsafe NativeStd._Scalar_ptr_iterator_tag MakeScalarPtrTag(byte** first, byte** second)
    {
        return default(NativeStd._Scalar_ptr_iterator_tag);
    }

    internal static unsafe byte* ReadUncheckedBase(byte** iterator, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *iterator;
    }

    internal static unsafe byte* ReadUncheckedBaseDefault(byte** iterator)
    {
        return ReadUncheckedBase(iterator, default(NativeStd._Unchanged_checked_iterator_base_type_tag));
    }

    internal static unsafe byte* MoveRangeFromHolder(NativeStd.ArrayBuffer* buffer, byte* first, byte* last, byte* dest)
    {
        return UninitializedMoveBytes(first, last, dest, (NativeStd.BufferAllocator3*)((byte*)buffer + 8));
    }

    internal static unsafe void SwapBytes(byte* left, byte* right)
    {
        // Equal addresses are skipped, so swapping a byte with itself leaves it unchanged.
        if (left != right)
        {
            byte temp = *left;
            *left = *right;
            *right = temp;
        }
    }

    internal static unsafe void SwapBytesAt(byte* left, byte* right)
    {
        SwapBytes(left, right);
    }

    /// <summary>
    /// Reverses [first, last) in place, stepping last back before each swap because it starts one
    /// past the end. For a b c d it swaps a/d, then b/c, then first meets last and the loop ends.
    /// For a b c it swaps a/c, then last steps onto b and the break stops. An empty range exits at
    /// once.
    /// </summary>
    internal static unsafe void ReverseBytes(NativeStd.ArrayBuffer* buffer, byte* first, byte* last)
    {
        while (first != last)
        {
            last--;
            if (first == last)
            {
                break;
            }
            SwapBytesAt(first, last);
            first++;
        }
    }

    internal static unsafe NativeStd.random_access_iterator_tag* IdentityTagPointer(NativeStd.random_access_iterator_tag* tag, byte** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Sets up the iterator through its IteratorPointer view. This records both the position and
    /// the owning container, which AdvanceIterator and IteratorsEqual later check.
    /// </summary>
    internal static unsafe NativeStd.BufferIterator2* InitContainerIterator(NativeStd.BufferIterator2* iterator, byte* pointer, NativeStd._Container_base_aux* container)
    {
        InitIteratorPointer((NativeStd.IteratorPointer*)iterator, pointer, container);
        return iterator;
    }

    internal static unsafe NativeStd.BufferIterator2* CreateVectorIterator(NativeStd.ArrayBuffer* buffer, NativeStd.BufferIterator2* result)
    {
        // Starts at the pointer stored at byte 16 of the buffer, which AdvanceIterator treats as
        // the highest allowed position. The buffer becomes the container, so moving away from
        // there means going backward with RetreatIterator.
        InitContainerIterator(result, *(byte**)((byte*)buffer + 16), (NativeStd._Container_base_aux*)buffer);
        return result;
    }

    internal static unsafe uint* AsUIntPointer(thr.Function_t* function)
    {
        return (uint*)function;
    }

    /// <summary>
    /// Follows the pointer at byte 8 of the reference, takes the thread object embedded at byte 8
    /// of that pointee, and returns its id. GetWorkerObjectId walks the same two hops for a worker
    /// reference.
    /// </summary>
    internal static unsafe thr.ObjectId_t* GetObjectIdFromRef(bc.BackgroundTaskRef_t* reference)
    {
        return GetObjectId((thr.Object_t*)(*(byte**)((byte*)reference + 8) + 8));
    }

    /// <summary>
    /// Empty means GetSizeBytes reports zero bytes in use, whatever the capacity. IsEmptyStack
    /// applies this test to a stack through the same ArrayBuffer view that FinishStack uses.
    /// </summary>
    internal static unsafe bool IsEmptyPtr(NativeStd.ArrayBuffer* buffer)
    {
        return GetSizeBytes(buffer) == 0u;
    }

    internal static unsafe bool IsEmptyStack(thr.Stack_t* stack)
    {
        return IsEmptyPtr((NativeStd.ArrayBuffer*)stack);
    }

    internal static unsafe void DisposeException(thr.Exception_t* exception)
    {
        ThrowException((Globals.Exception_t*)exception);
    }

    /// <summary>
    /// Bounds-checked pointer arithmetic. The position is kept at byte 4 of the iterator, and the
    /// container's valid range runs from the pointer at byte 12 up to and including the pointer at
    /// byte 16. Example: with range 100..110 and position 105, offset 5 gives 110 and is accepted,
    /// while offset 6 gives 111 and is reported. An iterator without a container is reported before
    /// any arithmetic.
    /// </summary>
    internal static unsafe NativeStd.IteratorPointer* AdvanceIterator(NativeStd.IteratorPointer* iterator, int offset)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        byte* moved = *(byte**)((byte*)iterator + 4) + offset;
        byte* container = (byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator);
        if (moved > *(byte**)(container + 16) || moved < *(byte**)(container + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(byte**)((byte*)iterator + 4) = moved;
        return iterator;
    }

    internal static unsafe NativeStd.BufferIterator2* AdvanceIteratorBy(NativeStd.BufferIterator2* iterator, int offset)
    {
        AdvanceIterator((NativeStd.IteratorPointer*)iterator, offset);
        return iterator;
    }

    /// <summary>
    /// Moves backward by negating offset and reusing the same checks, so stepping before the
    /// pointer at byte 12 is reported like any other overrun.
    /// </summary>
    internal static unsafe NativeStd.BufferIterator2* RetreatIterator(NativeStd.BufferIterator2* iterator, int offset)
    {
        return AdvanceIteratorBy(iterator, -offset);
    }

    internal static unsafe NativeStd._Scalar_ptr_iterator_tag MakePtrIteratorTag(NativeStd.BufferIterator2* iterator, byte** pointer)
    {
        return default(NativeStd._Scalar_ptr_iterator_tag);
    }

    internal static unsafe NativeStd.random_access_iterator_tag* IdentityIteratorPointer(NativeStd.random_access_iterator_tag* tag, NativeStd.BufferIterator2* iterator, byte** pointer)
    {
        return tag;
    }

    /// <summary>
    /// Reads the raw position at byte 4 without the container checks that AdvanceIterator makes.
    /// The Different-tag wrappers below return it unchanged.
    /// </summary>
    internal static unsafe byte* GetIteratorBase(NativeStd.BufferIterator2* iterator)
    {
        return *(byte**)((byte*)iterator + 4);
    }

    internal static unsafe byte* GetDifferentBase(NativeStd.BufferIterator2* iterator, NativeStd._Different_checked_iterator_base_type_tag tag)
    {
        return GetIteratorBase(iterator);
    }

    internal static unsafe byte* GetDifferentBaseDefault(NativeStd.BufferIterator2* iterator)
    {
        return GetDifferentBase(iterator, default(NativeStd._Different_checked_iterator_base_type_tag));
    }

    internal static unsafe bool IteratorsEqual(NativeStd.IteratorPointer* left, NativeStd.IteratorPointer* right)
    {
        // Comparison is allowed only for an iterator that has a container, and only for two
        // iterators whose bases AreIteratorBasesEqual accepts; anything else is reported. After
        // that, only the stored positions at byte 4 are compared.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)left) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)left, (NativeStd._Iterator_base_aux*)right))
        {
            _invalid_parameter_noinfo();
        }
        return *(byte**)((byte*)left + 4) == *(byte**)((byte*)right + 4);
    }

    internal static unsafe bool IteratorsNotEqual(NativeStd.IteratorPointer* left, NativeStd.IteratorPointer* right)
    {
        return !IteratorsEqual(left, right);
    }

    internal static unsafe byte* CopyRangeUnchecked(byte* first, byte* last, byte* dest, NativeStd.random_access_iterator_tag accessTag, NativeStd._Scalar_ptr_iterator_tag scalarTag, NativeStd._Range_checked_iterator_tag checkedTag)
    {
        // Same copy as CopyRangeChecked, except the count is signed. A zero count returns dest
        // without calling memmove_s; eight bytes copied gives dest + 8.
        int count = (int)(last - first);
        byte* result = dest + count;
        if (count > 0)
        {
            memmove_s(dest, (uint)count, first, (uint)count);
        }
        return result;
    }

    internal static unsafe NativeStd.random_access_iterator_tag* IdentityIteratorPointerPair(NativeStd.random_access_iterator_tag* tag, byte** first, byte** second)
    {
        return tag;
    }

    internal static unsafe void DisposeProgress(bc.BackgroundTask_t.Progress_t* progress)
    {
        DisposeThreadProgress((thr.Progress_t*)progress);
    }

    internal static unsafe void ReleaseWorkerRef(bc.BackgroundTaskWorkerRef_t* reference)
    {
        ReleaseLocalReference((thr.LocalReference_t*)reference);
    }

    internal static unsafe void DisposeCancelFunctor(thr.CancelRequestedFunctor_t* functor)
    {
        DisposeCancelRequested((thr.CancelRequested_t*)functor);
    }

    internal static unsafe void DisposeWorkerObject(bc.BackgroundTaskWorker_t* worker)
    {
        // The thread object sits at byte 8 of the worker, so both disposal and stack pushes go
        // through that embedded object.
        DisposeThreadObject((thr.Object_t*)((byte*)worker + 8));
    }

    internal static unsafe void PushWorkerStack(bc.BackgroundTaskWorker_t* worker, thr.Stack_t* stack)
    {
        PushThreadObjectStack((thr.Object_t*)((byte*)worker + 8), stack);
    }

    internal static unsafe int* MinIntPointer(int* left, int* right)
    {
        // Returns right only when it is strictly smaller, so equal values give left.
        // MinUIntPointer follows the same rule for unsigned values.
        return *right < *left ? right : left;
    }

    internal static unsafe Windows2.CriticalSection_t* InitCriticalSection(Windows2.CriticalSection_t* section)
    {
        *((byte*)section + 24) = 0;
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return section;
    }

    internal static unsafe void DeleteCriticalSectionWrapper(Windows2.CriticalSection_t* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        *((byte*)section + 24) = 1;
    }

    internal static unsafe uint* MinUIntPointer(uint* left, uint* right)
    {
        return *right < *left ? right : left;
    }

    internal static unsafe void ResetWorkerProxy(bc.BackgroundTaskWorkerProxy_t* proxy)
    {
        ClearThreadProxy((thr.Proxy_t*)((byte*)proxy + 8));
    }

    internal static unsafe void PushWorkerProxyStack(bc.BackgroundTaskWorkerProxy_t* proxy, thr.Stack_t* stack)
    {
        PushThreadProxyStack((thr.Proxy_t*)((byte*)proxy + 8), stack);
    }

    internal static unsafe void PopWorkerProxyStack(bc.BackgroundTaskWorkerProxy_t* proxy, thr.Stack_t* stack)
    {
        PopThreadProxyStack((thr.Proxy_t*)((byte*)proxy + 8), stack);
    }

    internal static unsafe thr.Stack_t* PushPointer(thr.Stack_t* stack, void** value)
    {
        // Pushes four bytes of the pointer, the same width as the 4-byte pointer fields this file
        // reads at offsets 4, 8, 12, 16 and 20.
        return PushBytes(stack, value, 4u);
    }

    internal static unsafe thr.ObjectId_t* GetWorkerObjectId(bc.BackgroundTaskWorkerRef_t* reference)
    {
        return GetObjectId((thr.Object_t*)(*(byte**)((byte*)reference + 8) + 8));
    }

    internal static unsafe bool WaitMutex(Windows2.Mutex_t* mutex, uint timeout)
    {
        // WaitForSingleObject returns zero, WAIT_OBJECT_0, when the mutex has been acquired. A
        // timeout, an abandoned mutex and a failed wait all give false. A true result means the
        // calling thread now owns the mutex and is responsible for releasing it.
        return WaitForSingleObject(*(void**)GetHandleAsVoidPtr((Windows2.Handle_t*)mutex), timeout) == 0u;
    }

    internal static unsafe Windows2.Mutex_t* GetDatabaseMutex(gfi.AppDatabase_t* database)
    {
        // The mutex is embedded in the database object at byte 936, so callers wait on it in place
        // rather than on a copy.
        return (Windows2.Mutex_t*)((byte*)database + 936);
    }

    internal static unsafe NativeStd.NativeString* GetFileExceptionBuffer(zip.FileException_t* exception)
    {
        return (NativeStd.NativeString*)((byte*)exception + 132);
    }

    internal static unsafe void SetUnzipProgressMonitor(zip.UnzipFile_t* file, zip.ProgressMonitorIntf_t* progressMonitor)
    {
        *(zip.ProgressMonitorIntf_t**)((byte*)file + 56) = progressMonitor;
    }

    internal static unsafe void SetZipOkFlag(zip.ZipFile_t* file, bool ok)
    {
        *(bool*)((byte*)file + 60) = ok;
    }

    internal static unsafe void SetZipFlag(zip.ZipFile_t* file, bool ok)
    {
        *(bool*)((byte*)file + 61) = ok;
    }

    internal static unsafe void SetZipProgressMonitor(zip.ZipFile_t* file, zip.ProgressMonitorIntf_t* progressMonitor)
    {
        *(zip.ProgressMonitorIntf_t**)((byte*)file + 88) = progressMonitor;
    }

    internal static unsafe void DisposeMultipartPost(net.MultipartFormPost_t* post)
    {
        TidyFields((NativeStd.MultipartFormPostCore*)post);
    }

    /// <summary>
    /// Empty hook. Of the ZipProgress callbacks, only IsCancellationPending, SetTotalSize and
    /// ReportBytes touch the progress object.
    /// </summary>
    internal static unsafe void OnBeginZip(bf.ZipProgress_t* progress)
    {
    }

    internal static unsafe bool IsCancellationPending(bf.ZipProgress_t* progress)
    {
        // The BackgroundWorker is reached through the GCHandle holder at byte 4, so that holder
        // must have been filled by AllocateWorkerHandle. A cancel request made with CancelAsync is
        // seen here as true.
        return GetWorker((WorkerHandleHolder*)((byte*)progress + 4)).CancellationPending;
    }

    internal static unsafe void OnEndZip(bf.ZipProgress_t* progress)
    {
    }

    internal static unsafe void SetTotalSize(bf.ZipProgress_t* progress, uint fileCount, ulong totalSize)
    {
        *(ulong*)((byte*)progress + 16) = totalSize;
    }

    internal static unsafe void OnBeginFile(bf.ZipProgress_t* progress)
    {
    }

    internal static unsafe void OnEndFile(bf.ZipProgress_t* progress)
    {
    }

    internal static unsafe void OnCancelFile(bf.ZipProgress_t* progress)
    {
    }

    internal static unsafe void OnEntryProgress(bf.ZipProgress_t* progress, NativeStd.NativeString* name, ulong size)
    {
    }

    /// <summary>
    /// Adds size to the processed counter at byte 8. Once a total is known, it reports processed *
    /// 100 / total, taken modulo 100, as the percentage. Example: total 1000, processed 0, size 250
    /// gives processed 250, then 25000 / 1000 = 25, reported as 25. ReportProgress throws
    /// InvalidOperationException unless the worker has WorkerReportsProgress set.
    /// </summary>
    internal static unsafe void ReportBytes(bf.ZipProgress_t* progress, uint size)
    {
        ulong* processed = (ulong*)((byte*)progress + 8);
        ulong* total = (ulong*)((byte*)progress + 16);
        *processed = *processed + size;
        if (*total != 0UL)
        {
            GetWorker((WorkerHandleHolder*)((byte*)progress + 4)).ReportProgress(Convert.ToInt32(*processed * 100UL / *total) % 100, string.Empty);
        }
    }

    internal static unsafe void OnFinishProgress(bf.ZipProgress_t* progress)
    {
    }

    /// <summary>
    /// Deletes the owned post, if any, and leaves the holder null, so a second dispose finds
    /// nothing to delete.
    /// </summary>
    internal static unsafe void DisposeMultipart(Globals.MultipartPostPtr* holder)
    {
        ResetMultipart(holder);
    }

    /// <summary>
    /// Same scheme as AllocateHandle, but for a BackgroundWorker. GetWorker, which the zip
    /// callbacks apply to the holder at byte 4 of a ZipProgress, expects a handle made here, and
    /// FreeWorkerHandle must run exactly once afterwards.
    /// </summary>
    internal static unsafe WorkerHandleHolder* AllocateWorkerHandle(WorkerHandleHolder* holder, BackgroundWorker worker)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(worker));
        *(void**)holder = handle.ToPointer();
        return holder;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeWorkerHandle(WorkerHandleHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
        handle.Free();
        *(void**)holder = null;
    }

    internal static unsafe BackgroundWorker GetWorker(WorkerHandleHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
        return (BackgroundWorker)handle.Target;
    }

    /// <summary>
    /// Destroys the contents first, then frees the object's own storage only when bit 0 of flags is
    /// set: flags 0 leaves the memory to the caller, flags 1 releases it. The pointer is returned
    /// either way, but after a delete it no longer refers to valid memory. The delete wrappers
    /// below follow the same pattern.
    /// </summary>
    internal static unsafe void* DeleteAppWrapper(NativeStd.TreeMapOwnerB* owner, uint flags)
    {
        DestroyApp(owner);
        if ((flags & 1u) != 0u)
        {
            delete(owner);
        }
        return owner;
    }

    internal static unsafe void* DeleteTreeMapOwnerC(NativeStd.TreeMapOwnerC* owner, uint flags)
    {
        DestroyTreeMapOwnerC(owner);
        if ((flags & 1u) != 0u)
        {
            delete(owner);
        }
        return owner;
    }

    internal static unsafe void* DeleteTreeMapOwnerD(NativeStd.TreeMapOwnerD* owner, uint flags)
    {
        DestroyTreeMapOwnerD(owner);
        if ((flags & 1u) != 0u)
        {
            delete(owner);
        }
        return owner;
    }

    internal static unsafe void* DeleteTreeMapOwnerE(NativeStd.TreeMapOwnerE* owner, uint flags)
    {
        DestroyTreeMapOwnerE(owner);
        if ((flags & 1u) != 0u)
        {
            delete(owner);
        }
        return owner;
    }

    internal static unsafe void* DeleteKmlOverlayIdWrapper(Database.KmlGroundOverlayId_t* overlayId, uint flags)
    {
        ReleaseKmlGroundOverlayId(overlayId);
        if ((flags & 1u) != 0u)
        {
            delete(overlayId);
        }
        return overlayId;
    }

    internal static unsafe void* DeleteAptWrapper(NativeStd.ChangeAllocator* changes, uint flags)
    {
        DestroyOverlayVector(changes);
        if ((flags & 1u) != 0u)
        {
            delete(changes);
        }
        return changes;
    }

    internal static unsafe void* DeleteApuWrapper(NativeStd.TreeMapOwnerA* owner, uint flags)
    {
        DestroyApu(owner);
        if ((flags & 1u) != 0u)
        {
            delete(owner);
        }
        return owner;
    }

    internal static unsafe void DestroyApp(NativeStd.TreeMapOwnerB* owner)
    {
        DestroyTreeMapB((NativeStd.TreeMapB*)owner);
    }

    internal static unsafe void DestroyTreeMapOwnerC(NativeStd.TreeMapOwnerC* owner)
    {
        DestroyTreeMapC((NativeStd.TreeMapC*)owner);
    }

    internal static unsafe void DestroyTreeMapOwnerD(NativeStd.TreeMapOwnerD* owner)
    {
        DestroyTreeMapD((NativeStd.TreeMapD*)owner);
    }

    internal static unsafe void DestroyTreeMapOwnerE(NativeStd.TreeMapOwnerE* owner)
    {
        DestroyTreeMapE((NativeStd.TreeMapE*)owner);
    }

    internal static unsafe void DestroyApu(NativeStd.TreeMapOwnerA* owner)
    {
        DestroyTreeMapA((NativeStd.TreeMapA*)owner);
    }

    internal static unsafe void ResetMultipart(Globals.MultipartPostPtr* holder)
    {
        // Passing flag 1 makes DeleteMultipart tidy the fields and also free the post. The holder
        // is nulled even when it was already null.
        net.MultipartFormPost_t* post = *(net.MultipartFormPost_t**)holder;
        if (post != null)
        {
            DeleteMultipart(post, 1u);
        }
        *(net.MultipartFormPost_t**)holder = null;
    }

    internal static unsafe void* DeleteMultipart(net.MultipartFormPost_t* post, uint flags)
    {
        DisposeMultipartPost(post);
        if ((flags & 1u) != 0u)
        {
            delete(post);
        }
        return post;
    }

    /// <summary>
    /// From here on, each step only reinterprets the pointer as the next layer's type and forwards
    /// it. For trees A to E the chain ends in DestroyTreeBaseA5 through DestroyTreeBaseE5, and
    /// DestroyAqm hands off to DestroyOverlayVectorStorage.
    /// </summary>
    internal static unsafe void DestroyAqh(NativeStd.TreeBaseA1* tree)
    {
        DestroyAqn((NativeStd.TreeBaseA2*)tree);
    }

    internal static unsafe void DestroyAqi(NativeStd.TreeBaseB1* tree)
    {
        DestroyAqo((NativeStd.TreeBaseB2*)tree);
    }

    internal static unsafe void DestroyAqj(NativeStd.TreeBaseC1* tree)
    {
        DestroyAqp((NativeStd.TreeBaseC2*)tree);
    }

    internal static unsafe void DestroyAqk(NativeStd.TreeBaseD1* tree)
    {
        DestroyAqq((NativeStd.TreeBaseD2*)tree);
    }

    internal static unsafe void DestroyAql(NativeStd.TreeBaseE1* tree)
    {
        DestroyAqr((NativeStd.TreeBaseE2*)tree);
    }

    internal static unsafe void DestroyAqm(NativeStd.OverlayVectorBase* vector)
    {
        DestroyOverlayVectorStorage((NativeStd.OverlayVectorStorage*)vector);
    }

    internal static unsafe void DestroyAqn(NativeStd.TreeBaseA2* tree)
    {
        DestroyTreeTraitsA((NativeStd.TreeTraitsA*)tree);
    }

    internal static unsafe void DestroyAqo(NativeStd.TreeBaseB2* tree)
    {
        DestroyTreeTraitsB((NativeStd.TreeTraitsB*)tree);
    }

    internal static unsafe void DestroyAqp(NativeStd.TreeBaseC2* tree)
    {
        DestroyTreeTraitsC((NativeStd.TreeTraitsC*)tree);
    }

    internal static unsafe void DestroyAqq(NativeStd.TreeBaseD2* tree)
    {
        DestroyTreeTraitsD((NativeStd.TreeTraitsD*)tree);
    }

    internal static unsafe void DestroyAqr(NativeStd.TreeBaseE2* tree)
    {
        DestroyTreeTraitsE((NativeStd.TreeTraitsE*)tree);
    }

    internal static unsafe void DestroyTreeTraitsA(NativeStd.TreeTraitsA* tree)
    {
        DestroyAqx((NativeStd.TreeBaseA4*)tree);
    }

    internal static unsafe void DestroyTreeTraitsB(NativeStd.TreeTraitsB* tree)
    {
        DestroyAqy((NativeStd.TreeBaseB4*)tree);
    }

    internal static unsafe void DestroyTreeTraitsC(NativeStd.TreeTraitsC* tree)
    {
        DestroyAqz((NativeStd.TreeBaseC4*)tree);
    }

    internal static unsafe void DestroyTreeTraitsD(NativeStd.TreeTraitsD* tree)
    {
        DestroyAra((NativeStd.TreeBaseD4*)tree);
    }

    internal static unsafe void DestroyTreeTraitsE(NativeStd.TreeTraitsE* tree)
    {
        DestroyArb((NativeStd.TreeBaseE4*)tree);
    }

    internal static unsafe void DestroyAqx(NativeStd.TreeBaseA4* tree)
    {
        DestroyTreeBaseA5((NativeStd.TreeBaseA5*)tree);
    }

    internal static unsafe void DestroyAqy(NativeStd.TreeBaseB4* tree)
    {
        DestroyTreeBaseB5((NativeStd.TreeBaseB5*)tree);
    }

    internal static unsafe void DestroyAqz(NativeStd.TreeBaseC4* tree)
    {
        DestroyTreeBaseC5((NativeStd.TreeBaseC5*)tree);
    }

    internal static unsafe void DestroyAra(NativeStd.TreeBaseD4* tree)
    {
        DestroyTreeBaseD5((NativeStd.TreeBaseD5*)tree);
    }

    internal static unsafe void DestroyArb(NativeStd.TreeBaseE4* tree)
    {
        DestroyTreeBaseE5((NativeStd.TreeBaseE5*)tree);
    }

    internal static unsafe void ClearMapOverlays(NativeStd.ChangeAllocator* changes)
    {
        // The pointers at bytes 12, 16 and 20 mark the first element, one past the last element,
        // and the end of storage.
        map.OverlayChangeInfo_t** first = (map.OverlayChangeInfo_t**)((byte*)changes + 12);
        map.OverlayChangeInfo_t** last = (map.OverlayChangeInfo_t**)((byte*)changes + 16);
        map.OverlayChangeInfo_t** end = (map.OverlayChangeInfo_t**)((byte*)changes + 20);
        if (*first != null)
        {
            ClearOverlayRange(changes, *first, *last);
            // Elements in [first, last) are destroyed first. The storage is then freed with a
            // count of (end - first) >> 5, which is the byte span divided by 32; for example, 96
            // bytes gives a count of 3.
            DeallocateOverlayNodes((NativeStd.AllocatorRef*)((byte*)changes + 8), *first, (uint)(((byte*)*end - (byte*)*first) >> 5));
        }
        *first = null;
        *last = null;
        *end = null;
    }

    /// <summary>
    /// A node's link slots are the pointer fields at bytes 0, 4 and 8; the nodes of trees B to E
    /// use the same layout.
    /// </summary>
    internal static unsafe NativeStd.TreeTraitsA._Node** TreeNodeLeftLinkSlot(NativeStd.TreeTraitsA._Node* node)
    {
        return (NativeStd.TreeTraitsA._Node**)node;
    }

    internal static unsafe NativeStd.TreeTraitsA._Node** WordTreeNodeParentLinkA(NativeStd.TreeTraitsA._Node* node)
    {
        return (NativeStd.TreeTraitsA._Node**)((byte*)node + 4);
    }

    internal static unsafe NativeStd.TreeTraitsA._Node** TreeNodeRightLinkSlot(NativeStd.TreeTraitsA._Node* node)
    {
        return (NativeStd.TreeTraitsA._Node**)((byte*)node + 8);
    }

    internal static unsafe NativeStd.TreeMapA.iterator* BeginIterator(NativeStd.TreeMapA* tree, NativeStd.TreeMapA.iterator* result)
    {
        // Begin starts at the leftmost node, while End uses the head node stored at byte 24 of the
        // tree. ResetMapBuckets sets leftmost to the head, so Begin equals End on an emptied map.
        InitIteratorA(result, *LeftmostA(tree), tree);
        return result;
    }

    internal static unsafe NativeStd.TreeMapA.iterator* EndIterator(NativeStd.TreeMapA* tree, NativeStd.TreeMapA.iterator* result)
    {
        InitIteratorA(result, *(NativeStd.TreeTraitsA._Node**)((byte*)tree + 24), tree);
        return result;
    }

    internal static unsafe void DeallocateNode(NativeStd.NodeAllocator2* allocator, NativeStd.TreeTraitsA._Node* node, uint count)
    {
        // Frees a single node; count is not read.
        delete(node);
    }

    internal static unsafe void DestroyNodeRef(NativeStd.NodeConstructor* constructor, NativeStd.TreeTraitsA._Node** node)
    {
        ReleaseNodeHeadA((global::NativeStd.TreeMapNodesA._Node**)(node));
    }

    internal static unsafe NativeStd.TreeTraitsB._Node** WordTreeNodeLeftLinkB(NativeStd.TreeTraitsB._Node* node)
    {
        return (NativeStd.TreeTraitsB._Node**)node;
    }

    internal static unsafe NativeStd.TreeTraitsB._Node** WordTreeNodeParentLinkB(NativeStd.TreeTraitsB._Node* node)
    {
        return (NativeStd.TreeTraitsB._Node**)((byte*)node + 4);
    }

    internal static unsafe NativeStd.TreeTraitsB._Node** WordTreeNodeRightLinkB(NativeStd.TreeTraitsB._Node* node)
    {
        return (NativeStd.TreeTraitsB._Node**)((byte*)node + 8);
    }

    internal static unsafe NativeStd.TreeMapB.iterator* BeginTreeMapBIterator(NativeStd.TreeMapB* tree, NativeStd.TreeMapB.iterator* result)
    {
        // Same begin and end scheme as map A: leftmost node for Begin, head node at byte 24 for
        // End. Maps C to E repeat it.
        InitIteratorB(result, *LeftmostB(tree), tree);
        return result;
    }

    internal static unsafe NativeStd.TreeMapB.iterator* EndTreeMapBIterator(NativeStd.TreeMapB* tree, NativeStd.TreeMapB.iterator* result)
    {
        InitIteratorB(result, *(NativeStd.TreeTraitsB._Node**)((byte*)tree + 24), tree);
        return result;
    }

    internal static unsafe void DeallocateNodeArk(NativeStd.NodeAllocatorB* allocator, NativeStd.TreeTraitsB._Node* node, uint count)
    {
        delete(node);
    }

    internal static unsafe void DestroyNodeRefArl(NativeStd.NodeConstructorB* constructor, NativeStd.TreeTraitsB._Node** node)
    {
        ReleaseNodeHeadB((global::NativeStd.TreeMapNodesB._Node**)(node));
    }

    internal static unsafe NativeStd.TreeTraitsC._Node** WordTreeNodeLeftLinkC(NativeStd.TreeTraitsC._Node* node)
    {
        return (NativeStd.TreeTraitsC._Node**)node;
    }

    internal static unsafe NativeStd.TreeTraitsC._Node** WordTreeNodeParentLinkC(NativeStd.TreeTraitsC._Node* node)
    {
        return (NativeStd.TreeTraitsC._Node**)((byte*)node + 4);
    }

    internal static unsafe NativeStd.TreeTraitsC._Node** WordTreeNodeRightLinkC(NativeStd.TreeTraitsC._Node* node)
    {
        return (NativeStd.TreeTraitsC._Node**)((byte*)node + 8);
    }

    internal static unsafe NativeStd.TreeMapC.iterator* BeginTreeMapCIterator(NativeStd.TreeMapC* tree, NativeStd.TreeMapC.iterator* result)
    {
        InitIteratorC(result, *LeftmostC(tree), tree);
        return result;
    }

    internal static unsafe NativeStd.TreeMapC.iterator* EndTreeMapCIterator(NativeStd.TreeMapC* tree, NativeStd.TreeMapC.iterator* result)
    {
        InitIteratorC(result, *(NativeStd.TreeTraitsC._Node**)((byte*)tree + 24), tree);
        return result;
    }

    internal static unsafe void DeallocateNodeArm(NativeStd.NodeAllocatorC* allocator, NativeStd.TreeTraitsC._Node* node, uint count)
    {
        delete(node);
    }

    internal static unsafe void DestroyNodeRefArn(NativeStd.NodeConstructorC* constructor, NativeStd.TreeTraitsC._Node** node)
    {
        ReleaseNodeHeadC((global::NativeStd.TreeMapNodesC._Node**)(node));
    }

    internal static unsafe NativeStd.TreeTraitsD._Node** WordTreeNodeLeftLinkD(NativeStd.TreeTraitsD._Node* node)
    {
        return (NativeStd.TreeTraitsD._Node**)node;
    }

    internal static unsafe NativeStd.TreeTraitsD._Node** WordTreeNodeParentLinkD(NativeStd.TreeTraitsD._Node* node)
    {
        return (NativeStd.TreeTraitsD._Node**)((byte*)node + 4);
    }

    internal static unsafe NativeStd.TreeTraitsD._Node** WordTreeNodeRightLinkD(NativeStd.TreeTraitsD._Node* node)
    {
        return (NativeStd.TreeTraitsD._Node**)((byte*)node + 8);
    }

    internal static unsafe NativeStd.TreeMapD.iterator* BeginTreeMapDIterator(NativeStd.TreeMapD* tree, NativeStd.TreeMapD.iterator* result)
    {
        InitIteratorD(result, *LeftmostD(tree), tree);
        return result;
    }

    internal static unsafe NativeStd.TreeMapD.iterator* EndTreeMapDIterator(NativeStd.TreeMapD* tree, NativeStd.TreeMapD.iterator* result)
    {
        InitIteratorD(result, *(NativeStd.TreeTraitsD._Node**)((byte*)tree + 24), tree);
        return result;
    }

    internal static unsafe void DeallocateNodeAro(NativeStd.NodeAllocatorD* allocator, NativeStd.TreeTraitsD._Node* node, uint count)
    {
        delete(node);
    }

    internal static unsafe void DestroyNodeRefArp(NativeStd.NodeConstructorD* constructor, NativeStd.TreeTraitsD._Node** node)
    {
        ReleaseNodeHeadD((global::NativeStd.TreeMapNodesD._Node**)(node));
    }

    internal static unsafe NativeStd.TreeTraitsE._Node** WordTreeNodeLeftLinkE(NativeStd.TreeTraitsE._Node* node)
    {
        return (NativeStd.TreeTraitsE._Node**)node;
    }

    internal static unsafe NativeStd.TreeTraitsE._Node** WordTreeNodeParentLinkE(NativeStd.TreeTraitsE._Node* node)
    {
        return (NativeStd.TreeTraitsE._Node**)((byte*)node + 4);
    }

    internal static unsafe NativeStd.TreeTraitsE._Node** WordTreeNodeRightLinkE(NativeStd.TreeTraitsE._Node* node)
    {
        return (NativeStd.TreeTraitsE._Node**)((byte*)node + 8);
    }

    internal static unsafe NativeStd.TreeMapE.iterator* BeginTreeMapEIterator(NativeStd.TreeMapE* tree, NativeStd.TreeMapE.iterator* result)
    {
        InitIteratorE(result, *LeftmostE(tree), tree);
        return result;
    }

    internal static unsafe NativeStd.TreeMapE.iterator* EndTreeMapEIterator(NativeStd.TreeMapE* tree, NativeStd.TreeMapE.iterator* result)
    {
        InitIteratorE(result, *(NativeStd.TreeTraitsE._Node**)((byte*)tree + 24), tree);
        return result;
    }

    internal static unsafe void DeallocateNodeArq(NativeStd.NodeAllocatorE* allocator, NativeStd.TreeTraitsE._Node* node, uint count)
    {
        delete(node);
    }

    internal static unsafe void DestroyNodeRefArr(NativeStd.NodeConstructorE* constructor, NativeStd.TreeTraitsE._Node** node)
    {
        ReleaseNodeHeadE((global::NativeStd.TreeMapNodesE._Node**)(node));
    }

    internal static unsafe void ClearOverlayRange(NativeStd.ChangeAllocator* changes, map.OverlayChangeInfo_t* first, map.OverlayChangeInfo_t* last)
    {
        // Destroys each element in [first, last) using the allocator at byte 8 of the change
        // vector. ClearMapOverlays calls it before freeing the storage.
        DestroyOverlayRange(first, last, (NativeStd.AllocatorRef*)((byte*)changes + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe void DeallocateOverlayNodes(NativeStd.AllocatorRef* allocator, map.OverlayChangeInfo_t* pointer, uint count)
    {
        // Frees the block starting at pointer; count is not read.
        delete(pointer);
    }

    internal static unsafe void ResetMapBuckets(NativeStd.TreeMapA* tree)
    {
        // Empties map A but keeps its head node. The head is read from byte 24, and the subtree
        // under the current root is erased while the root pointer still leads to it, since the
        // root is the only path to the nodes being freed. Afterwards root, leftmost and rightmost
        // all point at the head and the uint at byte 28 is zeroed, which is what makes
        // BeginIterator and EndIterator meet.
        NativeStd.TreeTraitsA._Node* head = *(NativeStd.TreeTraitsA._Node**)((byte*)tree + 24);
        EraseSubtreeA(tree, *RootA(tree));
        *RootA(tree) = head;
        *(uint*)((byte*)tree + 28) = 0u;
        *LeftmostA(tree) = head;
        *RightmostA(tree) = head;
    }
}
