/*
 * Low-level helpers that work on native memory through fixed byte offsets: element and record
 * assignment and swapping, checked vector and set iterators, owning pointer slots for credentials,
 * storers and login controllers, Win32 handle and critical-section wrappers, and GCHandle slots
 * that hold the two login dialogs. Most methods cast a struct pointer, read or write a 4-byte
 * field at a fixed offset, or forward to another helper, so the layouts assumed here must stay in
 * step with one another. Ownership transfers work by read-and-zero, which leaves the source slot
 * empty. Each dialog slot must be allocated through SetAuthDialog or SetDisplayNameDialog before
 * it is read, replaced or closed, because every access converts the stored value back into a
 * GCHandle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Copies an element member by member. The record part occupies the first 32 bytes, and the
    /// pointer holder sits at offset 32, which matches the 40-byte stride used by UninitCopyRange
    /// and MoveBackwardRange. Returns target so calls can be chained, like an assignment operator.
    /// </summary>
    internal static unsafe NativeStd.ElementNode* AssignElement(NativeStd.ElementNode* target, NativeStd.ElementNode* source) {
        AssignRecord((NativeStd.RecordNode*)target, (NativeStd.RecordNode*)source);
        AssignPointerHolder((Globals.GloTrackBuffer*)((byte*)target + 32), (Globals.GloTrackBuffer*)((byte*)source + 32));
        return target;
    }

    /// <summary>
    /// Assigns a record as a native string at offset 0 followed by a 4-byte value at offset 28.
    /// SwapRecordsIfDistinct uses the same two fields, so a change to the layout has to be made in
    /// both places.
    /// </summary>
    internal static unsafe NativeStd.RecordNode* AssignRecord(NativeStd.RecordNode* target, NativeStd.RecordNode* source) {
        CopyNativeStringValue((NativeStd.NativeString*)target, (NativeStd.NativeString*)source);
        *(int*)((byte*)target + 28) = *(int*)((byte*)source + 28);
        return target;
    }

    /// <summary>
    /// The slot argument is ignored. Only the destination and source pointers are passed on to
    /// ConstructFileTypeElementCopy, which is why UninitCopyRange passes null for it.
    /// </summary>
    internal static unsafe void ConstructSlot(NativeStd.ElementSlot* slot, NativeStd.ElementNode* _Ptr, NativeStd.ElementNode* _Val) {
        ConstructFileTypeElementCopy(_Ptr, _Val);
    }

    /// <summary>
    /// Shares the pointee rather than copying it. The 4-byte pointer at offset 4 of rhs is passed
    /// to ReplacePointee, which leaves rhs unchanged.
    /// </summary>
    internal static unsafe Globals.GloTrackBuffer* AssignPointerHolder(Globals.GloTrackBuffer* holder, Globals.GloTrackBuffer* rhs) {
        ReplacePointee(holder, (gfi.Database_t*)(*(int*)((byte*)rhs + 4)));
        return holder;
    }

    /// <summary>
    /// Does nothing when the new pointee equals the current one. This prevents releasing a pointee
    /// that is about to be stored again, for example when a holder is assigned to itself through
    /// AssignPointerHolder.
    /// </summary>
    internal static unsafe void ReplacePointee(Globals.GloTrackBuffer* holder, gfi.Database_t* aPointee) {
        if (*(int*)((byte*)holder + 4) != (int)aPointee) {
            if (*(int*)((byte*)holder + 4) != 0) {
                // A non-null old pointee is passed, offset by 8, to ReleaseCountedReference before it is replaced.
                ReleaseReference(*(int*)((byte*)holder + 4) + 8);
            }
            *(int*)((byte*)holder + 4) = (int)aPointee;
            // Runs only after offset 4 already holds the new pointer, so ReleaseGloTrackBuffer
            // sees the updated holder.
            ReleaseGloTrackBuffer(holder);
        }
    }

    /// <summary>
    /// The tag argument only selects this overload. The iterator's first 4 bytes are reinterpreted
    /// as the element pointer and returned unchanged.
    /// </summary>
    internal static unsafe NativeStd.ElementNode* ReadIteratorBase(NativeStd.ElementNode** _It, NativeStd._Unchanged_checked_iterator_base_type_tag tag) {
        NativeStd.ElementNode* node = (NativeStd.ElementNode*)(*(int*)_It);
        return node;
    }

    /// <summary>
    /// Constructs copies element by element from [_First, _Last) into _Dest in 40-byte steps. An empty range
    /// writes nothing and returns _Dest unchanged.
    /// </summary>
    internal static unsafe NativeStd.ElementNode* UninitCopyRange(NativeStd.ElementNode* _First, NativeStd.ElementNode* _Last, NativeStd.ElementNode* _Dest, NativeStd.forward_iterator_tag category, NativeStd._Nonscalar_ptr_iterator_tag pointerCategory, NativeStd._Range_checked_iterator_tag checkedTag) {
        // Both pointers move forward together. If _Last cannot be reached from _First in whole
        // 40-byte steps, the loop never terminates, so callers must pass a range built from the
        // same array.
        while (_First != _Last) {
            ConstructSlot(null, _Dest, _First);
            _Dest = (NativeStd.ElementNode*)((byte*)_Dest + 40);
            _First = (NativeStd.ElementNode*)((byte*)_First + 40);
        }
        return _Dest;
    }

    /// <summary>
    /// Walks both ranges from their ends toward the front and swaps rather than copies. It returns
    /// the new start of the destination: moving 3 elements with _Dest at address 1120 leaves _Dest
    /// at 1000 (1120 − 3×40). Working backward lets a destination that overlaps the source further
    /// right be filled before its old contents are needed. After the call, each source slot holds
    /// what its destination slot held before.
    /// </summary>
    internal static unsafe NativeStd.ElementNode* MoveBackwardRange(NativeStd.ElementNode* _First, NativeStd.ElementNode* _Last, NativeStd.ElementNode* _Dest, NativeStd.forward_iterator_tag category, NativeStd._Swap_move_tag moveTag, NativeStd._Range_checked_iterator_tag checkedTag) {
        while (_First != _Last) {
            _Last = (NativeStd.ElementNode*)((byte*)_Last - 40);
            _Dest = (NativeStd.ElementNode*)((byte*)_Dest - 40);
            SwapElements(_Dest, _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// SwapElements, SwapElementsUnchecked, SwapRecordsRelay, SwapRecordsUnchecked,
    /// SwapPointerHolders and SwapFileTypesRelay all forward without adding checks. The only guards
    /// are the self-swap tests in the IfDistinct methods and in SwapFileTypes.
    /// </summary>
    internal static unsafe void SwapElements(NativeStd.ElementNode* _Left, NativeStd.ElementNode* _Right) {
        SwapElementsUnchecked(_Left, _Right);
    }

    internal static unsafe void SwapElementsUnchecked(NativeStd.ElementNode* _Left, NativeStd.ElementNode* _Right) {
        SwapElementsIfDistinct(_Left, _Right);
    }

    /// <summary>
    /// Identical pointers skip all work. Otherwise the record part and the pointer holder at offset
    /// 32 are swapped separately, mirroring the split used in AssignElement.
    /// </summary>
    internal static unsafe void SwapElementsIfDistinct(NativeStd.ElementNode* _Left, NativeStd.ElementNode* _Right) {
        if (_Left != _Right) {
            SwapRecordsRelay((NativeStd.RecordNode*)_Left, (NativeStd.RecordNode*)_Right);
            SwapPointerHolders((Globals.GloTrackBuffer*)((byte*)_Left + 32), (Globals.GloTrackBuffer*)((byte*)_Right + 32));
        }
    }

    internal static unsafe void SwapRecordsRelay(NativeStd.RecordNode* _Left, NativeStd.RecordNode* _Right) {
        SwapRecordsUnchecked(_Left, _Right);
    }

    internal static unsafe void SwapPointerHolders(Globals.GloTrackBuffer* _Left, Globals.GloTrackBuffer* _Right) {
        SwapDatabaseHolderPointees(_Left, _Right);
    }

    internal static unsafe void SwapRecordsUnchecked(NativeStd.RecordNode* _Left, NativeStd.RecordNode* _Right) {
        SwapRecordsIfDistinct(_Left, _Right);
    }

    /// <summary>
    /// The native string at offset 0 and the 4-byte file type at offset 28 are exchanged
    /// independently. Bytes in between are not touched.
    /// </summary>
    internal static unsafe void SwapRecordsIfDistinct(NativeStd.RecordNode* _Left, NativeStd.RecordNode* _Right) {
        if (_Left != _Right) {
            SwapNativeStrings((NativeStd.NativeString*)_Left, (NativeStd.NativeString*)_Right);
            SwapFileTypesRelay((gdx.FileType_t*)((byte*)_Left + 28), (gdx.FileType_t*)((byte*)_Right + 28));
        }
    }

    internal static unsafe void SwapFileTypesRelay(gdx.FileType_t* _Left, gdx.FileType_t* _Right) {
        SwapFileTypes(_Left, _Right);
    }

    /// <summary>
    /// Exchanges the 4-byte value through a temporary. With equal pointers nothing is written,
    /// although the exchange would leave the value unchanged anyway.
    /// </summary>
    internal static unsafe void SwapFileTypes(gdx.FileType_t* _Left, gdx.FileType_t* _Right) {
        if (_Left != _Right) {
            int saved = *(int*)_Left;
            *(int*)_Left = *(int*)_Right;
            *(int*)_Right = saved;
        }
    }

    /// <summary>
    /// Only the holder embedded at offset 8 of the iterator is destructed. Nothing else in the
    /// iterator is released.
    /// </summary>
    internal static unsafe void ReleaseBufferIterator(NativeStd.BufferIterator* iterator) {
        DestructDatabaseHolder((Globals.GloTrackBuffer*)((byte*)iterator + 8));
    }

    internal static unsafe void ReleaseOwnedHandle(Globals.TreeMoveSource* source) {
        ReleaseStorage((NativeStd.HandleStorage*)source);
    }

    /// <summary>
    /// Reads the count stored at offset 28 of the container. It is not derived from begin and end
    /// pointers, unlike GetPersonCount and GetTextCount.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsContainerEmpty(NativeStd.Container2* container) {
        bool isEmpty = GetContainerCount(container) == 0u;
        return isEmpty;
    }

    /// <summary>
    /// The begin pointer is read from offset 12 of the container, and InitIteratorChecked attaches
    /// the iterator to that same container so later comparisons and steps can be validated.
    /// </summary>
    internal static unsafe NativeStd.IteratorHolder* MakeBeginIterator(NativeStd.ContainerBase* container, NativeStd.IteratorHolder* result) {
        InitIteratorHolder(result, (NativeStd.ElementPointer*)(*(int*)((byte*)container + 12)), (NativeStd._Container_base_aux*)container);
        return result;
    }

    /// <summary>
    /// The end pointer comes from offset 16. InitIteratorChecked accepts a pointer equal to end, so
    /// this iterator is valid, but DereferenceIterator and AdvanceIterator reject it.
    /// </summary>
    internal static unsafe NativeStd.IteratorHolder* MakeEndIterator(NativeStd.ContainerBase* container, NativeStd.IteratorHolder* result) {
        InitIteratorHolder(result, (NativeStd.ElementPointer*)(*(int*)((byte*)container + 16)), (NativeStd._Container_base_aux*)container);
        return result;
    }

    /// <summary>
    /// Stores the raw pointer through SetRawPointer without releasing any previous one. Call
    /// ReleaseOwnedHandle first if the slot may already own a record.
    /// </summary>
    internal static unsafe Globals.TreeMoveSource* SetOwnedPointer(Globals.TreeMoveSource* source, NativeStd.NativeRecord* aPtr) {
        SetRawPointer((NativeStd.HandleStorage*)source, aPtr);
        return source;
    }

    /// <summary>
    /// A null slot is a no-op. A non-null record goes to DeleteVectorBuffer with flag 1, the same
    /// flag DestroyCredentials uses to free memory after destruction. The slot itself is left as it
    /// is.
    /// </summary>
    internal static unsafe void ReleaseStorage(NativeStd.HandleStorage* storage) {
        NativeStd.NativeRecord* record = (NativeStd.NativeRecord*)(*(int*)storage);
        if (record != null) {
            DeleteVectorBuffer(record, 1u);
        }
    }

    internal static unsafe NativeStd.ElementPointer* GetCurrentIterator(NativeStd.IteratorHolder* holder) {
        NativeStd.ElementPointer* pointer = GetIteratorPointer(holder);
        return pointer;
    }

    internal static unsafe NativeStd.IteratorHolder* IncrementIteratorHolder(NativeStd.IteratorHolder* holder) {
        AdvanceIterator((NativeStd.IteratorBase3*)holder);
        return holder;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(NativeStd.IteratorBase3* iterator, NativeStd.IteratorBase3* _Right) {
        bool notEqual = !IteratorEquals(iterator, _Right);
        return notEqual;
    }

    /// <summary>
    /// Returns the 4-byte value at offset 28 read as unsigned, so a stored negative value would
    /// show up as a very large count.
    /// </summary>
    internal static unsafe uint GetContainerCount(NativeStd.Container2* container) {
        uint count = (uint)(*(int*)((byte*)container + 28));
        return count;
    }

    internal static unsafe NativeStd.HandleStorage* SetRawPointer(NativeStd.HandleStorage* storage, NativeStd.NativeRecord* _Ptr) {
        *(int*)storage = (int)_Ptr;
        return storage;
    }

    /// <summary>
    /// Validation, container attachment and pointer storage all happen in InitIteratorChecked. This
    /// wrapper only changes the pointer type and returns the holder.
    /// </summary>
    internal static unsafe NativeStd.IteratorHolder* InitIteratorHolder(NativeStd.IteratorHolder* holder, NativeStd.ElementPointer* _Ptr, NativeStd._Container_base_aux* _Pvector) {
        InitIteratorChecked((NativeStd.IteratorBase3*)holder, _Ptr, _Pvector);
        return holder;
    }

    internal static unsafe NativeStd.ElementPointer* GetIteratorPointer(NativeStd.IteratorHolder* holder) {
        NativeStd.ElementPointer* pointer = DereferenceIterator((NativeStd.IteratorBase3*)holder);
        return pointer;
    }

    /// <summary>
    /// Two checks come before the step: the iterator must be attached to a container, and its
    /// current pointer must lie before the container's end at offset 16. Each step adds 44 bytes.
    /// Example: with begin 1000 and end 1088, advancing from 1044 gives 1088 (end), and advancing
    /// again fails the bound check and reaches _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe NativeStd.IteratorBase3* AdvanceIterator(NativeStd.IteratorBase3* iterator) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((byte*)iterator + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)iterator + 4) += 44;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(NativeStd.IteratorBase3* iterator, NativeStd.IteratorBase3* _Right) {
        // Comparing iterators from different containers, or an iterator with no container, is
        // reported through _invalid_parameter_noinfo before the pointers at offset 4 are compared.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        bool equal = *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
        return equal;
    }

    /// <summary>
    /// The auxiliary part is reset first, so an iterator that was previously attached does not keep
    /// its old container. The pointer must satisfy begin ≤ _Ptr ≤ end, using the fields at offsets
    /// 12 and 16 of _Pvector, with unsigned comparisons. The end position itself is therefore
    /// allowed.
    /// </summary>
    internal static unsafe NativeStd.IteratorBase3* InitIteratorChecked(NativeStd.IteratorBase3* iterator, NativeStd.ElementPointer* _Ptr, NativeStd._Container_base_aux* _Pvector) {
        ResetIteratorWrapper((NativeStd.IteratorWrapper2*)iterator);
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16))) {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((byte*)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Applies the same attachment and bound checks as AdvanceIterator but leaves the iterator
    /// unmoved. Both the begin position and any interior element can be dereferenced; end cannot.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* DereferenceIterator(NativeStd.IteratorBase3* iterator) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((byte*)iterator + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))) {
            _invalid_parameter_noinfo();
        }
        NativeStd.ElementPointer* pointer = (NativeStd.ElementPointer*)(*(int*)((byte*)iterator + 4));
        return pointer;
    }

    internal static unsafe NativeStd.IteratorWrapper2* ResetIteratorWrapper(NativeStd.IteratorWrapper2* wrapper) {
        ResetIteratorAux((NativeStd.IteratorAux*)wrapper);
        return wrapper;
    }

    internal static unsafe NativeStd.IteratorAux* ResetIteratorAux(NativeStd.IteratorAux* aux) {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aux);
        return aux;
    }

    /// <summary>
    /// Mutable and const iterators share one layout, so both reading the value and stepping forward
    /// go through the const-iterator routines.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetIteratorValue2(NativeStd.Container2.iterator* iterator) {
        NativeStd.NativeString* value = GetConstIteratorValue((NativeStd.Container2.const_iterator*)iterator);
        return value;
    }

    internal static unsafe NativeStd.Container2.iterator* IncrementContainerIterator(NativeStd.Container2.iterator* iterator) {
        StepStringSetIterator((NativeStd.Container2.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe NativeStd.DateValue* ResetDateValue(NativeStd.DateValue* date) {
        ResetDateValueIteratorBase((NativeStd.DateBase*)date);
        return date;
    }

    /// <summary>
    /// Copies only the first 4 bytes of each argument. The pair stores the string pointer value,
    /// not the characters it points to, so the pair stays valid only while that string lives.
    /// </summary>
    internal static unsafe NativeStd.ValuePair* SetValuePair(NativeStd.ValuePair* pair, char** _Val1, gdx.FileType_t* _Val2) {
        *(int*)pair = *(int*)_Val1;
        *(int*)((byte*)pair + 4) = *(int*)_Val2;
        return pair;
    }

    /// <summary>
    /// Rejects a detached iterator and the node equal to the 4-byte value at offset 24 of its
    /// container. Only then is the node pointer at offset 4 resolved through GetStringSetNodeValue.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetConstIteratorValue(NativeStd.Container2.const_iterator* iterator) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator)) {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24)) {
            _invalid_parameter_noinfo();
        }
        NativeStd.NativeString* value = GetStringSetNodeValue(*(int*)((byte*)iterator + 4));
        return value;
    }

    /// <summary>
    /// Returns a pointer into the device object itself, at offset 104. It stays valid only as long
    /// as the device does.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetMtpSecondaryField(gdx.DorlerenMtpDevice_t* device) {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((byte*)device + 104);
        return field;
    }

    /// <summary>
    /// Shifts the model value down by one before the switch, so model 4 becomes case 3 and maps to
    /// CarDevice. Models 1 and 6 share one icon, and models 2 and 9 share another. Model 3 (case
    /// 2), model 5 (case 4), 0, and any value above 9 fall through to eMassStorage.
    /// </summary>
    internal static bc.Device_t.IconType_t MapDeviceIcon(gdx.DorlerenXmlDevice_t.DeviceModelType_t aDeviceType) {
        bc.Device_t.IconType_t icon;
        int modelIndex = (int)aDeviceType;
        modelIndex = modelIndex - 1;
        switch (modelIndex) {
            case 0: icon = bc.Device_t.IconType_t.eColorado;
            break;
            case 1: icon = bc.Device_t.IconType_t.eChartplotter;
            break;
            case 3: icon = bc.Device_t.IconType_t.CarDevice;
            break;
            case 5: icon = bc.Device_t.IconType_t.eColorado;
            break;
            case 6: icon = bc.Device_t.IconType_t.Motorbike;
            break;
            case 7: icon = bc.Device_t.IconType_t.eRecHandheld;
            break;
            case 8: icon = bc.Device_t.IconType_t.eChartplotter;
            break;
            default: icon = bc.Device_t.IconType_t.eMassStorage;
            break;
        }
        return icon;
    }

    internal static unsafe void ReleaseLockHandle(thr.LockHandle* handle) {
        DestructScopedLock((thr.LockBase*)handle);
    }

    /// <summary>
    /// The event is closed through its handle field, so the same -1 check and reset in
    /// CloseHandleIfValid apply.
    /// </summary>
    internal static unsafe void CloseEventHandle(win.Event_t* evt) {
        CloseHandleIfValid((win.Handle_t*)evt);
    }

    /// <summary>
    /// Overwrites the stored value without closing the handle it held before.
    /// </summary>
    internal static unsafe win.Handle_t* SetNativeHandle(win.Handle_t* handle, void** aHandle) {
        *(int*)handle = *(int*)aHandle;
        return handle;
    }

    internal static unsafe uint GetDurationValue(win.Duration_t* duration) {
        uint value = (uint)(*(int*)duration);
        return value;
    }

    /// <summary>
    /// Thin wrappers over the Win32 critical-section calls. Each ExitCriticalSection must be
    /// matched by an earlier EnterCriticalSection2 on the same thread, as Win32 requires.
    /// </summary>
    internal static unsafe void ExitCriticalSection(win.CriticalSection_t* section) {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)section);
    }

    internal static unsafe void EnterCriticalSection2(win.CriticalSection_t* section) {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)section);
    }

    /// <summary>
    /// -1 is treated as "no handle". Writing -1 after CloseHandle makes a second call a no-op
    /// instead of closing the same value twice.
    /// </summary>
    internal static unsafe void CloseHandleIfValid(win.Handle_t* handle) {
        if (*(int*)handle != -1) {
            CloseHandle((void*)(*(int*)handle));
            *(int*)handle = -1;
        }
    }

    internal static unsafe void ClearStorer(bc.GcsCredentialsStorer_t* storer) {
    }

    internal static unsafe void StoreCredentials(bc.GcsCredentialsStorer_t* storer, gcs.Credentials_t* credentials) {
    }

    internal static unsafe void ReleaseStorerHolder(Globals.StorerHolder* holder) {
        DestructStorerPointer((NativeStd.StorerPointer*)holder);
    }

    internal static unsafe void DisposeStorer(bc.GcsCredentialsStorer_t* storer) {
        DestructCredentialsStorerIntf((gcs.CredentialsStorerIntf_t*)storer);
    }

    /// <summary>
    /// Zero means empty. HasCredentials and ReleaseCredentials both rely on this.
    /// </summary>
    internal static unsafe Globals.CredentialsHolder* InitCredentialsHolder(Globals.CredentialsHolder* holder) {
        *(int*)holder = 0;
        return holder;
    }

    internal static unsafe void ResetCredentialsHolder(Globals.CredentialsHolder* holder) {
        ReleaseCredentials(holder);
    }

    internal static unsafe Globals.CredentialsHolder* AssignCredentials(Globals.CredentialsHolder* holder, gcs.Credentials_t* rhs) {
        AssignCredentialsToHolder(holder, rhs);
        return holder;
    }

    internal static unsafe Globals.StorerHolder* SetStorer(Globals.StorerHolder* holder, gcs.CredentialsStorerIntf_t* aPtr) {
        SetStorerPointer((NativeStd.StorerPointer*)holder, aPtr);
        return holder;
    }

    /// <summary>
    /// Transfers ownership: TakeStorer zeroes aPtr's slot, so afterwards only holder refers to the
    /// storer. Any storer holder owned before is overwritten, not released.
    /// </summary>
    internal static unsafe Globals.StorerHolder* SetStorerFromHolder(Globals.StorerHolder* holder, Globals.StorerHolder* aPtr) {
        SetStorerPointer((NativeStd.StorerPointer*)holder, TakeStorer(aPtr));
        return holder;
    }

    /// <summary>
    /// Unlike SetStorer, which writes the slot directly, this path goes through
    /// ReplaceCredentialsStorerPointer.
    /// </summary>
    internal static unsafe void ResetStorer(Globals.StorerHolder* holder, gcs.CredentialsStorerIntf_t* aPtr) {
        ReplaceCredentialsStorerPointer((NativeStd.StorerPointer*)holder, aPtr);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCredentials(Globals.CredentialsHolder* holder) {
        bool hasValue = *(int*)holder != 0;
        return hasValue;
    }

    /// <summary>
    /// With flag 1, DestroyCredentials both destructs and frees the object. Zeroing afterwards
    /// makes a repeated call a no-op and makes HasCredentials return false.
    /// </summary>
    internal static unsafe void ReleaseCredentials(Globals.CredentialsHolder* holder) {
        gcs.Credentials_t* credentials = (gcs.Credentials_t*)(*(int*)holder);
        if (credentials != null) {
            DestroyCredentials(credentials, 1u);
        }
        *(int*)holder = 0;
    }

    internal static unsafe gcs.CredentialsStorerIntf_t* TakeStorer(Globals.StorerHolder* holder) {
        gcs.CredentialsStorerIntf_t* storer = ExtractStorer((NativeStd.StorerPointer*)holder);
        return storer;
    }

    internal static unsafe NativeStd.StorerPointer* SetStorerPointer(NativeStd.StorerPointer* pointer, gcs.CredentialsStorerIntf_t* _Ptr) {
        *(int*)pointer = (int)_Ptr;
        return pointer;
    }

    /// <summary>
    /// Copies in layout order: login part at 0, token part at 56, a native string at 112 and the
    /// marine part at 140. Each part is two native strings 28 bytes apart, the same spacing used by
    /// records.
    /// </summary>
    internal static unsafe gcs.Credentials_t* AssignCredentialsCopy(gcs.Credentials_t* target, gcs.Credentials_t* source) {
        AssignLoginCredentials((gcs.LoginCredentials_t*)target, (gcs.LoginCredentials_t*)source);
        AssignTokenCredentials((gcs.TokenCredentials_t*)((byte*)target + 56), (gcs.TokenCredentials_t*)((byte*)source + 56));
        CopyNativeStringValue((NativeStd.NativeString*)((byte*)target + 112), (NativeStd.NativeString*)((byte*)source + 112));
        AssignMarinePoiCredentials((gcs.MarinePoiCredentials_t*)((byte*)target + 140), (gcs.MarinePoiCredentials_t*)((byte*)source + 140));
        return target;
    }

    /// <summary>
    /// Bit 0 of flags decides whether memory is freed after the destructor. Passing 0 only
    /// destructs, for objects stored in place. The original pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* DestroyCredentials(gcs.Credentials_t* credentials, uint flags) {
        DestructCredentials(credentials);
        if ((flags & 1u) != 0u) {
            delete((void*)credentials);
        }
        void* result = (void*)credentials;
        return result;
    }

    internal static unsafe gcs.LoginCredentials_t* AssignLoginCredentials(gcs.LoginCredentials_t* target, gcs.LoginCredentials_t* source) {
        CopyNativeStringValue((NativeStd.NativeString*)target, (NativeStd.NativeString*)source);
        CopyNativeStringValue((NativeStd.NativeString*)((byte*)target + 28), (NativeStd.NativeString*)((byte*)source + 28));
        return target;
    }

    internal static unsafe gcs.TokenCredentials_t* AssignTokenCredentials(gcs.TokenCredentials_t* target, gcs.TokenCredentials_t* source) {
        CopyNativeStringValue((NativeStd.NativeString*)target, (NativeStd.NativeString*)source);
        CopyNativeStringValue((NativeStd.NativeString*)((byte*)target + 28), (NativeStd.NativeString*)((byte*)source + 28));
        return target;
    }

    internal static unsafe gcs.MarinePoiCredentials_t* AssignMarinePoiCredentials(gcs.MarinePoiCredentials_t* target, gcs.MarinePoiCredentials_t* source) {
        CopyNativeStringValue((NativeStd.NativeString*)target, (NativeStd.NativeString*)source);
        CopyNativeStringValue((NativeStd.NativeString*)((byte*)target + 28), (NativeStd.NativeString*)((byte*)source + 28));
        return target;
    }

    /// <summary>
    /// Reads and clears the slot in one step, so the caller becomes the sole owner. On an empty
    /// slot it returns null and the slot stays zero.
    /// </summary>
    internal static unsafe gcs.CredentialsStorerIntf_t* ExtractStorer(NativeStd.StorerPointer* pointer) {
        gcs.CredentialsStorerIntf_t* storer = (gcs.CredentialsStorerIntf_t*)(*(int*)pointer);
        *(int*)pointer = 0;
        return storer;
    }

    internal static unsafe void ResetLoginGui(bc.GcsLoginGuiController_t* controller) {
    }

    internal static unsafe void ReleaseLoginGuiHolder(Globals.LoginGuiHolder* holder) {
        DestructLoginGuiPointer((NativeStd.LoginGuiPointer*)holder);
    }

    /// <summary>
    /// Notifies only when a dialog is present, so calling this after CloseDialogs does nothing. The
    /// dialog slot is at offset 8 of the controller.
    /// </summary>
    internal static unsafe void NotifyCredentialsInvalid(bc.GcsLoginGuiController_t* controller, NativeStd.NativeString* aErrorMessage) {
        if (GetAuthDialogHandle((msclr.AuthDialogHolder*)((byte*)controller + 8)) != null) {
            GetAuthDialogTarget((msclr.AuthDialogHolder*)((byte*)controller + 8)).CredentialsInvalid(aErrorMessage);
        }
    }

    /// <summary>
    /// Same pattern as NotifyCredentialsInvalid, using the display-name dialog slot at offset 12.
    /// </summary>
    internal static unsafe void NotifyDisplayNameInvalid(bc.GcsLoginGuiController_t* controller, NativeStd.NativeString* aErrorMessage) {
        if (GetDisplayNameDialogHandle((msclr.DisplayNameDialogHolder*)((byte*)controller + 12)) != null) {
            GetDisplayNameDialogTarget((msclr.DisplayNameDialogHolder*)((byte*)controller + 12)).DisplaynameInvalid(aErrorMessage);
        }
    }

    /// <summary>
    /// Each open dialog is first told to close its window, then dropped with ReplaceX(null).
    /// Because a dialog is present, that call disposes it and clears the GCHandle target while
    /// keeping the handle allocated for later reuse.
    /// </summary>
    internal static unsafe void CloseDialogs(bc.GcsLoginGuiController_t* controller) {
        if (GetAuthDialogHandle((msclr.AuthDialogHolder*)((byte*)controller + 8)) != null) {
            GetAuthDialogTarget((msclr.AuthDialogHolder*)((byte*)controller + 8)).CloseWindow();
            ReplaceAuthDialog((msclr.AuthDialogHolder*)((byte*)controller + 8), null);
        }
        if (GetDisplayNameDialogHandle((msclr.DisplayNameDialogHolder*)((byte*)controller + 12)) != null) {
            GetDisplayNameDialogTarget((msclr.DisplayNameDialogHolder*)((byte*)controller + 12)).CloseWindow();
            ReplaceDisplayNameDialog((msclr.DisplayNameDialogHolder*)((byte*)controller + 12), null);
        }
    }

    /// <summary>
    /// Allocates a new GCHandle in the slot. It must run once before any Get, Replace or Has call
    /// on this holder, because those calls convert the stored value back into a GCHandle.
    /// </summary>
    internal static unsafe msclr.AuthDialogHolder* SetAuthDialog(msclr.AuthDialogHolder* holder, bc.MyDorlerenAuthenticationDialog_t _ptr) {
        AllocAuthDialogHandle((AuthDialogHandle*)holder, _ptr);
        return holder;
    }

    /// <summary>
    /// The same read as GetAuthDialogTarget. Callers use this one in null checks and the other to
    /// call into the dialog.
    /// </summary>
    internal static unsafe bc.MyDorlerenAuthenticationDialog_t GetAuthDialogHandle(msclr.AuthDialogHolder* holder) {
        bc.MyDorlerenAuthenticationDialog_t dialog = ReadAuthDialogTarget((AuthDialogHandle*)holder);
        return dialog;
    }

    internal static unsafe bc.MyDorlerenAuthenticationDialog_t GetAuthDialogTarget(msclr.AuthDialogHolder* holder) {
        bc.MyDorlerenAuthenticationDialog_t dialog = ReadAuthDialogTarget((AuthDialogHandle*)holder);
        return dialog;
    }

    /// <summary>
    /// Compares references, so assigning the dialog that is already held neither disposes it nor
    /// rewrites the handle. A different value disposes the old dialog first and then retargets the
    /// existing GCHandle; no new handle is allocated.
    /// </summary>
    internal static unsafe void ReplaceAuthDialog(msclr.AuthDialogHolder* holder, bc.MyDorlerenAuthenticationDialog_t _new_ptr) {
        if ((object)ReadAuthDialogTarget((AuthDialogHandle*)holder) != (object)_new_ptr) {
            if (HasAuthDialog(holder)) {
                IDisposable disposable = ReadAuthDialogTarget((AuthDialogHandle*)holder);
                if (disposable != null) {
                    disposable.Dispose();
                }
            }
            SetAuthDialogTarget((AuthDialogHandle*)holder, _new_ptr);
        }
    }

    /// <summary>
    /// Display-name counterpart of SetAuthDialog. The slot must be allocated before any read or
    /// replace.
    /// </summary>
    internal static unsafe msclr.DisplayNameDialogHolder* SetDisplayNameDialog(msclr.DisplayNameDialogHolder* holder, bc.MyDorlerenDisplayNameDialog_t _ptr) {
        AllocDisplayNameHandle((DisplayNameHandle*)holder, _ptr);
        return holder;
    }

    internal static unsafe bc.MyDorlerenDisplayNameDialog_t GetDisplayNameDialogHandle(msclr.DisplayNameDialogHolder* holder) {
        bc.MyDorlerenDisplayNameDialog_t dialog = ReadDisplayNameTarget((DisplayNameHandle*)holder);
        return dialog;
    }

    internal static unsafe bc.MyDorlerenDisplayNameDialog_t GetDisplayNameDialogTarget(msclr.DisplayNameDialogHolder* holder) {
        bc.MyDorlerenDisplayNameDialog_t dialog = ReadDisplayNameTarget((DisplayNameHandle*)holder);
        return dialog;
    }

    /// <summary>
    /// Same rules as ReplaceAuthDialog: the same reference is a no-op, and a different one disposes
    /// the current dialog before retargeting the existing handle.
    /// </summary>
    internal static unsafe void ReplaceDisplayNameDialog(msclr.DisplayNameDialogHolder* holder, bc.MyDorlerenDisplayNameDialog_t _new_ptr) {
        if ((object)ReadDisplayNameTarget((DisplayNameHandle*)holder) != (object)_new_ptr) {
            if (HasDisplayNameDialog(holder)) {
                IDisposable disposable = ReadDisplayNameTarget((DisplayNameHandle*)holder);
                if (disposable != null) {
                    disposable.Dispose();
                }
            }
            SetDisplayNameTarget((DisplayNameHandle*)holder, _new_ptr);
        }
    }

    internal static unsafe Globals.LoginGuiHolder* SetLoginGuiController(Globals.LoginGuiHolder* holder, gcs.LoginGuiControllerIntf_t* aPtr) {
        SetLoginGuiIntf((NativeStd.LoginGuiPointer*)holder, aPtr);
        return holder;
    }

    /// <summary>
    /// Moves the controller out of aPtr: GetLoginGuiIntf zeroes the source slot, and the
    /// destination is overwritten without releasing its previous value.
    /// </summary>
    internal static unsafe Globals.LoginGuiHolder* SetLoginGuiControllerFromHolder(Globals.LoginGuiHolder* holder, Globals.LoginGuiHolder* aPtr) {
        SetLoginGuiIntf((NativeStd.LoginGuiPointer*)holder, GetLoginGuiIntf(aPtr));
        return holder;
    }

    /// <summary>
    /// Unlike SetLoginGuiController, which writes the slot directly, replacement goes through
    /// ReplaceLoginGuiControllerPointer.
    /// </summary>
    internal static unsafe void ResetLoginGuiPointer(Globals.LoginGuiHolder* holder, gcs.LoginGuiControllerIntf_t* aPtr) {
        ReplaceLoginGuiControllerPointer((NativeStd.LoginGuiPointer*)holder, aPtr);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasAuthDialog(msclr.AuthDialogHolder* holder) {
        bool hasDialog = ReadAuthDialogTarget((AuthDialogHandle*)holder) != null;
        return hasDialog;
    }

    /// <summary>
    /// The object is kept alive by a normal GCHandle until FreeAuthDialogHandle runs. Only a 4-byte
    /// value is kept in the slot, and every later access rebuilds the GCHandle from it.
    /// </summary>
    internal static unsafe AuthDialogHandle* AllocAuthDialogHandle(AuthDialogHandle* handle, bc.MyDorlerenAuthenticationDialog_t t) {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(t);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeAuthDialogHandle(AuthDialogHandle* handle) {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    [DebuggerStepThrough]
    internal static unsafe AuthDialogHandle* SetAuthDialogTarget(AuthDialogHandle* handle, bc.MyDorlerenAuthenticationDialog_t t) {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Casts the handle target to the dialog type. A cleared target yields null, which
    /// HasAuthDialog and GetAuthDialogHandle rely on.
    /// </summary>
    internal static unsafe bc.MyDorlerenAuthenticationDialog_t ReadAuthDialogTarget(AuthDialogHandle* handle) {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        bc.MyDorlerenAuthenticationDialog_t dialog = (bc.MyDorlerenAuthenticationDialog_t)gcHandle.Target;
        return dialog;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasDisplayNameDialog(msclr.DisplayNameDialogHolder* holder) {
        bool hasDialog = ReadDisplayNameTarget((DisplayNameHandle*)holder) != null;
        return hasDialog;
    }

    /// <summary>
    /// Display-name counterpart of AllocAuthDialogHandle, with the same rule of allocating once
    /// before use.
    /// </summary>
    internal static unsafe DisplayNameHandle* AllocDisplayNameHandle(DisplayNameHandle* handle, bc.MyDorlerenDisplayNameDialog_t t) {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(t);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeDisplayNameHandle(DisplayNameHandle* handle) {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    [DebuggerStepThrough]
    internal static unsafe DisplayNameHandle* SetDisplayNameTarget(DisplayNameHandle* handle, bc.MyDorlerenDisplayNameDialog_t t) {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// A cleared target reads as null, which HasDisplayNameDialog uses to report that no dialog is
    /// present.
    /// </summary>
    internal static unsafe bc.MyDorlerenDisplayNameDialog_t ReadDisplayNameTarget(DisplayNameHandle* handle) {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        bc.MyDorlerenDisplayNameDialog_t dialog = (bc.MyDorlerenDisplayNameDialog_t)gcHandle.Target;
        return dialog;
    }

    internal static unsafe gcs.LoginGuiControllerIntf_t* GetLoginGuiIntf(Globals.LoginGuiHolder* holder) {
        gcs.LoginGuiControllerIntf_t* controller = TakeLoginGuiIntf((NativeStd.LoginGuiPointer*)holder);
        return controller;
    }

    internal static unsafe NativeStd.LoginGuiPointer* SetLoginGuiIntf(NativeStd.LoginGuiPointer* pointer, gcs.LoginGuiControllerIntf_t* _Ptr) {
        *(int*)pointer = (int)_Ptr;
        return pointer;
    }

    /// <summary>
    /// Read-and-zero transfer: the slot is empty after the call, and an empty slot yields null.
    /// </summary>
    internal static unsafe gcs.LoginGuiControllerIntf_t* TakeLoginGuiIntf(NativeStd.LoginGuiPointer* pointer) {
        gcs.LoginGuiControllerIntf_t* controller = (gcs.LoginGuiControllerIntf_t*)(*(int*)pointer);
        *(int*)pointer = 0;
        return controller;
    }

    /// <summary>
    /// The timer object sits at offset 12 of the callback timer, and its SynchronizingObject
    /// property is set directly.
    /// </summary>
    internal static unsafe void SetSynchronizingObject(bc.CallbackTimer_t* timer, ISynchronizeInvoke aSynchronizingObject) {
        GetCallbackFrameworkTimer((msclr.TimerSynchronizer*)((byte*)timer + 12)).SynchronizingObject = aSynchronizingObject;
    }

    /// <summary>
    /// Returns the address of the callback timer embedded at offset 152. DisposeGdbDisplayLayer
    /// destroys that same member.
    /// </summary>
    internal static unsafe win.CallbackTimerIntf_t* GetCallbackTimerIntf(bc.GdbDisplayLayer_t* layer) {
        win.CallbackTimerIntf_t* timer = (win.CallbackTimerIntf_t*)((byte*)layer + 152);
        return timer;
    }

    /// <summary>
    /// The embedded timer at offset 152 is destructed before the engine layer it belongs to.
    /// Pointers obtained from GetCallbackTimerIntf become invalid once this runs.
    /// </summary>
    internal static unsafe void DisposeGdbDisplayLayer(bc.GdbDisplayLayer_t* layer) {
        DestructCallbackTimer((bc.CallbackTimer_t*)((byte*)layer + 152));
        DestructEngineGdbDisplayLayer((map.GdbDisplayLayer_t*)layer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTimerEnabled(win.TimerState* state) {
        bool enabled = HasBufferSlot((Globals.BufferSlot*)((byte*)state + 96));
        return enabled;
    }

    /// <summary>
    /// Uses the custom format "0.0" with the current culture, so 3f becomes "3.0" and 4.7f becomes
    /// "4.7", with a comma as separator in cultures that use one.
    /// </summary>
    internal static string FormatRating(float aRating) {
        string text = aRating.ToString("0.0");
        return text;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSupportedDisplayMode(bc.DisplayModeTag_t aDisplayMode) {
        bool supported = aDisplayMode.Enum == 0 || aDisplayMode.Enum == (gdb.DisplayMode_t)1 || aDisplayMode.Enum == (gdb.DisplayMode_t)5;
        return supported;
    }

    /// <summary>
    /// Stores 180 divided by iza in izb. Floating-point division gives infinity rather than
    /// throwing if iza is 0.
    /// </summary>
    internal static void ComputeDegreesFactor() {
        izb = 180.0 / iza;
    }

    internal static bc.GeoCacheImageList_t GetImageListInstance() {
        bc.GeoCacheImageList_t imageList = Native.Singleton_t<bc.GeoCacheImageList_t>.Instance;
        return imageList;
    }

    /// <summary>
    /// Replace is ordinal and case-sensitive, so [:O] and [:o)] are handled separately. [8] is
    /// removed entirely while the others become padded text. Tags never overlap one another, so the
    /// order of the calls does not change the result. A null aText throws at the first call.
    /// </summary>
    internal static string ReplaceSmileyTags(string aText) {
        aText = aText.Replace("[:)]", " :) ");
        aText = aText.Replace("[:D]", " :D ");
        aText = aText.Replace("[8D]", " 8D ");
        aText = aText.Replace("[:I]", " :I ");
        aText = aText.Replace("[:P]", " :P ");
        aText = aText.Replace("[):)]", " ):) ");
        aText = aText.Replace("[;)]", " ;) ");
        aText = aText.Replace("[:o)]", " :o) ");
        aText = aText.Replace("[B)]", " B) ");
        aText = aText.Replace("[8]", "");
        aText = aText.Replace("[:(]", " :( ");
        aText = aText.Replace("[8)]", " 8) ");
        aText = aText.Replace("[:O]", " :O ");
        aText = aText.Replace("[:(!]", " :(! ");
        aText = aText.Replace("[xx(]", " xx( ");
        aText = aText.Replace("[|)]", " |) ");
        aText = aText.Replace("[:X]", " :X ");
        aText = aText.Replace("[^]", " *approve* ");
        aText = aText.Replace("[V]", " *disapprove* ");
        aText = aText.Replace("[?]", " ? ");
        string result = aText;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPersonListEmpty(NativeStd.PersonList* list) {
        // Derives emptiness from the begin and end pointers, through GetPersonCount.
        bool isEmpty = GetPersonCount(list) == 0u;
        return isEmpty;
    }

    /// <summary>
    /// An index equal to the count or above is reported before the address is computed. Elements
    /// are 56 bytes apart from the begin pointer at offset 12, so with begin 2000, position 2 is at
    /// 2112.
    /// </summary>
    internal static unsafe gdb.GeocacheData_t.Person_t* GetPersonAt(NativeStd.PersonList* list, uint _Pos) {
        if (_Pos >= GetPersonCount(list)) {
            _invalid_parameter_noinfo();
        }
        gdb.GeocacheData_t.Person_t* person = (gdb.GeocacheData_t.Person_t*)(*(int*)((byte*)list + 12) + (int)(_Pos * 56u));
        return person;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTextListEmpty(NativeStd.TextList* list) {
        bool isEmpty = GetTextCount(list) == 0u;
        return isEmpty;
    }

    internal static unsafe gdb.GeocacheData_t.Text_t* GetTextAt(NativeStd.TextList* list, uint _Pos) {
        if (_Pos >= GetTextCount(list)) {
            _invalid_parameter_noinfo();
        }
        gdb.GeocacheData_t.Text_t* text = (gdb.GeocacheData_t.Text_t*)(*(int*)((byte*)list + 12) + (int)(_Pos * 56u));
        return text;
    }

    /// <summary>
    /// The count is the byte distance between end (offset 16) and begin (offset 12) divided by the
    /// 56-byte element size: begin 2000 and end 2168 give 3.
    /// </summary>
    internal static unsafe uint GetTextCount(NativeStd.TextList* list) {
        uint count = (uint)((*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12)) / 56);
        return count;
    }

    /// <summary>
    /// The log layout used here is a native string at 0, another at 28, the person list at 56, the
    /// text list at 80 and a string at 128. All returned pointers point into the log itself.
    /// </summary>
    internal static unsafe NativeStd.TextList* GetLogTextList(gdb.GeocacheData_t.Log_t* log) {
        NativeStd.TextList* list = (NativeStd.TextList*)((byte*)log + 80);
        return list;
    }

    /// <summary>
    /// Same calculation as GetTextCount, with the same 56-byte element size.
    /// </summary>
    internal static unsafe uint GetPersonCount(NativeStd.PersonList* list) {
        uint count = (uint)((*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12)) / 56);
        return count;
    }

    internal static unsafe NativeStd.PersonList* GetLogPersonList(gdb.GeocacheData_t.Log_t* log) {
        NativeStd.PersonList* list = (NativeStd.PersonList*)((byte*)log + 56);
        return list;
    }

    internal static unsafe NativeStd.NativeString* GetLogExtraField(gdb.GeocacheData_t.Log_t* log) {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((byte*)log + 128);
        return field;
    }

    internal static unsafe NativeStd.NativeString* GetLogMainField(gdb.GeocacheData_t.Log_t* log) {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((byte*)log + 28);
        return field;
    }

    internal static unsafe NativeStd.NativeString* GetLogBaseField(gdb.GeocacheData_t.Log_t* log) {
        NativeStd.NativeString* field = (NativeStd.NativeString*)log;
        return field;
    }

    /// <summary>
    /// The geocache data is embedded at offset 44 of the result, so the returned pointer lives only
    /// as long as the result.
    /// </summary>
    internal static unsafe gdb.GeocacheData_t* GetGeocacheData(occ.GeocacheResult_t* result) {
        gdb.GeocacheData_t* data = (gdb.GeocacheData_t*)((byte*)result + 44);
        return data;
    }
}
