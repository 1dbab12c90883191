// Module1.OptionalValues.cs: the optional values the native objects keep behind a pointer slot
// (a string that is either absent or held on the heap).

unsafe internal partial class Module1
{
    /// <summary>
    /// Stores a copy of aValue in the slot: into the string already held, or into a new one.
    /// </summary>
    internal static void AccessPointerSlotString(Globals.PointerSlot* aSlot, NativeStd.NativeString* aValue)
    {
        if (HasPointerSlot(aSlot))
        {
            CopyNativeStringValue((NativeStd.NativeString*)*(int*)aSlot, aValue);
        }
        else
        {
            *(int*)aSlot = (int)NewNativeStringCopy(aValue);
        }
    }

    /// <summary>
    /// The string held in the slot; the slot must hold one.
    /// </summary>
    internal static NativeStd.NativeString* AccessPointerSlotString(Globals.PointerSlot* aSlot)
    {
        if (!HasPointerSlot(aSlot))
        {
            _invalid_parameter_noinfo();
        }
        return (NativeStd.NativeString*)*(int*)aSlot;
    }

    /// <summary>
    /// Stores a copy of the narrow string aValue in the block: into the string already held, or
    /// into a new one.
    /// </summary>
    internal static void AssignOptionalIlBuffer(Globals.SecondaryBlock* aBlock, NativeStd.IlBuffer* aValue)
    {
        if (HasValue(aBlock))
        {
            CopyIlBufferValue((NativeStd.IlBuffer*)*(int*)aBlock, aValue);
        }
        else
        {
            NativeStd.IlBuffer* lBuffer = (NativeStd.IlBuffer*)@new(28u);
            ConstructIlBuffer(lBuffer);
            CopyIlBufferValue(lBuffer, aValue);
            *(int*)aBlock = (int)lBuffer;
        }
    }
}
