// Module1.ValueOps.cs: assignment, swap, move and destruction of the plain native values
// that the NativeStd, Globals, gdi, geo and mpl wrappers hand over by pointer. These values own
// no memory of their own, so assigning copies their bytes and swapping exchanges them.

unsafe internal partial class Module1
{
    /// <summary>
    /// Assigns, moves, swaps and destroys native values passed by pointer, mostly on raw bytes.
    /// Assignments and moves copy sizeof(T) bytes from source to target with CopyBlock, swaps
    /// exchange sizeof(T) bytes with SwapBlocks, and destruction clears them with ZeroBlock. Two
    /// methods do more: the label overload copies its native string at offset 4 through
    /// CopyNativeStringValue, and CopyListType gives the target its own ListType_t through
    /// AllocListType. Byte counts come from sizeof on each pointer type, so a change to a struct's
    /// layout changes the copied size with it.
    /// </summary>
    internal static void AssignNativeObject(gdi.Color_t* aTarget, gdi.Color_t* aSource)
    {
        // sizeof of the pointed-to type sets the byte count, so the whole struct, padding
        // included, is copied. The overloads below follow the same pattern for their own types.
        CopyBlock(aTarget, aSource, (uint)sizeof(gdi.Color_t));
    }

    internal static void AssignNativeObject(gdi.Point_t* aTarget, gdi.Point_t* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(gdi.Point_t));
    }

    internal static void AssignNativeObject(NativeStd.NativeStructA* aTarget, NativeStd.NativeStructA* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeStructA));
    }

    internal static void AssignNativeObject(NativeStd.NativeStructB* aTarget, NativeStd.NativeStructB* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeStructB));
    }

    internal static void AssignNativeObject(NativeStd.NativeValueQ* aTarget, NativeStd.NativeValueQ* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeValueQ));
    }

    internal static void AssignNativeObject(NativeStd.NativeValueS* aTarget, NativeStd.NativeValueS* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeValueS));
    }

    internal static void AssignNativeObject(NativeStd.NativeForwardA* aTarget, NativeStd.NativeForwardA* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeForwardA));
    }

    internal static void AssignNativeObject(NativeStd.NativeObjectAssigner* aTarget, NativeStd.NativeObjectAssigner* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeObjectAssigner));
    }

    internal static void AssignNativeObject(NativeStd.NativeBlock3* aTarget, NativeStd.NativeBlock3* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeBlock3));
    }

    internal static void AssignNativeObject(NativeStd.NativeObject2* aTarget, NativeStd.NativeObject2* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeObject2));
    }

    internal static void AssignNativeObject(geo.Circle_t* aTarget, geo.Circle_t* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(geo.Circle_t));
    }

    internal static void AssignNativeObject(NativeStd.NativeCopyAdapter* aTarget, NativeStd.NativeCopyAdapter* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeCopyAdapter));
    }

    internal static void AssignNativeObject(NativeStd.NativeSet* aTarget, NativeStd.NativeSet* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeSet));
    }

    /// <summary>
    /// The label keeps its text as a native string at offset 4 (released by ReleaseLabelText), so
    /// the text is copied as a string and only the plain fields at 0 and 32 are copied as bytes.
    /// </summary>
    internal static void AssignNativeObject(mpl.ItemLabel_t* aTarget, mpl.ItemLabel_t* aSource)
    {
        // Self-assignment returns early, leaving the label and its string as they are.
        if (aTarget == aSource)
        {
            return;
        }
        *(int*)aTarget = *(int*)aSource;
        // The int at 0 is copied before the string and the int at 32 after it; only these three
        // parts of the label are written.
        CopyNativeStringValue((NativeStd.NativeString*)((byte*)aTarget + 4), (NativeStd.NativeString*)((byte*)aSource + 4));
        *(int*)((byte*)aTarget + 32) = *(int*)((byte*)aSource + 32);
    }

    /// <summary>
    /// Transfer types are copied whole, sizeof bytes, like the plain values above.
    /// </summary>
    internal static void AssignNativeObject(gdx.XferTypes_t* aTarget, gdx.XferTypes_t* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(gdx.XferTypes_t));
    }

    internal static void SwapNative(NativeStd.NativeSwapper2* aLeft, NativeStd.NativeSwapper2* aRight)
    {
        // SwapBlocks exchanges sizeof bytes between the two values, so each ends with the other's
        // former contents. The swap overloads below differ only in type and size.
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.NativeSwapper2));
    }

    internal static void SwapNative(NativeStd.NativeSwapper3* aLeft, NativeStd.NativeSwapper3* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.NativeSwapper3));
    }

    internal static void SwapNative(NativeStd.NativeObjectSwapper* aLeft, NativeStd.NativeObjectSwapper* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.NativeObjectSwapper));
    }

    internal static void SwapNative(NativeStd.NativeBuffer2* aLeft, NativeStd.NativeBuffer2* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.NativeBuffer2));
    }

    internal static void SwapNative(NativeStd.NativeVector2* aLeft, NativeStd.NativeVector2* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.NativeVector2));
    }

    internal static void SwapNative(NativeStd.NativeList* aLeft, NativeStd.NativeList* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.NativeList));
    }

    internal static void SwapNative(NativeStd.NativeMap* aLeft, NativeStd.NativeMap* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.NativeMap));
    }

    internal static void SwapNative(NativeStd.SwapOperator* aLeft, NativeStd.SwapOperator* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.SwapOperator));
    }

    internal static void SwapNative(NativeStd.ExchangeOperator* aLeft, NativeStd.ExchangeOperator* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.ExchangeOperator));
    }

    internal static void SwapNative(NativeStd.SwapRefA* aLeft, NativeStd.SwapRefA* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.SwapRefA));
    }

    internal static void SwapNative(NativeStd.SwapRefB* aLeft, NativeStd.SwapRefB* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.SwapRefB));
    }

    internal static void SwapNative(NativeStd.SwapRefC* aLeft, NativeStd.SwapRefC* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.SwapRefC));
    }

    internal static void SwapNative(NativeStd.SwapRefD* aLeft, NativeStd.SwapRefD* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.SwapRefD));
    }

    internal static void SwapNative(NativeStd.SwapRefE* aLeft, NativeStd.SwapRefE* aRight)
    {
        SwapBlocks(aLeft, aRight, (uint)sizeof(NativeStd.SwapRefE));
    }

    /// <summary>
    /// A move is the same byte copy as an assignment: the target gets the source's bytes, and this
    /// method writes nothing else to the source.
    /// </summary>
    internal static void MoveAssignNativeObject(NativeStd.NativeObjectMover* aTarget, NativeStd.NativeObjectMover* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.NativeObjectMover));
    }

    internal static void MoveAssignNativeObject(NativeStd.MoveOperator* aTarget, NativeStd.MoveOperator* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(NativeStd.MoveOperator));
    }

    internal static void CopyNativeObjectLifetime(Globals.NativeObjectLifetime* aTarget, Globals.NativeObjectLifetime* aSource)
    {
        // Copying a lifetime value copies its bytes; no count or reference is changed here.
        CopyBlock(aTarget, aSource, (uint)sizeof(Globals.NativeObjectLifetime));
    }

    /// <summary>
    /// A plain value has nothing to release; the bytes are cleared so no stale value is read.
    /// </summary>
    internal static void DestroyNativeObjectLifetime(Globals.NativeObjectLifetime* aObject)
    {
        ZeroBlock(aObject, (uint)sizeof(Globals.NativeObjectLifetime));
    }

    internal static void DestroyNativeObjectLifetime(gdx.XferTypes_t* aObject)
    {
        // Transfer types are destroyed the same way, by clearing all their bytes.
        ZeroBlock(aObject, (uint)sizeof(gdx.XferTypes_t));
    }

    /// <summary>
    /// The list-type holder owns a 4-byte ListType_t: the copy gets its own, so that each holder
    /// frees its own through FreeListType. An empty source leaves the target empty.
    /// </summary>
    internal static void CopyListType(Globals.RefHandle* aThis, Globals.RefHandle* aOther)
    {
        // The holder's first field is the ListType_t pointer, and only a non-null one is
        // duplicated. A null source stores a 4-byte zero in the target's pointer slot.
        gfi.List_t.ListType_t* lValue = *(gfi.List_t.ListType_t**)aOther;
        if (lValue != null)
        {
            AllocListType(aThis, lValue);
        }
        else
        {
            *(int*)aThis = 0;
        }
    }

    internal static void CopyString(NativeStd.StringHandle* aThis, NativeStd.StringHandle* aOther)
    {
        // Copies the handle's bytes as they stand; unlike CopyListType, nothing is allocated here.
        CopyBlock(aThis, aOther, (uint)sizeof(NativeStd.StringHandle));
    }
}
