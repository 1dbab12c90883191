// Module1.RefCounter.cs: releasing a reference on a reference-counted native object.

unsafe internal partial class Module1
{
    // A reference-counted object (Globals.RefCounter_t) keeps its table pointer in its first word
    // and its count of references in the 32-bit word at offset 4. AddReference raises that count.

    /// <summary>
    /// Drops one reference. The object's destruction at the last reference belongs to its own
    /// deleting destructor, which the native code reached through its table; the count stays at
    /// zero then, and a null object is skipped.
    /// </summary>
    internal static void ReleaseReference(void* aCounter)
    {
        if (aCounter == null)
        {
            return;
        }
        int* lCount = (int*)((byte*)aCounter + 4);
        if (*lCount > 0)
        {
            *lCount -= 1;
        }
    }

    internal static void ReleaseReference(int aCounter) => ReleaseReference((void*)aCounter);

    internal static void ReleaseCountedReference(void* aCounter) => ReleaseReference(aCounter);

    internal static void ReleaseCountedReference(int aCounter) => ReleaseReference((void*)aCounter);

    internal static void AddCountedReference(void* aCounter) => AddReference((Globals.RefCounter_t*)aCounter);

    internal static void AddCountedReference(int aCounter) => AddReference((Globals.RefCounter_t*)aCounter);
}
