/*
 * Provides low-level helpers over native memory laid out as records with fixed byte offsets. It
 * covers a vector of 32-byte description records and a vector of 28-byte buffer elements, each
 * keeping its first element at offset 12, the end of constructed elements at 16 and the end of
 * storage at 20. Checked iterators keep their element pointer at offset 4 and are validated
 * against that first/last range whenever they are built or advanced. Element ranges are walked by
 * stepping raw addresses by the element size until the two ends meet. Owning holders for vectors,
 * queries and journal pages hand pointers out either by peeking or by taking them and nulling the
 * holder. Events for the cache-creation controller are reached through a GCHandle stored as an int
 * at the controller's offset 8, and a few WinForms helpers build list fonts and load a placeholder
 * image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal unsafe partial class Module1
{
    /// <summary>
    /// Constructs _Count copies of *_Val in raw storage starting at _Ptr, using the allocator at
    /// the vector's offset 8, and returns the address just past them. Each description is 32 bytes,
    /// so _Count 3 at address A returns A + 96.
    /// </summary>
    internal static gdb.GeocacheData_t.Description_t* FillDescriptionsAndGetEnd(NativeStd.DescriptionVector* aVector, gdb.GeocacheData_t.Description_t* _Ptr, uint _Count, gdb.GeocacheData_t.Description_t* _Val)
    {
        FillDescriptionsUninitialized(_Ptr, _Count, _Val, (NativeStd.DescriptionAllocator*)((nint)aVector + 8));
        gdb.GeocacheData_t.Description_t* result = (gdb.GeocacheData_t.Description_t*)((nint)_Ptr + (int)(_Count * 32u));
        return result;
    }

    /// <summary>
    /// Destroys each 32-byte description in [_First, _Last) in place. _Last must be reachable from
    /// _First in 32-byte steps, because the loop stops only on equality. The tag only selects this
    /// overload.
    /// </summary>
    internal static void DestroyDescriptionRange(gdb.GeocacheData_t.Description_t* _First, gdb.GeocacheData_t.Description_t* _Last, NativeStd.DescriptionAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag aIteratorTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            DestroyDescriptionAt(_Al, _First);
            _First = (gdb.GeocacheData_t.Description_t*)((nint)_First + 32);
        }
    }

    /// <summary>
    /// Destroys the range with the allocator embedded at the vector's offset 8.
    /// </summary>
    internal static void DestroyDescriptions(NativeStd.DescriptionVector* aVector, gdb.GeocacheData_t.Description_t* _First, gdb.GeocacheData_t.Description_t* _Last)
    {
        DestroyDescriptionRange(_First, _Last, (NativeStd.DescriptionAllocator*)((nint)aVector + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// The allocator argument is unused; the copy of *_Val is constructed directly into the slot at
    /// _Ptr.
    /// </summary>
    internal static void AssignDescriptionAt(NativeStd.DescriptionAllocator* aAllocator, gdb.GeocacheData_t.Description_t* _Ptr, gdb.GeocacheData_t.Description_t* _Val)
    {
        ConstructDescription(_Ptr, _Val);
    }

    /// <summary>
    /// Releases the description's string storage, then frees the block itself only when bit 0 of
    /// aFlags is set. With aFlags 0 the memory stays allocated, which is what in-place elements of
    /// a vector buffer need. The same address is returned either way.
    /// </summary>
    internal static void* FreeDescriptionBlock(gdb.GeocacheData_t.Description_t* aDescription, uint aFlags)
    {
        DestroyDescriptionHandle(aDescription);
        if ((aFlags & 1u) != 0u)
        {
            delete((void*)aDescription);
        }
        void* result = (void*)aDescription;
        return result;
    }

    /// <summary>
    /// Passes flag 0, so the 32-byte slot is destroyed but not freed, because it belongs to the
    /// vector's buffer.
    /// </summary>
    internal static void FreeDescription(gdb.GeocacheData_t.Description_t* _Ptr)
    {
        FreeDescriptionBlock(_Ptr, 0u);
    }

    internal static void DestroyDescriptionAt(NativeStd.DescriptionAllocator* aAllocator, gdb.GeocacheData_t.Description_t* _Ptr)
    {
        FreeDescription(_Ptr);
    }

    /// <summary>
    /// The move and range tags only pick this overload; the copy goes straight to
    /// CopyDescriptionsUnchecked.
    /// </summary>
    internal static gdb.GeocacheData_t.Description_t* CopyDescriptionsRange(gdb.GeocacheData_t.Description_t* _First, gdb.GeocacheData_t.Description_t* _Last, gdb.GeocacheData_t.Description_t* _Dest, NativeStd.DescriptionAllocator* _Al, NativeStd._Undefined_move_tag aMoveTag, NativeStd._Range_checked_iterator_tag aRangeTag)
    {
        gdb.GeocacheData_t.Description_t* result = CopyDescriptionsUnchecked(_First, _Last, _Dest, _Al);
        return result;
    }

    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Ptr with the vector's allocator and returns the
    /// end of the written range.
    /// </summary>
    internal static gdb.GeocacheData_t.Description_t* CopyDescriptionsToBuffer(NativeStd.DescriptionVector* aVector, gdb.GeocacheData_t.Description_t* _First, gdb.GeocacheData_t.Description_t* _Last, gdb.GeocacheData_t.Description_t* _Ptr)
    {
        gdb.GeocacheData_t.Description_t* result = CopyDescriptionsChecked(_First, _Last, _Ptr, (NativeStd.DescriptionAllocator*)((nint)aVector + 8));
        return result;
    }

    /// <summary>
    /// Copies from the back, so a destination that overlaps the source further right is filled
    /// before its source elements are overwritten. For example, shifting two elements right by one
    /// slot writes slot 2 from slot 1, then slot 1 from slot 0. Returns the new start of the
    /// destination range.
    /// </summary>
    internal static gdb.GeocacheData_t.Description_t* MoveDescriptionsBackward(gdb.GeocacheData_t.Description_t* _First, gdb.GeocacheData_t.Description_t* _Last, gdb.GeocacheData_t.Description_t* _Dest, NativeStd.forward_iterator_tag aIteratorTag, NativeStd._Nonscalar_ptr_iterator_tag aPointerTag, NativeStd._Range_checked_iterator_tag aRangeTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (gdb.GeocacheData_t.Description_t*)((nint)_Last - 32);
            _Dest = (gdb.GeocacheData_t.Description_t*)((nint)_Dest - 32);
            AssignDescription(_Dest, _Last);
        }
        gdb.GeocacheData_t.Description_t* result = _Dest;
        return result;
    }

    /// <summary>
    /// Tag helpers return empty marker values; only their type matters, for choosing overloads.
    /// </summary>
    internal static NativeStd._Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(gdb.GeocacheData_t.Description_t** aFirst, gdb.GeocacheData_t.Description_t** aLast)
    {
        NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal static NativeStd._Undefined_move_tag GetUndefinedMoveTag(gdb.GeocacheData_t.Description_t** aIterator)
    {
        NativeStd._Undefined_move_tag result = default(NativeStd._Undefined_move_tag);
        return result;
    }

    /// <summary>
    /// Returns the tag pointer unchanged; the iterator arguments are not read.
    /// </summary>
    internal static NativeStd.random_access_iterator_tag* GetRandomAccessTagPointer(NativeStd.random_access_iterator_tag* aTag, gdb.GeocacheData_t.Description_t** aFirst, gdb.GeocacheData_t.Description_t** aLast)
    {
        NativeStd.random_access_iterator_tag* result = aTag;
        return result;
    }

    /// <summary>
    /// Copies the string part of the record, which starts at offset 0, and then the single byte at
    /// offset 28. Bytes 29 to 31 are left untouched. Returns aTarget so calls can be chained.
    /// </summary>
    internal static gdb.GeocacheData_t.Description_t* AssignDescription(gdb.GeocacheData_t.Description_t* aTarget, gdb.GeocacheData_t.Description_t* aSource)
    {
        CopyNativeStringValue((NativeStd.NativeString*)aTarget, (NativeStd.NativeString*)aSource);
        *(byte*)((nint)aTarget + 28) = *(byte*)((nint)aSource + 28);
        gdb.GeocacheData_t.Description_t* result = aTarget;
        return result;
    }

    /// <summary>
    /// Assigns *_Val over descriptions that are already constructed, unlike
    /// FillDescriptionsAndGetEnd, which constructs into raw memory.
    /// </summary>
    internal static void FillDescriptionRange(gdb.GeocacheData_t.Description_t* _First, gdb.GeocacheData_t.Description_t* _Last, gdb.GeocacheData_t.Description_t* _Val)
    {
        while ((nint)_First != (nint)_Last)
        {
            AssignDescription(_First, _Val);
            _First = (gdb.GeocacheData_t.Description_t*)((nint)_First + 32);
        }
    }

    /// <summary>
    /// The iterator is already a raw pointer, so unwrapping it is a plain dereference.
    /// </summary>
    internal static gdb.GeocacheData_t.Description_t* ReadDescriptionIterator(gdb.GeocacheData_t.Description_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag aBaseTag)
    {
        gdb.GeocacheData_t.Description_t* result = *_It;
        return result;
    }

    internal static gdb.GeocacheData_t.Description_t* ReadDescriptionIterator(gdb.GeocacheData_t.Description_t** _It)
    {
        gdb.GeocacheData_t.Description_t* result = ReadDescriptionIterator(_It, default(NativeStd._Unchanged_checked_iterator_base_type_tag));
        return result;
    }

    /// <summary>
    /// Moves a checked description iterator by _Off elements of 32 bytes. It reports an invalid
    /// parameter if the iterator has no container, or if the new address would leave the
    /// container's [first, last] pointers at offsets 12 and 16; the end position itself is allowed.
    /// For example, with first 1000, last 1096 and pointer 1032, _Off 2 gives 1096 and is accepted,
    /// while _Off 3 gives 1128 and is rejected.
    /// </summary>
    internal static NativeStd.DescriptionIterator* AdvanceDescriptionIterator(NativeStd.DescriptionIterator* aIterator, int _Off)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)aIterator + 4) + _Off * 32) > *(uint*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 16) || (uint)(*(int*)((nint)aIterator + 4) + _Off * 32) < *(uint*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)aIterator + 4) = *(int*)((nint)aIterator + 4) + _Off * 32;
        NativeStd.DescriptionIterator* result = aIterator;
        return result;
    }

    internal static NativeStd.DescriptionCursor* AdvanceDescriptionCursor(NativeStd.DescriptionCursor* aCursor, int _Off)
    {
        AdvanceDescriptionIterator((NativeStd.DescriptionIterator*)aCursor, _Off);
        NativeStd.DescriptionCursor* result = aCursor;
        return result;
    }

    /// <summary>
    /// Positions the cursor at the vector's first element pointer, offset 12.
    /// </summary>
    internal static NativeStd.DescriptionCursor* BeginDescriptionCursor(NativeStd.DescriptionVector* aVector, NativeStd.DescriptionCursor* aCursor)
    {
        InitDescriptionCursor(aCursor, *(gdb.GeocacheData_t.Description_t**)((nint)aVector + 12), (NativeStd._Container_base_aux*)aVector);
        NativeStd.DescriptionCursor* result = aCursor;
        return result;
    }

    /// <summary>
    /// Detaches the iterator from any container proxy so it can be re-bound.
    /// </summary>
    internal static NativeStd.DescriptionIteratorBase* ResetIteratorBase(NativeStd.DescriptionIteratorBase* aIterator)
    {
        ClearIteratorProxy((NativeStd._Iterator_base_aux*)aIterator);
        return aIterator;
    }

    internal static NativeStd.DescriptionIteratorAux* ResetIteratorAux(NativeStd.DescriptionIteratorAux* aIterator)
    {
        ResetIteratorBase((NativeStd.DescriptionIteratorBase*)aIterator);
        return aIterator;
    }

    /// <summary>
    /// Resets the iterator, then requires a non-null container and a pointer inside that
    /// container's [first, last] before it records the container and stores the pointer at offset
    /// 4.
    /// </summary>
    internal static NativeStd.DescriptionIterator* InitDescriptionIterator(NativeStd.DescriptionIterator* aIterator, gdb.GeocacheData_t.Description_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        ResetIteratorAux((NativeStd.DescriptionIteratorAux*)aIterator);
        if (_Pvector == null || *(uint*)((nint)_Pvector + 12) > (nuint)_Ptr || !((nuint)_Ptr <= *(uint*)((nint)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, _Pvector);
        *(gdb.GeocacheData_t.Description_t**)((nint)aIterator + 4) = _Ptr;
        return aIterator;
    }

    internal static NativeStd.DescriptionCursor* InitDescriptionCursor(NativeStd.DescriptionCursor* aCursor, gdb.GeocacheData_t.Description_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        InitDescriptionIterator((NativeStd.DescriptionIterator*)aCursor, _Ptr, _Pvector);
        return aCursor;
    }

    /// <summary>
    /// Positions the cursor at offset 16, the past-the-end position of the constructed elements.
    /// </summary>
    internal static NativeStd.DescriptionCursor* EndDescriptionCursor(NativeStd.DescriptionVector* aVector, NativeStd.DescriptionCursor* aCursor)
    {
        InitDescriptionCursor(aCursor, *(gdb.GeocacheData_t.Description_t**)((nint)aVector + 16), (NativeStd._Container_base_aux*)aVector);
        NativeStd.DescriptionCursor* result = aCursor;
        return result;
    }

    /// <summary>
    /// Appends rather than replaces: each call adds a copy to the description vector at offset 232
    /// of the geocache record, so two calls leave two entries.
    /// </summary>
    internal static void SetGeocacheDescription(gdb.GeocacheData_t* aData, gdb.GeocacheData_t.Description_t* aDescription)
    {
        PushBackDescription((NativeStd.DescriptionVector*)((nint)aData + 232), aDescription);
    }

    /// <summary>
    /// Only the string part needs releasing; the byte at offset 28 holds no resource.
    /// </summary>
    internal static void DestroyDescriptionHandle(gdb.GeocacheData_t.Description_t* aDescription)
    {
        TidyNativeString((NativeStd.NativeString*)aDescription);
    }

    /// <summary>
    /// These setters write floats straight into the record with no range check: size at offset 148,
    /// terrain at 140, difficulty at 136.
    /// </summary>
    internal static void SetSize(gdb.GeocacheData_t* aData, float aSize)
    {
        *(float*)((nint)aData + 148) = aSize;
    }

    internal static void SetTerrain(gdb.GeocacheData_t* aData, float aTerrain)
    {
        *(float*)((nint)aData + 140) = aTerrain;
    }

    internal static void SetDifficulty(gdb.GeocacheData_t* aData, float aDifficulty)
    {
        *(float*)((nint)aData + 136) = aDifficulty;
    }

    /// <summary>
    /// The type string sits at offset 80 of the record, while the name string begins at offset 0.
    /// </summary>
    internal static void SetType(gdb.GeocacheData_t* aData, NativeStd.NativeString* aType)
    {
        CopyNativeStringValue((NativeStd.NativeString*)((nint)aData + 80), aType);
    }

    internal static void SetName(gdb.GeocacheData_t* aData, NativeStd.NativeString* aName)
    {
        CopyNativeStringValue((NativeStd.NativeString*)aData, aName);
    }

    /// <summary>
    /// Like SetGeocacheDescription, this adds to a collection at offset 332 rather than replacing a
    /// single value.
    /// </summary>
    internal static void SetTag(gdb.GeocacheData_t* aData, NativeStd.NativeString* aTag)
    {
        InsertEntry((NativeStd.EntryVector*)((nint)aData + 332), aTag);
    }

    /// <summary>
    /// Creates the events object lazily, the first time the handle's target is null, and then
    /// returns whatever the handle holds. The GCHandle at offset 8 must already exist, because both
    /// the getter and the setter rebuild it from the stored int.
    /// </summary>
    internal static bc.OpenCachingCreateControllerEvents_t GetOrCreateEvents(bc.OpenCachingCreateController_t* aController)
    {
        if (GetEventsTarget((EventsRoot*)((nint)aController + 8)) == null)
        {
            SetEventsTarget((EventsRoot*)((nint)aController + 8), new bc.OpenCachingCreateControllerEvents_t());
        }
        bc.OpenCachingCreateControllerEvents_t result = GetEventsTarget((EventsRoot*)((nint)aController + 8));
        return result;
    }

    internal static void HandleVisitsJob(bc.OpenCachingCreateController_t* aController, occ.VisitsJob_t* aJob)
    {
    }

    /// <summary>
    /// Reads a count at offset 512 of the job, and any nonzero value counts as success. On success,
    /// the id of the geocache record embedded at offset 12 is converted to a managed string and
    /// passed to the listener.
    /// </summary>
    internal static void HandleCreateCacheJob(bc.OpenCachingCreateController_t* aController, occ.CreateCacheJob_t* aJob)
    {
        string cacheId = null;

        // if the cache has been successfully created
        if (*(uint*)((nint)aJob + 512) > 0u)
        {
            cacheId = ToManagedString(GetId((gdb.GeocacheData_t*)((nint)aJob + 12)));
            GetEventsListener((EventsRoot*)((nint)aController + 8)).OnCacheCreationSuccess(cacheId);
        }
        else
        {
            // otherwise, notify failure event
            GetEventsListener((EventsRoot*)((nint)aController + 8)).OnCacheCreationFailure();
        }
    }

    /// <summary>
    /// Allocates a normal GCHandle that keeps aEvents reachable and stores its value in the root,
    /// narrowed to a 32-bit int. The object stays alive until that handle is freed.
    /// </summary>
    internal static EventsRoot* AllocateEventsHandle(EventsRoot* aRoot, bc.OpenCachingCreateControllerEvents_t aEvents)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)aEvents);
        *(int*)aRoot = (int)handle;
        return aRoot;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored int and replaces its target. The handle value stays
    /// the same, so nothing new is allocated.
    /// </summary>
    internal static EventsRoot* SetEventsTarget(EventsRoot* aRoot, bc.OpenCachingCreateControllerEvents_t aEvents)
    {
        IntPtr pointer = new IntPtr(*(int*)aRoot);
        GCHandle handle = (GCHandle)pointer;
        handle.Target = (object)aEvents;
        EventsRoot* result = aRoot;
        return result;
    }

    /// <summary>
    /// Returns the handle's current target cast to the events type. A null target yields null,
    /// which GetOrCreateEvents checks for.
    /// </summary>
    internal static bc.OpenCachingCreateControllerEvents_t GetEventsTarget(EventsRoot* aRoot)
    {
        IntPtr pointer = new IntPtr(*(int*)aRoot);
        GCHandle handle = (GCHandle)pointer;
        bc.OpenCachingCreateControllerEvents_t result = (bc.OpenCachingCreateControllerEvents_t)handle.Target;
        return result;
    }

    /// <summary>
    /// Performs the same lookup as GetEventsTarget; HandleCreateCacheJob uses it to raise its
    /// notifications.
    /// </summary>
    internal static bc.OpenCachingCreateControllerEvents_t GetEventsListener(EventsRoot* aRoot)
    {
        IntPtr pointer = new IntPtr(*(int*)aRoot);
        GCHandle handle = (GCHandle)pointer;
        bc.OpenCachingCreateControllerEvents_t result = (bc.OpenCachingCreateControllerEvents_t)handle.Target;
        return result;
    }

    /// <summary>
    /// Builds a bold font one point larger than the list's font; a 9-point list font gives a
    /// 10-point bold font. It replaces whatever the ref held.
    /// </summary>
    internal static void ApplyBoldItemFont(ref Native.FontHandle aFont, ListView aListView)
    {
        aFont = new Native.FontHandle(new Font(aListView.Font.Name, (float)(aListView.Font.SizeInPoints + 1d), FontStyle.Bold));
    }

    /// <summary>
    /// Uses the same family and size as the list's font, in regular style.
    /// </summary>
    internal static void ApplyRegularItemFont(ref Native.FontHandle aFont, ListView aListView)
    {
        aFont = new Native.FontHandle(new Font(aListView.Font.Name, aListView.Font.SizeInPoints, FontStyle.Regular));
    }

    /// <summary>
    /// Clears the image list and then adds one image read from the resources of the photo album
    /// list type, so afterwards the list holds exactly one image, at index 0.
    /// </summary>
    internal static void LoadPhotoAlbumImages(ImageList aImageList)
    {
        ComponentResourceManager resources = null;
        aImageList.Images.Clear();
        resources = new ComponentResourceManager(typeof(bc.PhotoAlbumList_t));
        aImageList.Images.Add((Image)resources.GetObject("NoImage"));
    }

    /// <summary>
    /// Produces the same bold, one-point-larger font as ApplyBoldItemFont.
    /// </summary>
    internal static void ApplyBoldHeaderFont(ref Native.FontHandle aFont, ListView aListView)
    {
        aFont = new Native.FontHandle(new Font(aListView.Font.Name, (float)(aListView.Font.SizeInPoints + 1d), FontStyle.Bold));
    }

    /// <summary>
    /// Produces the list's own family and size in regular style.
    /// </summary>
    internal static void ApplyRegularListFont(ref Native.FontHandle aFont, ListView aListView)
    {
        aFont = new Native.FontHandle(new Font(aListView.Font.Name, aListView.Font.SizeInPoints, FontStyle.Regular));
    }

    /// <summary>
    /// Works like LoadPhotoAlbumImages but reads the image from the photo upload list type's
    /// resources.
    /// </summary>
    internal static void LoadPhotoUploadImages(ImageList aImageList)
    {
        ComponentResourceManager resources = null;
        aImageList.Images.Clear();
        resources = new ComponentResourceManager(typeof(bc.PhotoUploadList_t));
        aImageList.Images.Add((Image)resources.GetObject("NoImage"));
    }

    // BoatChangesBroadcaster
    internal static bc.BoatChangesBroadcaster_t GetBoatChangesBroadcaster()
    {
        // Returns the shared instance held by the generic singleton for the broadcaster type.
        bc.BoatChangesBroadcaster_t result = Native.Singleton_t<bc.BoatChangesBroadcaster_t>.Instance;
        return result;
    }

    /// <summary>
    /// Copies the database name to offset 16 and the critical table name to offset 44 of the
    /// manager, and stores aLatestVersion at offset 72. It only records values and opens nothing.
    /// </summary>
    internal static void InitializeDatabase(sql.DBManager_t* aManager, NativeStd.IlBuffer* aDatabaseName, int aLatestVersion, NativeStd.IlBuffer* aCriticalTableName)
    {
        CopyIlBufferValue((NativeStd.IlBuffer*)((nint)aManager + 16), aDatabaseName);
        *(int*)((nint)aManager + 72) = aLatestVersion;
        CopyIlBufferValue((NativeStd.IlBuffer*)((nint)aManager + 44), aCriticalTableName);
    }

    /// <summary>
    /// Clears the single-byte flag at offset 76; ClearRollbackFlag clears the neighbouring byte at
    /// 77.
    /// </summary>
    internal static void ClearTransactionFlag(sql.DBManager_t* aManager)
    {
        *(sbyte*)((nint)aManager + 76) = 0;
    }

    internal static void ClearRollbackFlag(sql.DBManager_t* aManager)
    {
        *(sbyte*)((nint)aManager + 77) = 0;
    }

    /// <summary>
    /// Frees the vector owned by the holder, if there is one; the stored pointer itself is left as
    /// it was.
    /// </summary>
    internal static void ClearHandleVector(Globals.HandleVector* aVector)
    {
        ReleaseVectorBuffer((NativeStd.VectorHolder*)aVector);
    }

    internal static bool IsInitialized(bc.BoatDatabase_t* aDatabase)
    {
        bool result = true;
        return result;
    }

    internal static void ReleaseTextHandle(Globals.SecondaryBlock* aBlock)
    {
        ResetTe(aBlock);
    }

    /// <summary>
    /// Overwrites the holder's pointer without releasing any vector it held before.
    /// </summary>
    internal static Globals.HandleVector* AssignHandle(Globals.HandleVector* aVector, NativeStd.IlBufferVector* aPtr)
    {
        SetHandle((NativeStd.VectorHolder*)aVector, aPtr);
        return aVector;
    }

    /// <summary>
    /// Transfers ownership: DetachHandle empties the other holder and its vector is stored in
    /// aVector. Any vector aVector held before is not released here.
    /// </summary>
    internal static Globals.HandleVector* AssignFromOther(Globals.HandleVector* aVector, Globals.HandleVector* aPtr)
    {
        SetHandle((NativeStd.VectorHolder*)aVector, DetachHandle(aPtr));
        return aVector;
    }

    /// <summary>
    /// Deletes the owned vector with flag 1, so both its contents and its memory are freed; a null
    /// pointer does nothing.
    /// </summary>
    internal static void ReleaseVectorBuffer(NativeStd.VectorHolder* aHolder)
    {
        NativeStd.IlBufferVector* vector = *(NativeStd.IlBufferVector**)aHolder;
        if (vector != null)
        {
            DeallocateVector(vector, 1u);
        }
    }

    /// <summary>
    /// Destroys the contents first, then frees the object only when bit 0 of aFlags is set. The
    /// same address is returned either way.
    /// </summary>
    internal static void* DeallocateVector(NativeStd.IlBufferVector* aVector, uint aFlags)
    {
        DestroyVectorContents(aVector);
        if ((aFlags & 1u) != 0u)
        {
            delete((void*)aVector);
        }
        void* result = (void*)aVector;
        return result;
    }

    internal static void ResetAllocatorBase(NativeStd.AllocatorBase* aAllocator)
    {
        ResetAllocator((NativeStd.AllocatorRoot*)aAllocator);
    }

    internal static NativeStd.IlBufferVector* PeekHandle(Globals.HandleVector* aVector)
    {
        NativeStd.IlBufferVector* result = GetHandle((NativeStd.VectorHolder*)aVector);
        return result;
    }

    internal static NativeStd.IlBufferVector* DetachHandle(Globals.HandleVector* aVector)
    {
        NativeStd.IlBufferVector* result = TakeHandle((NativeStd.VectorHolder*)aVector);
        return result;
    }

    internal static NativeStd.VectorHolder* SetHandle(NativeStd.VectorHolder* aHolder, NativeStd.IlBufferVector* _Ptr)
    {
        *(NativeStd.IlBufferVector**)aHolder = _Ptr;
        return aHolder;
    }

    /// <summary>
    /// Gives capacity in 28-byte elements from first (offset 12) to end of storage (offset 20), and
    /// reports 0 for an unallocated vector. With first 2000 and end 2140, the result is 140 / 28 =
    /// 5.
    /// </summary>
    internal static uint GetCapacity(NativeStd.IlBufferVector* aVector)
    {
        int capacity;
        if (*(int*)((nint)aVector + 12) == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*(int*)((nint)aVector + 20) - *(int*)((nint)aVector + 12)) / 28;
        }
        uint result = (uint)capacity;
        return result;
    }

    /// <summary>
    /// Builds the past-the-end iterator from offset 16.
    /// </summary>
    internal static NativeStd.IlIterator* GetEndIterator(NativeStd.IlBufferVector* aVector, NativeStd.IlIterator* aIterator)
    {
        InitIterator(aIterator, *(NativeStd.IlBuffer**)((nint)aVector + 16), (NativeStd._Container_base_aux*)aVector);
        NativeStd.IlIterator* result = aIterator;
        return result;
    }

    /// <summary>
    /// Counts constructed elements as (last − first) / 28; an unallocated vector has both at 0 and
    /// returns 0.
    /// </summary>
    internal static uint GetSize(NativeStd.IlBufferVector* aVector)
    {
        uint result = (uint)((*(int*)((nint)aVector + 16) - *(int*)((nint)aVector + 12)) / 28);
        return result;
    }

    /// <summary>
    /// Nulls all three pointers first, then allocates room for _Capacity elements with none
    /// constructed: last equals first, and end equals first + _Capacity × 28. A zero request
    /// returns false and leaves the vector empty, and a request above GetFreeCapacity goes to
    /// ThrowLengthError. Because the pointers are cleared without freeing, the vector must not own
    /// a buffer when this is called.
    /// </summary>
    internal static bool ReserveCapacity(NativeStd.IlBufferVector* aVector, uint _Capacity)
    {
        *(int*)((nint)aVector + 12) = 0;
        *(int*)((nint)aVector + 16) = 0;
        *(int*)((nint)aVector + 20) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (GetFreeCapacity(aVector) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                *(NativeStd.IlBuffer**)((nint)aVector + 12) = AllocateBuffer((NativeStd.NativeCopyOps*)((nint)aVector + 8), _Capacity);
                *(int*)((nint)aVector + 16) = *(int*)((nint)aVector + 12);
                *(int*)((nint)aVector + 20) = *(int*)((nint)aVector + 12) + (int)_Capacity * 28;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Constructs _Count copies of *_Val at _Ptr and returns _Ptr + _Count × 28.
    /// </summary>
    internal static NativeStd.IlBuffer* FillRangeAt(NativeStd.IlBufferVector* aVector, NativeStd.IlBuffer* _Ptr, uint _Count, NativeStd.IlBuffer* _Val)
    {
        FillIlBuffersUninitialized(_Ptr, _Count, _Val, (NativeStd.NativeCopyOps*)((nint)aVector + 8));
        NativeStd.IlBuffer* result = (NativeStd.IlBuffer*)((nint)_Ptr + (int)(_Count * 28u));
        return result;
    }

    /// <summary>
    /// The allocator holds no state, so it is returned as is; AssignAllocator likewise copies
    /// nothing.
    /// </summary>
    internal static NativeStd.NativeCopyOps* GetAllocator(NativeStd.NativeCopyOps* aAllocator)
    {
        return aAllocator;
    }

    internal static NativeStd.NativeCopyOps* AssignAllocator(NativeStd.NativeCopyOps* aAllocator, NativeStd.NativeCopyOps* aOther)
    {
        return aAllocator;
    }

    /// <summary>
    /// Reads the owned pointer without giving up ownership.
    /// </summary>
    internal static NativeStd.IlBufferVector* GetHandle(NativeStd.VectorHolder* aHolder)
    {
        NativeStd.IlBufferVector* result = *(NativeStd.IlBufferVector**)aHolder;
        return result;
    }

    /// <summary>
    /// Returns the owned pointer and nulls the holder, so the caller becomes its only owner.
    /// </summary>
    internal static NativeStd.IlBufferVector* TakeHandle(NativeStd.VectorHolder* aHolder)
    {
        NativeStd.IlBufferVector* result;
        NativeStd.IlBufferVector* vector = *(NativeStd.IlBufferVector**)aHolder;
        *(NativeStd.IlBufferVector**)aHolder = null;
        result = vector;
        return result;
    }

    /// <summary>
    /// Builds the begin iterator from offset 12.
    /// </summary>
    internal static NativeStd.IlIterator* GetBeginIterator(NativeStd.IlBufferVector* aVector, NativeStd.IlIterator* aIterator)
    {
        InitIterator(aIterator, *(NativeStd.IlBuffer**)((nint)aVector + 12), (NativeStd._Container_base_aux*)aVector);
        NativeStd.IlIterator* result = aIterator;
        return result;
    }

    /// <summary>
    /// Returns the allocator's fixed maximum element count, not the space left in the current
    /// buffer; ReserveCapacity compares requests against it.
    /// </summary>
    internal static uint GetFreeCapacity(NativeStd.IlBufferVector* aVector)
    {
        uint result = GetMaxElements((NativeStd.NativeCopyOps*)((nint)aVector + 8));
        return result;
    }

    /// <summary>
    /// Destroys the elements in [first, last), frees the buffer with its full capacity as the
    /// count, and then nulls the three pointers. On an unallocated vector, only the nulling
    /// happens.
    /// </summary>
    internal static void ClearVector(NativeStd.IlBufferVector* aVector)
    {
        if (*(int*)((nint)aVector + 12) != 0)
        {
            DestroyRange(aVector, *(NativeStd.IlBuffer**)((nint)aVector + 12), *(NativeStd.IlBuffer**)((nint)aVector + 16));
            DeallocateBuffer((NativeStd.NativeCopyOps*)((nint)aVector + 8), *(NativeStd.IlBuffer**)((nint)aVector + 12), (uint)((*(int*)((nint)aVector + 20) - *(int*)((nint)aVector + 12)) / 28));
        }
        *(int*)((nint)aVector + 12) = 0;
        *(int*)((nint)aVector + 16) = 0;
        *(int*)((nint)aVector + 20) = 0;
    }

    /// <summary>
    /// The allocator argument is unused; the typed null only selects the element type for
    /// AllocateArray.
    /// </summary>
    internal static NativeStd.IlBuffer* AllocateBuffer(NativeStd.NativeCopyOps* aAllocator, uint _Count)
    {
        NativeStd.IlBuffer* result = AllocateArray(_Count, (NativeStd.IlBuffer*)null);
        return result;
    }

    internal static NativeStd.IlIterator* InitIterator(NativeStd.IlIterator* aIterator, NativeStd.IlBuffer* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        InitIteratorBase((NativeStd.IlConstIterator*)aIterator, _Ptr, _Pvector);
        return aIterator;
    }

    /// <summary>
    /// Returns the distance in elements between two iterators, which must share a container or an
    /// invalid parameter is reported. Pointers 2084 and 2000 give 84 / 28 = 3.
    /// </summary>
    internal static int IteratorDifference(NativeStd.IlConstIterator* aIterator, NativeStd.IlConstIterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)aIterator, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result = (*(int*)((nint)aIterator + 4) - *(int*)((nint)_Right + 4)) / 28;
        return result;
    }

    /// <summary>
    /// Destroys the range with the allocator embedded at the vector's offset 8.
    /// </summary>
    internal static void DestroyRange(NativeStd.IlBufferVector* aVector, NativeStd.IlBuffer* _First, NativeStd.IlBuffer* _Last)
    {
        DestroyRangeElements(_First, _Last, (NativeStd.NativeCopyOps*)((nint)aVector + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Frees the block whatever aCount is, since the count is never read.
    /// </summary>
    internal static void DeallocateBuffer(NativeStd.NativeCopyOps* aAllocator, NativeStd.IlBuffer* _Ptr, uint aCount)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Returns the fixed maximum. The else branch would turn a zero maximum into 1, but with this
    /// constant it is never taken.
    /// </summary>
    internal static uint GetMaxElements(NativeStd.NativeCopyOps* aAllocator)
    {
        uint maxCount = 153391689u;
        uint count;
        if (0u < maxCount)
        {
            count = maxCount;
        }
        else
        {
            count = 1u;
        }
        uint result = count;
        return result;
    }

    /// <summary>
    /// Delegates to the checked base, which applies the bounds rule described at
    /// AdvanceIteratorBase.
    /// </summary>
    internal static NativeStd.IlIterator* AdvanceIterator(NativeStd.IlIterator* aIterator, int _Off)
    {
        AdvanceIteratorBase((NativeStd.IlConstIterator*)aIterator, _Off);
        NativeStd.IlIterator* result = aIterator;
        return result;
    }

    /// <summary>
    /// Applies the same validation as InitDescriptionIterator, for 28-byte elements: a container is
    /// required, and the pointer must lie within its [first, last].
    /// </summary>
    internal static NativeStd.IlConstIterator* InitIteratorBase(NativeStd.IlConstIterator* aIterator, NativeStd.IlBuffer* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        ResetIteratorWrapper((NativeStd.IlIteratorAux*)aIterator);
        if (_Pvector == null || *(uint*)((nint)_Pvector + 12) > (nuint)_Ptr || !((nuint)_Ptr <= *(uint*)((nint)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, _Pvector);
        *(NativeStd.IlBuffer**)((nint)aIterator + 4) = _Ptr;
        return aIterator;
    }

    internal static NativeStd.IlIteratorAux* ResetIteratorWrapper(NativeStd.IlIteratorAux* aIterator)
    {
        ResetIteratorBaseAux((NativeStd.IlIteratorBase*)aIterator);
        return aIterator;
    }

    internal static NativeStd.IlIteratorBase* ResetIteratorBaseAux(NativeStd.IlIteratorBase* aIterator)
    {
        ClearIteratorProxy((NativeStd._Iterator_base_aux*)aIterator);
        return aIterator;
    }

    /// <summary>
    /// Uses the same bounds rule as description iterators, with 28-byte steps. From first 2000 with
    /// last 2084, _Off 3 reaches 2084 and is accepted; _Off 4 reaches 2112 and is rejected.
    /// </summary>
    internal static NativeStd.IlConstIterator* AdvanceIteratorBase(NativeStd.IlConstIterator* aIterator, int _Off)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)aIterator + 4) + _Off * 28) > *(uint*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 16) || (uint)(*(int*)((nint)aIterator + 4) + _Off * 28) < *(uint*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)aIterator + 4) = *(int*)((nint)aIterator + 4) + _Off * 28;
        NativeStd.IlConstIterator* result = aIterator;
        return result;
    }

    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Ptr with the allocator at offset 8 and returns
    /// the end of the written range.
    /// </summary>
    internal static NativeStd.IlBuffer* UninitializedCopyRange(NativeStd.IlBufferVector* aVector, NativeStd.IlBuffer* _First, NativeStd.IlBuffer* _Last, NativeStd.IlBuffer* _Ptr)
    {
        NativeStd.IlBuffer* result = CopyIlBuffersUninitialized(_First, _Last, _Ptr, (NativeStd.NativeCopyOps*)((nint)aVector + 8));
        return result;
    }

    internal static NativeStd.AllocatorHolder* GetHeader(NativeStd.AllocatorHolder* aHolder, NativeStd.NativeCopyOps* aAllocator)
    {
        return aHolder;
    }

    internal static NativeStd._Nonscalar_ptr_iterator_tag GetNonscalarElementTag(NativeStd.IlBuffer** aFirst, NativeStd.IlBuffer** aLast)
    {
        NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal static NativeStd.IlBuffer* ReadElementIterator(NativeStd.IlBuffer** _It)
    {
        NativeStd.IlBuffer* result = ReadElementIterator(_It, default(NativeStd._Unchanged_checked_iterator_base_type_tag));
        return result;
    }

    /// <summary>
    /// Assigns *_Val to each element that is already constructed, stepping 28 bytes at a time.
    /// </summary>
    internal static void FillRangeWithValue(NativeStd.IlBuffer* _First, NativeStd.IlBuffer* _Last, NativeStd.IlBuffer* _Val)
    {
        while ((nint)_First != (nint)_Last)
        {
            CopyIlBufferValue(_First, _Val);
            _First = (NativeStd.IlBuffer*)((nint)_First + 28);
        }
    }

    internal static NativeStd.random_access_iterator_tag* GetRandomAccessTagPointer(NativeStd.random_access_iterator_tag* aTag, NativeStd.IlBuffer** aFirst, NativeStd.IlBuffer** aLast)
    {
        NativeStd.random_access_iterator_tag* result = aTag;
        return result;
    }

    /// <summary>
    /// The swap tag makes moves swap elements instead of copying them.
    /// </summary>
    internal static NativeStd._Swap_move_tag GetSwapMoveTag(NativeStd.IlBuffer** aIterator)
    {
        NativeStd._Swap_move_tag result = default(NativeStd._Swap_move_tag);
        return result;
    }

    /// <summary>
    /// Destroys each 28-byte element in place; the buffer itself is freed separately by
    /// DeallocateBuffer.
    /// </summary>
    internal static void DestroyRangeElements(NativeStd.IlBuffer* _First, NativeStd.IlBuffer* _Last, NativeStd.NativeCopyOps* _Al, NativeStd._Nonscalar_ptr_iterator_tag aIteratorTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            DestroyElement(_Al, _First);
            _First = (NativeStd.IlBuffer*)((nint)_First + 28);
        }
    }

    /// <summary>
    /// The allocator is unused; the element is constructed at _Ptr as a copy of *_Val.
    /// </summary>
    internal static void ConstructElement(NativeStd.NativeCopyOps* aAllocator, NativeStd.IlBuffer* _Ptr, NativeStd.IlBuffer* _Val)
    {
        ConstructIlBuffer(_Ptr, _Val);
    }

    internal static void DestroyElement(NativeStd.NativeCopyOps* aAllocator, NativeStd.IlBuffer* _Ptr)
    {
        ClearElement(_Ptr);
    }

    internal static NativeStd.IlBuffer* ReadElementIterator(NativeStd.IlBuffer** _It, NativeStd._Unchanged_checked_iterator_base_type_tag aBaseTag)
    {
        NativeStd.IlBuffer* result = *_It;
        return result;
    }

    /// <summary>
    /// Walks backwards in 28-byte steps and moves each element by swapping it into the destination.
    /// The source slots therefore end up holding the destination's old contents rather than being
    /// emptied. Returns the new start of the destination range.
    /// </summary>
    internal static NativeStd.IlBuffer* MoveRangeBackward(NativeStd.IlBuffer* _First, NativeStd.IlBuffer* _Last, NativeStd.IlBuffer* _Dest, NativeStd.forward_iterator_tag aIteratorTag, NativeStd._Swap_move_tag aMoveTag, NativeStd._Range_checked_iterator_tag aRangeTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (NativeStd.IlBuffer*)((nint)_Last - 28);
            _Dest = (NativeStd.IlBuffer*)((nint)_Dest - 28);
            MoveElementValue(_Dest, _Last);
        }
        NativeStd.IlBuffer* result = _Dest;
        return result;
    }

    /// <summary>
    /// Flag 0 destroys the element without freeing its memory, which belongs to the vector's
    /// buffer.
    /// </summary>
    internal static void ClearElement(NativeStd.IlBuffer* _Ptr)
    {
        DestroyIlBuffer(_Ptr, 0u);
    }

    internal static void MoveElementValue(NativeStd.IlBuffer* _Left, NativeStd.IlBuffer* _Right)
    {
        MoveElementInto(_Left, _Right);
    }

    internal static void MoveElementInto(NativeStd.IlBuffer* _Left, NativeStd.IlBuffer* _Right)
    {
        SwapIlBuffer(_Left, _Right);
    }

    internal static void ReleaseQueryHolder(Globals.QueryHolder* aHolder)
    {
        DeleteQueryPointer((NativeStd.QueryPointer*)aHolder);
    }

    internal static void ReleaseTransaction(sql.Transaction_t* aTransaction)
    {
        ReleaseIlBuffer((NativeStd.IlBuffer*)aTransaction);
    }

    /// <summary>
    /// Copy-assigns the other transaction's buffer into this one and returns the target.
    /// </summary>
    internal static sql.Transaction_t* AssignTransaction(sql.Transaction_t* aTransaction, sql.Transaction_t* aOther)
    {
        CopyIlBufferValue((NativeStd.IlBuffer*)aTransaction, (NativeStd.IlBuffer*)aOther);
        return aTransaction;
    }

    internal static void ReleaseJournalHolder(Globals.NativeJournalSource* aSource)
    {
        ReleaseJournalPage((NativeStd.JournalPagePointer*)aSource);
    }

    /// <summary>
    /// Returns the interface pointer stored at offset 4 without transferring ownership.
    /// </summary>
    internal static sql.DatabaseIntf_t* GetDatabaseInterface(Globals.DatabaseHolder* aHolder)
    {
        sql.DatabaseIntf_t* result = *(sql.DatabaseIntf_t**)((nint)aHolder + 4);
        return result;
    }

    internal static Globals.QueryHolder* SetQuery(Globals.QueryHolder* aHolder, sql.Query_t* aPtr)
    {
        SetQueryPointer((NativeStd.QueryPointer*)aHolder, aPtr);
        return aHolder;
    }

    /// <summary>
    /// Takes ownership: TakeQuery nulls the holder and the caller receives the query.
    /// </summary>
    internal static sql.Query_t* GetQuery(Globals.QueryHolder* aHolder)
    {
        sql.Query_t* result = TakeQuery((NativeStd.QueryPointer*)aHolder);
        return result;
    }

    internal static void ResetQuery(Globals.QueryHolder* aHolder, sql.Query_t* aPtr)
    {
        ResetQueryPointer((NativeStd.QueryPointer*)aHolder, aPtr);
    }

    /// <summary>
    /// Deletes the owned page with flag 1 when one is present; the pointer in the holder is left
    /// unchanged.
    /// </summary>
    internal static void ReleaseJournalPage(NativeStd.JournalPagePointer* aPointer)
    {
        sql.JournalPage_t* page = *(sql.JournalPage_t**)aPointer;
        if (page != null)
        {
            DeleteJournalPage(page, 1u);
        }
    }

    /// <summary>
    /// Closes the interface only when the pointer at offset 4 is nonzero, and does not clear that
    /// pointer afterwards.
    /// </summary>
    internal static void CloseDatabase(Globals.DatabaseHolder* aHolder)
    {
        if (*(int*)((nint)aHolder + 4) != 0)
        {
            CloseDatabaseInterface(*(sql.DatabaseIntf_t**)((nint)aHolder + 4));
        }
    }

    /// <summary>
    /// Reads the query without taking ownership, unlike GetQuery.
    /// </summary>
    internal static sql.Query_t* PeekQuery(Globals.QueryHolder* aHolder)
    {
        sql.Query_t* result = GetQueryPointer((NativeStd.QueryPointer*)aHolder);
        return result;
    }

    /// <summary>
    /// Overwrites the pointer without releasing the previous query.
    /// </summary>
    internal static NativeStd.QueryPointer* SetQueryPointer(NativeStd.QueryPointer* aPointer, sql.Query_t* _Ptr)
    {
        *(sql.Query_t**)aPointer = _Ptr;
        return aPointer;
    }

    internal static sql.Query_t* TakeQuery(NativeStd.QueryPointer* aPointer)
    {
        sql.Query_t* result;
        sql.Query_t* query = *(sql.Query_t**)aPointer;
        *(sql.Query_t**)aPointer = null;
        result = query;
        return result;
    }

    /// <summary>
    /// Takes ownership: the holder's page pointer is set to null and returned to the caller.
    /// </summary>
    internal static sql.JournalPage_t* GetJournalPage(Globals.NativeJournalSource* aSource)
    {
        sql.JournalPage_t* result = TakeJournalPage((NativeStd.JournalPagePointer*)aSource);
        return result;
    }

    /// <summary>
    /// Overwrites the pointer without releasing the previous page.
    /// </summary>
    internal static NativeStd.JournalPagePointer* SetJournalPagePointer(NativeStd.JournalPagePointer* aPointer, sql.JournalPage_t* _Ptr)
    {
        *(sql.JournalPage_t**)aPointer = _Ptr;
        return aPointer;
    }

    internal static sql.Query_t* GetQueryPointer(NativeStd.QueryPointer* aPointer)
    {
        sql.Query_t* result = *(sql.Query_t**)aPointer;
        return result;
    }

    internal static sql.JournalPage_t* TakeJournalPage(NativeStd.JournalPagePointer* aPointer)
    {
        sql.JournalPage_t* result;
        sql.JournalPage_t* page = *(sql.JournalPage_t**)aPointer;
        *(sql.JournalPage_t**)aPointer = null;
        result = page;
        return result;
    }

    /// <summary>
    /// Records the holder's address in aRef; nothing is copied or transferred.
    /// </summary>
    internal static Globals.QueryHolder.QueryHolderRef* InitAutoQuery(Globals.QueryHolder* aHolder, Globals.QueryHolder.QueryHolderRef* aRef)
    {
        SetAutoQuery(aRef, aHolder);
        Globals.QueryHolder.QueryHolderRef* result = aRef;
        return result;
    }

    /// <summary>
    /// Records the journal source's address in aRef; nothing is copied or transferred.
    /// </summary>
    internal static Globals.NativeJournalSource.JournalSourceRef* InitAutoJournal(Globals.NativeJournalSource* aSource, Globals.NativeJournalSource.JournalSourceRef* aRef)
    {
        SetAutoJournal(aRef, aSource);
        Globals.NativeJournalSource.JournalSourceRef* result = aRef;
        return result;
    }

    internal static Globals.QueryHolder.QueryHolderRef* SetAutoQuery(Globals.QueryHolder.QueryHolderRef* aRef, Globals.QueryHolder* aAutoPtr)
    {
        *(Globals.QueryHolder**)aRef = aAutoPtr;
        return aRef;
    }

    internal static Globals.NativeJournalSource.JournalSourceRef* SetAutoJournal(Globals.NativeJournalSource.JournalSourceRef* aRef, Globals.NativeJournalSource* aAutoPtr)
    {
        *(Globals.NativeJournalSource**)aRef = aAutoPtr;
        return aRef;
    }

    /// <summary>
    /// Selects and focuses the last item. An empty list gives lastIndex −1, so nothing happens, and
    /// earlier selections are not cleared.
    /// </summary>
    internal static void SelectLastItem(ListView theListView)
    {
        int lastIndex = theListView.Items.Count - 1;
        if (lastIndex >= 0)
        {
            theListView.Items[lastIndex].Selected = true;
            theListView.Items[lastIndex].Focused = true;
        }
    }

    /// <summary>
    /// Selects and focuses item 0 when the list has any items, and leaves other selections alone.
    /// </summary>
    internal static void SelectFirstItem(ListView theListView)
    {
        if (theListView.Items.Count > 0)
        {
            theListView.Items[0].Selected = true;
            theListView.Items[0].Focused = true;
        }
    }

    /// <summary>
    /// Multiplying a value by DegreesFactor scales it by 180 / PiConstant.
    /// </summary>
    internal static void ComputeDegreesFactor2()
    {
        DegreesFactor = 180d / PiConstant;
    }

    internal static string GetBoatProfileNameTemplate()
    {
        // Looks up the template text in the resource manager by its key.
        string result = GetResManager().GetString("BoatProfileNameTemplate");
        return result;
    }

    internal static int GetUtf8CodePage()
    {
        // 65001 is the standard Windows code page identifier for UTF-8.
        return 65001;
    }

    internal static ushort GetCodePageId()
    {
        // Narrows GetCodePage's result to ushort, so only its low 16 bits are kept.
        return (ushort)GetCodePage();
    }

    internal static void ReleaseNameField(NativeStd.NamedField* aField)
    {
        // The string inside the field starts at offset 4.
        TidyNativeString((NativeStd.NativeString*)((nint)aField + 4));
    }

    internal static int GetUnicodeCodePage()
    {
        // 1200 is the standard Windows code page identifier for UTF-16 little-endian.
        return 1200;
    }

    internal static void DeleteHandle(NativeStd.HandleBox* aBox)
    {
        // Deletes the pointer stored in the box, and the box keeps the old address afterwards;
        // DeleteBuffer does the same.
        delete(*(void**)aBox);
    }

    internal static void DeleteBuffer(NativeStd.BufferBox* aBox)
    {
        delete(*(void**)aBox);
    }

    /// <summary>
    /// Both iterators must have the same nonzero container at offset 0, or an invalid parameter is
    /// reported. Equality is then decided by comparing the element pointers at offset 4.
    /// </summary>
    internal static bool AreConstIteratorsEqual(NativeStd.EntryContainer.const_iterator* aIterator, NativeStd.EntryContainer.const_iterator* _Right)
    {
        uint container = *(uint*)aIterator;
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)aIterator + 4) == *(int*)((nint)_Right + 4);
    }
}
