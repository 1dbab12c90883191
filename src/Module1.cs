/*
 * Moves data between native memory blocks and managed objects: small static helpers read, copy,
 * clear and free fields at fixed byte offsets inside native structures. Most slot types share one
 * rule: a 32-bit value of zero means empty. Has* methods test that value, the slot-freeing helpers
 * delete the pointee and write 0, and Destroy* methods also delete the block itself when bit 0 of
 * their flag is set. Route plans are held through GCHandle values stored in native slots, so a
 * handle must be allocated by AllocateGcHandle before ResolveGcHandleTarget, ResetRoutePlan or
 * SetGcHandleTarget touch it, and it is released by FreeGcHandle. Other helpers compare semicircle
 * integers, route trails and names, store a double with a presence flag, and pass active-data
 * callbacks to the managed object that GetHandleTarget returns from offset 8.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

partial class Module1 {

  /// <summary>
  /// Copies the four 16-bit fields of aOtherVersion into a, 8 bytes in all, at offsets 0, 2, 4 and
  /// 6. It returns a so the call can be used as an assignment. Passing the same pointer twice
  /// rewrites each field with itself.
  /// </summary>
  [SpecialName]
  internal static unsafe Windows2.Version_t* CopyVersion(Windows2.Version_t* a, Windows2.Version_t* aOtherVersion) {
    *(ushort*)a = *(ushort*)aOtherVersion;
    *(ushort*)((nint)a + 2) = *(ushort*)((nint)aOtherVersion + 2);
    *(ushort*)((nint)a + 4) = *(ushort*)((nint)aOtherVersion + 4);
    *(ushort*)((nint)a + 6) = *(ushort*)((nint)aOtherVersion + 6);
    return a;
  }

  /// <summary>
  /// Copies the Version_t that sits 24 bytes into the metadata block into the caller's buffer b and
  /// returns b. The metadata block is only read.
  /// </summary>
  internal static unsafe Windows2.Version_t* CopyFileVersion(Windows2.FileMetaData_t* a, Windows2.Version_t* b) {
    CopyVersion(b, (Windows2.Version_t*)((nint)a + 24));
    Windows2.Version_t* c = b;
    return c;
  }

  /// <summary>
  /// Passes the pointer slot 96 bytes into the session state to HasPointerSlot, so the result is
  /// true only when that slot holds a nonzero address. The pointee is not examined.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsOffset96Set(Windows2.SessionState* a) {
    bool b = HasPointerSlot((Globals.PointerSlot*)((nint)a + 96));
    return b;
  }

  /// <summary>
  /// Empty body: releasing this container base changes nothing, whatever state it is in.
  /// </summary>
  internal static unsafe void ReleaseContainerBase(NativeStd._Container_base_aux* a) {
  }

  /// <summary>
  /// Frees _Ptr with delete. Neither the holder a nor the count argument affects what is released.
  /// </summary>
  internal static unsafe void FreeAuxContainer(NativeStd.AllocatorHolder* a, NativeStd._Aux_cont* _Ptr, uint __unnamed001) {
    delete((void*)_Ptr);
  }

  /// <summary>
  /// Tears down the allocator by passing it to DestroyBaseAllocator as its BaseAllocator part.
  /// </summary>
  internal static unsafe void ReleaseBufferAllocator(NativeStd.BufferAllocator2* a) {
    DestroyBaseAllocator((NativeStd.BaseAllocator*)a);
  }

  /// <summary>
  /// Empty body: no per-element construction is done for a byte range. The call that
  /// InitScalarRange makes through here therefore changes no memory.
  /// </summary>
  internal static unsafe void ConstructScalarRange(byte* _First, byte* _Last, NativeStd.BufferAllocator3* _Al, NativeStd._Scalar_ptr_iterator_tag __unnamed003) {
  }

  /// <summary>
  /// Returns a default-valued scalar-pointer tag. The two pointer arguments select this overload
  /// and are not read.
  /// </summary>
  internal static unsafe NativeStd._Scalar_ptr_iterator_tag DefaultIteratorTag(byte** a, byte** b) {
    NativeStd._Scalar_ptr_iterator_tag c, e = default(NativeStd._Scalar_ptr_iterator_tag);
    c = e;
    return c;
  }

  /// <summary>
  /// Passes the range from _First to _Last to ConstructScalarRange, together with the allocator 8
  /// bytes into the buffer and the tag from DefaultIteratorTag.
  /// </summary>
  internal static unsafe void InitScalarRange(NativeStd.ArrayBuffer* a, byte* _First, byte* _Last) {
    ConstructScalarRange(_First, _Last, (NativeStd.BufferAllocator3*)((nint)a + 8), DefaultIteratorTag(&_First, &_Last));
  }

  /// <summary>
  /// Frees the block with delete. The size argument does not change what is released.
  /// </summary>
  internal static unsafe void FreeScalarBuffer(NativeStd.BufferAllocator3* a, byte* _Ptr, uint __unnamed001) {
    delete((void*)_Ptr);
  }

  /// <summary>
  /// Returns the buffer to its empty state. It uses three 32-bit addresses: offset 12 is the range
  /// start, offset 16 is the range end, and the difference between offset 20 and offset 12 is the
  /// size that is freed. For example, 0x1000 at offset 12 and 0x1040 at offset 20 free 64 bytes.
  /// </summary>
  internal static unsafe void ResetScalarRange(NativeStd.ArrayBuffer* a) {
    // A zero start address means nothing is held, so the free is skipped and only the zeroing
    // below runs. Because all three fields end at 0, a second call also skips the free.
    if (*(int*)((nint)a + 12) != 0) {
      InitScalarRange(a, (byte*)*(int*)((nint)a + 12), (byte*)*(int*)((nint)a + 16));
      FreeScalarBuffer((NativeStd.BufferAllocator3*)((nint)a + 8), (byte*)*(int*)((nint)a + 12), (uint)(*(int*)((nint)a + 20) - *(int*)((nint)a + 12)));
    }
    *(int*)((nint)a + 12) = 0;
    *(int*)((nint)a + 16) = 0;
    *(int*)((nint)a + 20) = 0;
  }

  /// <summary>
  /// Empty body: disposing this type has no effect.
  /// </summary>
  internal static unsafe void DisposeNonCopyable(Globals.NonCopyable_t* a) {
  }

  /// <summary>
  /// An empty native string yields string.Empty without reading its character buffer. Otherwise a
  /// new managed string is built from the characters that GetNativeStringChars returns, so later
  /// changes to the native string do not alter the result.
  /// </summary>
  internal static unsafe string ToManagedString(NativeStd.NativeString* aString) {
    string a;
    if (IsNativeStringEmpty(aString)) a = string.Empty;
    else a = new string(GetNativeStringChars(aString));
    return a;
  }

  /// <summary>
  /// Returns the address of the native string 36 bytes into the key object. This is a view into the
  /// key, not a copy, and it lives only as long as the key does.
  /// </summary>
  internal static unsafe NativeStd.NativeString* GetKeyName(Windows2.RegKey_t* a) {
    NativeStd.NativeString* b = (NativeStd.NativeString*)((nint)a + 36);
    return b;
  }

  /// <summary>
  /// True when the first 32-bit word of the slot is nonzero. The pointee is not examined.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasOwnedPointer(Globals.NativeFlag2* a) {
    int c;
    if (*(int*)a != 0) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  /// <summary>
  /// Frees the block whose address is held 4 bytes into the object, but only when that word is
  /// nonzero. The word is not cleared here.
  /// </summary>
  internal static unsafe void ReleaseOwnedBuffer(Globals.OwnedBuffer* a) {
    if (*(int*)((nint)a + 4) == 0) { }
    else FreeOwnedBufferBlock(*(int*)((nint)a + 4));
  }

  /// <summary>
  /// Writes 0 into the slot without freeing what it held. FreePointerSlot is the helper that
  /// deletes the string first.
  /// </summary>
  internal static unsafe Globals.PointerSlot* ClearPointerSlot(Globals.PointerSlot* a) {
    *(int*)a = 0;
    return a;
  }

  /// <summary>
  /// All the work of releasing a string-owning slot is done in FreePointerSlot.
  /// </summary>
  internal static unsafe void ReleasePointerSlot(Globals.PointerSlot* a) {
    FreePointerSlot(a);
  }

  /// <summary>
  /// Writes aString under aName through SetRegKeyStringValue, reinterpreting the key pointer as
  /// win.RegKey_t.
  /// </summary>
  internal static unsafe void SetRegistryValue(Windows2.RegKey_t* a, NativeStd.NativeString* aName, NativeStd.NativeString* aString) {
    SetRegKeyStringValue((win.RegKey_t*)a, aName, aString);
  }

  /// <summary>
  /// Assignment form: passes the slot and the new string to AccessPointerSlotString, then returns
  /// the slot so assignments can chain.
  /// </summary>
  internal static unsafe Globals.PointerSlot* AssignPointerSlot(Globals.PointerSlot* a, NativeStd.NativeString* rhs) {
    AccessPointerSlotString(a, rhs);
    Globals.PointerSlot* b = a;
    return b;
  }

  /// <summary>
  /// Tidies the string's storage first. When bit 0 of b is set, it then also deletes the string
  /// object itself. The pointer is returned in both cases, but after a call with b = 1 it no longer
  /// addresses live memory.
  /// </summary>
  internal static unsafe void* DestroyStringBuffer(NativeStd.NativeString* a, uint b) {
    TidyNativeString(a);
    if ((b & 1u) != 0u) delete((void*)a);
    void* c = (void*)a;
    return c;
  }

  /// <summary>
  /// Destroys the owned string, if any, with flag 1, so both its contents and its memory are
  /// released. It then writes 0 into the slot in every case, so calling it again on the same slot
  /// finds 0 and deletes nothing.
  /// </summary>
  internal static unsafe void FreePointerSlot(Globals.PointerSlot* a) {
    NativeStd.NativeString* b = (NativeStd.NativeString*)*(int*)a;
    void* c;
    if (b != null) c = DestroyStringBuffer(b, 1u);
    else c = null;
    *(int*)a = 0;
  }

  /// <summary>
  /// Tests for an empty slot: a nonzero first word means a string is attached. IsOffset96Set relies
  /// on this test.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasPointerSlot(Globals.PointerSlot* a) {
    int c;
    if (*(int*)a != 0) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  /// <summary>
  /// Passes the registry exception to ThrowException as its Exception_t part.
  /// </summary>
  internal static unsafe void ReleaseRegistryException(Windows2.RegException_t* a) {
    ThrowException((Globals.Exception_t*)a);
  }

  /// <summary>
  /// Tidies the native string 4 bytes into the mini-dump object. This is the same string whose
  /// address GetMiniDumpName returns.
  /// </summary>
  internal static unsafe void ReleaseMiniDumpName(Windows2.MiniDump_t* a) {
    TidyNativeString((NativeStd.NativeString*)((nint)a + 4));
  }

  /// <summary>
  /// Throws Native.Assert_t carrying aFilename and aLineNumber when isOK is false; when it is true
  /// the method returns with no side effect. The line number is 16-bit, so values above 65535
  /// cannot be carried.
  /// </summary>
  internal static unsafe void AssertOrThrow([MarshalAs(UnmanagedType.U1)] bool isOK, sbyte* aFilename, ushort aLineNumber) {
    if (!isOK) throw new Native.Assert_t(aFilename, aLineNumber);
  }

  /// <summary>
  /// Resolves the GC handle kept 4712 bytes into the active-data object to the managed route plan.
  /// The result is null when the handle is allocated but has no target.
  /// </summary>
  internal static unsafe bc.ActiveRoutePlan_t GetActiveRoutePlan(bc.ActiveDataImpl_t* a) {
    bc.ActiveRoutePlan_t b = GetRoutePlanFromHandle((Interop.GcHandleSlot*)((nint)a + 4712));
    return b;
  }

  /// <summary>
  /// Does the same lookup as GetActiveRoutePlan and reduces it to whether the target is non-null.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasActiveRoutePlan(bc.ActiveDataImpl_t* a) {
    int c;
    if (GetRoutePlanFromHandle((Interop.GcHandleSlot*)((nint)a + 4712)) != null) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  /// <summary>
  /// Returns the ActiveData_t exposed by Native.Singleton_t&lt;bc.ActiveData_t&gt;.Instance.
  /// </summary>
  internal static bc.ActiveData_t GetActiveDataInstance() {
    bc.ActiveData_t a = Native.Singleton_t<bc.ActiveData_t>.Instance;
    return a;
  }

  /// <summary>
  /// Releases a Counter slot. FreeHandleSlot deletes the pointee and zeroes the slot.
  /// </summary>
  internal static unsafe void ReleaseHandleSlot(Globals.Counter* a) {
    FreeHandleSlot(a);
  }

  /// <summary>
  /// Assignment form over CopyHandleSlot. It returns the destination so assignments can chain.
  /// </summary>
  internal static unsafe Globals.Counter* AssignHandleSlot(Globals.Counter* a, Globals.Counter* rhs) {
    CopyHandleSlot(a, rhs);
    Globals.Counter* b = a;
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasHandleSlot(Globals.Counter* a) {
    int c;
    if (*(int*)a != 0) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  /// <summary>
  /// Reinterprets the interop slot as a raw GcHandle and resolves it. GetActiveRoutePlan and
  /// HasActiveRoutePlan both call this.
  /// </summary>
  internal static unsafe bc.ActiveRoutePlan_t GetRoutePlanFromHandle(Interop.GcHandleSlot* a) {
    bc.ActiveRoutePlan_t b = ResolveGcHandleTarget((GcHandle*)a);
    return b;
  }

  /// <summary>
  /// Frees the Counter's pointee through ReleaseHandleSlot, then deletes the Counter itself when
  /// bit 0 of b is set. The returned value is a, kept as an address only.
  /// </summary>
  internal static unsafe void* DestroyHandleSlot(Globals.Counter* a, uint b) {
    ReleaseHandleSlot(a);
    if ((b & 1u) != 0u) delete((void*)a);
    void* c = (void*)a;
    return c;
  }

  /// <summary>
  /// Deletes the block addressed by the slot's first word and writes 0 back, so HasHandleSlot
  /// reports false afterwards.
  /// </summary>
  internal static unsafe void FreeHandleSlot(Globals.Counter* a) {
    delete((void*)*(int*)a);
    *(int*)a = 0;
  }

  /// <summary>
  /// If rhs is set, its 32-bit value goes to StoreHandleSlotValue. If rhs is empty, a's own pointee
  /// is freed, so a also ends up empty.
  /// </summary>
  internal static unsafe void CopyHandleSlot(Globals.Counter* a, Globals.Counter* rhs) {
    // Copying a slot onto itself is skipped by this address check. Without it, an empty self-copy
    // would free the slot being read.
    if ((nint)a != (nint)rhs) {
      if (HasHandleSlot(rhs)) StoreHandleSlotValue(a, *(int*)rhs);
      else FreeHandleSlot(a);
    }
  }

  /// <summary>
  /// Turns the stored 32-bit value into a GCHandle and returns its target cast to
  /// ActiveRoutePlan_t. A null target gives null. A zero value makes the GCHandle conversion throw
  /// InvalidOperationException, and a target of another type makes the cast throw
  /// InvalidCastException.
  /// </summary>
  internal static unsafe bc.ActiveRoutePlan_t ResolveGcHandleTarget(GcHandle* a) {
    bc.ActiveRoutePlan_t b;
    nint c = new System.IntPtr(*(int*)a);
    System.Runtime.InteropServices.GCHandle e = (System.Runtime.InteropServices.GCHandle)c;
    b = (bc.ActiveRoutePlan_t)e.Target;
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasBufferSlot(Globals.BufferSlot* a) {
    int c;
    if (*(int*)a != 0) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  /// <summary>
  /// Reads the byte 8 bytes into the holder; any nonzero value counts as set.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsFlagSet(Globals.FlagHolder* a) {
    bool b = *(byte*)((nint)a + 8) != 0;
    return b;
  }

  /// <summary>
  /// Writes 0 into the slot without deleting the int it may point to. FreeBufferSlot is the
  /// deleting form.
  /// </summary>
  internal static unsafe Globals.BufferSlot* ClearBufferSlot(Globals.BufferSlot* a) {
    *(int*)a = 0;
    return a;
  }

  /// <summary>
  /// Reads only the flag byte at offset 8, which SetDoubleValue sets to 1 and ClearDoubleValue sets
  /// to 0. A stored 0.0 therefore still counts as present.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasDoubleValue(Globals.DepthSource* a) {
    bool b = *(byte*)((nint)a + 8) != 0;
    return b;
  }

  /// <summary>
  /// Returns the address of the double stored 16 bytes into the vector. Writes through this address
  /// change the vector itself.
  /// </summary>
  internal static unsafe double* GetVectorComponent(geo.Vector_t* a) {
    double* b = (double*)((nint)a + 16);
    return b;
  }

  /// <summary>
  /// Stores the value at offset 0 and then sets the flag at offset 8 to 1, so HasDoubleValue
  /// becomes true even for 0.0 or NaN.
  /// </summary>
  internal static unsafe void SetDoubleValue(Globals.DepthSource* a, double* aValue) {
    *(double*)a = *aValue;
    *(sbyte*)((nint)a + 8) = 1;
  }

  /// <summary>
  /// Treats a CoordinateSlot as having the same value-plus-flag layout as DepthSource and stores
  /// rhs through SetDoubleValue.
  /// </summary>
  internal static unsafe Globals.CoordinateSlot* AssignDoubleValue(Globals.CoordinateSlot* a, double* rhs) {
    SetDoubleValue((Globals.DepthSource*)a, rhs);
    Globals.CoordinateSlot* b = a;
    return b;
  }

  /// <summary>
  /// Zeroes both the double and its flag, so HasDoubleValue is false afterwards.
  /// </summary>
  internal static unsafe Globals.DepthSource* ClearDoubleValue(Globals.DepthSource* a) {
    *(double*)a = 0.0;
    *(sbyte*)((nint)a + 8) = 0;
    return a;
  }

  internal static unsafe Globals.CoordinateSlot* ResetDoubleValue(Globals.CoordinateSlot* a) {
    ClearDoubleValue((Globals.DepthSource*)a);
    return a;
  }

  /// <summary>
  /// Deletes the int whose address the slot holds, such as one from AllocateIntSlot, and writes 0
  /// so a second free finds an empty slot.
  /// </summary>
  internal static unsafe void FreeBufferSlot(Globals.BufferSlot* a) {
    delete((void*)*(int*)a);
    *(int*)a = 0;
  }

  internal static unsafe void ReleaseBufferSlot(Globals.BufferSlot* a) {
    FreeBufferSlot(a);
  }

  internal static unsafe Globals.BufferSlot* AllocateIntSlot(Globals.BufferSlot* a, int* aValue) {
    int* b = (int*)@new(4u);
    int* c;
    if (b != null) {
      *b = *aValue;
      c = b;
    }
    else c = null;
    *(int*)a = (int)c;
    return a;
  }

  /// <summary>
  /// Returns the address of the string at offset 4, the same string that ReleaseMiniDumpName
  /// tidies.
  /// </summary>
  internal static unsafe NativeStd.NativeString* GetMiniDumpName(Windows2.MiniDump_t* a) {
    NativeStd.NativeString* b = (NativeStd.NativeString*)((nint)a + 4);
    return b;
  }

  /// <summary>
  /// Tests only the first byte of the object; any nonzero value counts as set.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasMiniDumpFlag(Windows2.MiniDump_t* a) {
    bool b = *(byte*)a != 0;
    return b;
  }

  /// <summary>
  /// Releases the buffer's contents, then deletes the buffer itself when bit 0 of b is set.
  /// </summary>
  internal static unsafe void* DestroyIlBuffer(NativeStd.IlBuffer* a, uint b) {
    ReleaseIlBuffer(a);
    if ((b & 1u) != 0u) delete((void*)a);
    void* c = (void*)a;
    return c;
  }

  /// <summary>
  /// Passes the exception object to ThrowException as its Exception_t part. RaiseGridNameNotFound
  /// and RaiseHeadingNameNotFound below do the same for their own types.
  /// </summary>
  internal static unsafe void RaiseDatumNameNotFound(geo.DatumNameNotFound_t* a) {
    ThrowException((Globals.Exception_t*)a);
  }

  internal static unsafe void RaiseGridNameNotFound(geo.GridNameNotFound_t* a) {
    ThrowException((Globals.Exception_t*)a);
  }

  internal static unsafe void RaiseHeadingNameNotFound(geo.HeadingNameNotFound_t* a) {
    ThrowException((Globals.Exception_t*)a);
  }

  /// <summary>
  /// Stores aSemiMajorAxis at offset 0 and 1 / aRecipFlatness at offset 8. For example,
  /// aRecipFlatness = 300 stores about 0.003333. An input of 0 stores positive infinity rather than
  /// raising an error, because double division does not throw.
  /// </summary>
  internal static unsafe geo.Spheroid_t* InitSpheroid(geo.Spheroid_t* a, double aSemiMajorAxis, double aRecipFlatness) {
    *(double*)a = aSemiMajorAxis;
    *(double*)((nint)a + 8) = 1.0 / aRecipFlatness;
    return a;
  }

  /// <summary>
  /// Copies the descriptor by treating both objects as the native string at offset 0 and calling
  /// CopyNativeStringValue. It returns a.
  /// </summary>
  [SpecialName]
  internal static unsafe geo.PosDescriptor_t* AssignPosDescriptor(geo.PosDescriptor_t* a, geo.PosDescriptor_t* b) {
    CopyNativeStringValue((NativeStd.NativeString*)a, (NativeStd.NativeString*)b);
    return a;
  }

  /// <summary>
  /// Tidies that same leading native string.
  /// </summary>
  internal static unsafe void ReleasePosDescriptor(geo.PosDescriptor_t* a) {
    TidyNativeString((NativeStd.NativeString*)a);
  }

  /// <summary>
  /// Reads a 32-bit address stored 392 bytes into the settings and returns it as the heading
  /// interface. A zero word gives null.
  /// </summary>
  internal static unsafe geo.HeadingIntf_t* GetHeadingInterface(geo.Settings_t* a) {
    geo.HeadingIntf_t* b = (geo.HeadingIntf_t*)*(int*)((nint)a + 392);
    return b;
  }

  /// <summary>
  /// Two nulls are equal, and a null left side with a non-null right side is unequal. Otherwise the
  /// left tag's Equals decides, including when the right side is null.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool PositionTagEquals(bc.PositionTag_t aLhs, bc.PositionTag_t aRhs) {
    bool a;
    if (object.ReferenceEquals(null, aLhs)) a = object.ReferenceEquals(null, aRhs);
    else a = aLhs.Equals((object)aRhs);
    return a;
  }

  /// <summary>
  /// Logical negation of PositionTagEquals, with the same null handling.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool PositionTagNotEquals(bc.PositionTag_t aLhs, bc.PositionTag_t aRhs) {
    int b;
    if (!PositionTagEquals(aLhs, aRhs)) b = 1;
    else b = 0;
    bool a = b != 0;
    return a;
  }

  /// <summary>
  /// Releases a trail slot through ReleaseRouteTrailPointer.
  /// </summary>
  internal static unsafe void ReleaseRouteTrailSlot(Globals.RouteTrailSlot* a) {
    ReleaseRouteTrailPointer(a);
  }

  /// <summary>
  /// Allocates a GCHandle for _ptr through AllocateGcHandle and writes it into the slot,
  /// overwriting the previous 32-bit value.
  /// </summary>
  internal static unsafe Interop.GcHandleSlot* SetRoutePlanHandle(Interop.GcHandleSlot* a, bc.ActiveRoutePlan_t _ptr) {
    AllocateGcHandle((GcHandle*)a, _ptr);
    return a;
  }

  /// <summary>
  /// Assignment form. The logic lives in ResetRoutePlan, which is reached through
  /// AssignRoutePlanHandle.
  /// </summary>
  internal static unsafe Interop.GcHandleSlot* AssignRoutePlan(Interop.GcHandleSlot* a, bc.ActiveRoutePlan_t _right) {
    Interop.GcHandleSlot* b = AssignRoutePlanHandle(a, _right);
    return b;
  }

  /// <summary>
  /// Returns Interop._detail_class._safe_true when the handle's target is non-null and _safe_false
  /// otherwise. The handle must already be allocated for HasRoutePlan to resolve it.
  /// </summary>
  internal static unsafe string ToSafeBoolString(Interop.GcHandleSlot* a) {
    string c;
    if (HasRoutePlan(a)) c = Interop._detail_class._safe_true;
    else c = Interop._detail_class._safe_false;
    string b = c;
    return b;
  }

  /// <summary>
  /// Repoints an existing handle at _new_ptr. If the current target is the same object, compared by
  /// reference, nothing happens, so reassigning the same plan does not dispose it. Example: with
  /// target P1 and new value P2, P1.Dispose() runs if P1 implements IDisposable, and then the
  /// handle points to P2. With a new value of null, P1 is disposed and the handle keeps a null
  /// target.
  /// </summary>
  internal static unsafe void ResetRoutePlan(Interop.GcHandleSlot* a, bc.ActiveRoutePlan_t _new_ptr) {
    if ((object)ResolveGcHandleTarget((GcHandle*)a) != (object)_new_ptr) {
      if (HasRoutePlan(a)) {
        System.IDisposable b = ResolveGcHandleTarget((GcHandle*)a) as System.IDisposable;
        int c;
        if (b != null) {
          b.Dispose();
          c = 0;
        }
        else c = 0;
      }
      // The target is swapped only after disposal, so code that runs inside Dispose still sees the
      // old plan through this handle. The same GCHandle is reused rather than a new one allocated.
      SetGcHandleTarget((GcHandle*)a, _new_ptr);
    }
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasPcValue(Globals.PcSlot* a) {
    int c;
    if (*(int*)a != 0) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  /// <summary>
  /// Frees the pointee through ReleaseOwnedPointer, then deletes the slot itself when bit 0 of b is
  /// set.
  /// </summary>
  internal static unsafe void* DestroyOwnedPointer(Globals.NativeFlag2* a, uint b) {
    ReleaseOwnedPointer(a);
    if ((b & 1u) != 0u) delete((void*)a);
    void* c = (void*)a;
    return c;
  }

  /// <summary>
  /// Releases the trail the slot points to, then deletes the slot itself when bit 0 of b is set.
  /// </summary>
  internal static unsafe void* DestroyRouteTrailSlot(Globals.RouteTrailSlot* a, uint b) {
    ReleaseRouteTrailSlot(a);
    if ((b & 1u) != 0u) delete((void*)a);
    void* c = (void*)a;
    return c;
  }

  /// <summary>
  /// Runs ResetRoutePlan and returns the slot, which gives AssignRoutePlan its chainable result.
  /// </summary>
  internal static unsafe Interop.GcHandleSlot* AssignRoutePlanHandle(Interop.GcHandleSlot* a, bc.ActiveRoutePlan_t _right) {
    ResetRoutePlan(a, _right);
    Interop.GcHandleSlot* b = a;
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasRoutePlan(Interop.GcHandleSlot* a) {
    int c;
    if (ResolveGcHandleTarget((GcHandle*)a) != null) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  /// <summary>
  /// Creates a normal (strong) GCHandle, which keeps t from being collected until FreeGcHandle
  /// runs, and stores the handle value as a 32-bit word in the slot. A null t still yields an
  /// allocated handle, which HasRoutePlan then reports as having no plan.
  /// </summary>
  internal static unsafe GcHandle* AllocateGcHandle(GcHandle* a, bc.ActiveRoutePlan_t t) {
    IntPtr ip = (IntPtr)GCHandle.Alloc((object)t);
    *(int*)a = (int)ip.ToPointer();
    return a;
  }

  /// <summary>
  /// Frees the handle and zeroes the slot. Calling it again converts 0 to a GCHandle, which throws
  /// InvalidOperationException.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void FreeGcHandle(GcHandle* a) {
    IntPtr ip = new IntPtr(*(int*)a);
    GCHandle h = (GCHandle)ip;
    h.Free();
    *(int*)a = 0;
  }

  /// <summary>
  /// Changes the target of the existing handle through GCHandle.Target and leaves the handle value
  /// in the slot unchanged. The old target is no longer kept alive by this handle.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe GcHandle* SetGcHandleTarget(GcHandle* a, bc.ActiveRoutePlan_t t) {
    GcHandle* b;
    IntPtr ip = new IntPtr(*(int*)a);
    GCHandle h = (GCHandle)ip;
    h.Target = (object)t;
    b = a;
    return b;
  }

  /// <summary>
  /// Logical negation of RouteTrailEquals.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool RouteTrailNotEquals(Globals.RouteTrailSlot* lhs, Globals.RouteTrailSlot* rhs) {
    int b;
    if (!RouteTrailEquals(lhs, rhs)) b = 1;
    else b = 0;
    bool a = b != 0;
    return a;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool RouteTrailEquals(Globals.RouteTrailSlot* lhs, Globals.RouteTrailSlot* rhs) {
    bool a = CompareRouteTrailSlots(lhs, rhs);
    return a;
  }

  /// <summary>
  /// When both slots hold a trail, RouteTrailsEqual compares their contents; otherwise the result
  /// is whether both slots are empty. So both empty gives true and exactly one empty gives false.
  /// Two separately allocated trails with equal text compare equal.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareRouteTrailSlots(Globals.RouteTrailSlot* a, Globals.RouteTrailSlot* rhs) {
    bool b;
    if (HasRouteTrailPointer(a) && HasRouteTrailPointer(rhs)) b = RouteTrailsEqual(GetRouteTrailFromSlot(a), GetRouteTrailFromSlot(rhs));
    else {
      int c;
      if (HasRouteTrailPointer(a) == HasRouteTrailPointer(rhs)) c = 1;
      else c = 0;
      b = c != 0;
    }
    return b;
  }

  /// <summary>
  /// Content comparison is left to RouteTrailTextsEqual. The trail addresses themselves are not
  /// compared.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool RouteTrailsEqual(Database.RouteTrail_t* lhs, Database.RouteTrail_t* rhs) {
    bool a = RouteTrailTextsEqual(lhs, rhs);
    return a;
  }

  /// <summary>
  /// Tidies the native string at the start of the trail.
  /// </summary>
  internal static unsafe void ReleaseRouteTrail(Database.RouteTrail_t* a) {
    TidyNativeString((NativeStd.NativeString*)a);
  }

  /// <summary>
  /// Tidies the trail, then deletes it when bit 0 of b is set. ReleaseRouteTrailPointer passes 1.
  /// </summary>
  internal static unsafe void* DestroyRouteTrail(Database.RouteTrail_t* a, uint b) {
    ReleaseRouteTrail(a);
    if ((b & 1u) != 0u) delete((void*)a);
    void* c = (void*)a;
    return c;
  }

  /// <summary>
  /// Destroys the pointed-to trail with flag 1, which frees both its string and its memory, and
  /// then zeroes the slot. An empty slot is only zeroed.
  /// </summary>
  internal static unsafe void ReleaseRouteTrailPointer(Globals.RouteTrailSlot* a) {
    Database.RouteTrail_t* b = (Database.RouteTrail_t*)*(int*)a;
    void* c;
    if (b != null) c = DestroyRouteTrail(b, 1u);
    else c = null;
    *(int*)a = 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasRouteTrailPointer(Globals.RouteTrailSlot* a) {
    int c;
    if (*(int*)a != 0) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  /// <summary>
  /// Names are equal when NativeStringsEqual reports the strings 28 bytes into each object as
  /// equal. Bytes before that offset are not compared.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool NamesEqual(Database.Name_t* a, Database.Name_t* rhs) {
    bool b = NativeStringsEqual((NativeStd.NativeString*)((nint)a + 28), (NativeStd.NativeString*)((nint)rhs + 28));
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool NameEquals(Database.Name_t* lhs, Database.Name_t* rhs) {
    bool a = NamesEqual(lhs, rhs);
    return a;
  }

  /// <summary>
  /// Compares only the Name_t that begins 4 bytes into each id. Ids that differ only in bytes 0 to
  /// 3 therefore compare equal.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool WaypointIdsEqual(Database.WaypointId_t* a, Database.WaypointId_t* rhs) {
    bool b = NameEquals((Database.Name_t*)((nint)a + 4), (Database.Name_t*)((nint)rhs + 4));
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool WaypointIdEquals(Database.WaypointId_t* lhs, Database.WaypointId_t* rhs) {
    bool a = WaypointIdsEqual(lhs, rhs);
    return a;
  }

  /// <summary>
  /// Returns the address of the Semicircle_t at offset 4 of the position.
  /// </summary>
  internal static unsafe geo.Semicircle_t* GetLongitudeSemicircle(geo.Position_t* a) {
    geo.Semicircle_t* b = (geo.Semicircle_t*)((nint)a + 4);
    return b;
  }

  /// <summary>
  /// Returns the Semicircle_t at offset 0, which is the position's own address.
  /// </summary>
  internal static unsafe geo.Semicircle_t* GetLatitudeSemicircle(geo.Position_t* a) {
    geo.Semicircle_t* b = (geo.Semicircle_t*)a;
    return b;
  }

  /// <summary>
  /// Copies the two 4-byte floats at offsets 0 and 4 from size into a, and returns a.
  /// </summary>
  [SpecialName]
  internal static unsafe Gdiplus.SizeF* AssignSizeF(Gdiplus.SizeF* a, Gdiplus.SizeF* size) {
    *(float*)a = *(float*)size;
    *(float*)((nint)a + 4) = *(float*)((nint)size + 4);
    return a;
  }

  /// <summary>
  /// Reuses the SizeF copy for gdi.Size_t, so it relies on Size_t starting with the same two
  /// floats.
  /// </summary>
  [SpecialName]
  internal static unsafe gdi.Size_t* AssignSize(gdi.Size_t* a, gdi.Size_t* b) {
    AssignSizeF((Gdiplus.SizeF*)a, (Gdiplus.SizeF*)b);
    return a;
  }

  /// <summary>
  /// Deletes the block whose address is the slot's first word, then writes 0 back.
  /// </summary>
  internal static unsafe void FreeOwnedPointer(Globals.NativeFlag2* a) {
    delete((void*)*(int*)a);
    *(int*)a = 0;
  }

  internal static unsafe void ReleaseOwnedPointer(Globals.NativeFlag2* a) {
    FreeOwnedPointer(a);
  }

  /// <summary>
  /// Reads the byte at offset 4; any nonzero value counts as set.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsQmFlagSet(Globals.NativeSlotBase* a) {
    bool b = *(byte*)((nint)a + 4) != 0;
    return b;
  }

  /// <summary>
  /// Compares the raw values as signed 32-bit integers, so -5 is less than 10. Values at the ends
  /// of the range are not treated as wrapping around.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareSemicircleLess(geo.Semicircle_t* a, geo.Semicircle_t* rhs) {
    int c;
    if (*(int*)a < *(int*)rhs) c = 1;
    else c = 0;
    bool b = c != 0;
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SemicircleLessThan(geo.Semicircle_t* lhs, geo.Semicircle_t* rhs) {
    bool a = CompareSemicircleLess(lhs, rhs);
    return a;
  }

  /// <summary>
  /// Computed as a less-than check with the operands swapped. For lhs 10 and rhs -5,
  /// SemicircleLessThan(-5, 10) is true, so the result is true.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SemicircleGreaterThan(geo.Semicircle_t* lhs, geo.Semicircle_t* rhs) {
    bool a = SemicircleLessThan(rhs, lhs);
    return a;
  }

  internal static unsafe geo.Semicircle_t* SetSemicircleValue(geo.Semicircle_t* a, int* aValue) {
    *(int*)a = *aValue;
    return a;
  }

  /// <summary>
  /// Exposes the raw 32-bit value at offset 0. Writes through this pointer do not go through
  /// SetSemicircleValue.
  /// </summary>
  internal static unsafe int* GetSemicircleValuePointer(geo.Semicircle_t* a) {
    int* b = (int*)a;
    return b;
  }

  /// <summary>
  /// Sets egc to egb divided by twice ege; for example, egb = 6 and ege = 3 would give 1. A zero
  /// ege yields infinity or NaN instead of throwing.
  /// </summary>
  internal static void ComputeRadiansPerSemicircle() {
    egc = egb / (2.0 * ege);
  }

  /// <summary>
  /// Sets egf to 180 divided by ege. Both setters read static fields only when called, so they must
  /// run after egb and ege hold their values, and again whenever those fields change.
  /// </summary>
  internal static void ComputeDegreesPerSemicircle() {
    egf = 180.0 / ege;
  }

  /// <summary>
  /// Empty body: a listener call routed here returns at once. EmptyListenerHandler002 through
  /// EmptyListenerHandler059 below have the same signature and an empty body too.
  /// </summary>
  internal static unsafe void EmptyListenerHandler001(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler002(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler003(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler004(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler005(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler006(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler007(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler008(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler009(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler010(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler011(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler012(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler013(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler014(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler015(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler016(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler017(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler018(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler019(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler020(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler021(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler022(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler023(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler024(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler025(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler026(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler027(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler028(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler029(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler030(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler031(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler032(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler033(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler034(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler035(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler036(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler037(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler038(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler039(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler040(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler041(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler042(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler043(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler044(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler045(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler046(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler047(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler048(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler049(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler050(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler051(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler052(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler053(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler054(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler055(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler056(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler057(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  internal static unsafe void EmptyListenerHandler058(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  /// <summary>
  /// Last of the empty handlers. None of them calls another, so any one can be given a body without
  /// affecting the rest.
  /// </summary>
  internal static unsafe void EmptyListenerHandler059(Database.ActiveData_t.ActiveDataListener_t* a) {
  }

  /// <summary>
  /// Each Relay method takes the sink that GetHandleTarget resolves from offset 8 of the observer
  /// and calls one matching On method on it. No state is read or changed here, and an exception
  /// from the handler reaches the caller.
  /// </summary>
  internal static unsafe void RelayActiveDataChanged(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveDataChanged();
  }

  /// <summary>
  /// This before-change relay is a separate call from the matching changed relay. The order of the
  /// two is set by whoever invokes the observer, not here.
  /// </summary>
  internal static unsafe void RelayBeforeActiveRouteChange(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnBeforeActiveRouteChange();
  }

  internal static unsafe void RelayActiveRouteChanged(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveRouteChanged();
  }

  internal static unsafe void RelayActiveRouteChangedKey(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveRouteChangedKey();
  }

  internal static unsafe void RelayActiveRouteUpdated(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveRouteUpdated();
  }

  internal static unsafe void RelayActiveRouteDeleted(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveRouteDeleted();
  }

  internal static unsafe void RelayActiveRouteSubSelectionChanged(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveRouteSubSelectionChanged();
  }

  internal static unsafe void RelayBeforeActiveTrackChange(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnBeforeActiveTrackChange();
  }

  internal static unsafe void RelayActiveTrackChanged(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveTrackChanged();
  }

  internal static unsafe void RelayActiveTrackChangedKey(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveTrackChangedKey();
  }

  internal static unsafe void RelayActiveTrackUpdated(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveTrackUpdated();
  }

  internal static unsafe void RelayActiveTrackDeleted(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveTrackDeleted();
  }

  internal static unsafe void RelayActiveTrackSubSelectionChanged(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveTrackSubSelectionChanged();
  }

  /// <summary>
  /// The waypoint relays follow the same before, changed, key, updated and deleted pattern as the
  /// route and track relays above.
  /// </summary>
  internal static unsafe void RelayBeforeActiveWaypointChange(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnBeforeActiveWaypointChange();
  }

  internal static unsafe void RelayActiveWaypointChanged(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveWaypointChanged();
  }

  internal static unsafe void RelayActiveWaypointChangedKey(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveWaypointChangedKey();
  }

  internal static unsafe void RelayActiveWaypointUpdated(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveWaypointUpdated();
  }

  internal static unsafe void RelayActiveWaypointDeleted(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveWaypointDeleted();
  }

  internal static unsafe void RelayBeforeActiveKmlOverlayDataChange(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnBeforeActiveKmlOverlayDataChange();
  }

  internal static unsafe void RelayActiveKmlOverlayDataChanged(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveKmlOverlayDataChanged();
  }

  internal static unsafe void RelayActiveKmlOverlayDataChangedKey(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveKmlOverlayDataChangedKey();
  }

  /// <summary>
  /// Last relay. A new notification needs a matching On method on the sink type as well as a relay
  /// method here.
  /// </summary>
  internal static unsafe void RelayActiveKmlOverlayDataUpdated(ae.ActiveDataEventsObserver_t* a) {
    GetHandleTarget((EventSink*)((nint)a + 8)).OnActiveKmlOverlayDataUpdated();
  }
}
