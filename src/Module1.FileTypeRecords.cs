// Module1.FileTypeRecords.cs: the file-type records with their database holders, the string set's
// iterator, scoped locks and the callback timer's framework timer.

using System;
using System.Runtime.InteropServices;
using System.Threading;

unsafe internal partial class Module1
{
    /// <summary>
    /// Builds a copy of a 40-byte element in raw storage: the record (string at 0, file type at 28)
    /// and the database holder at 32 (its pointee at 36), which takes a reference of its own.
    /// </summary>
    internal static void ConstructFileTypeElementCopy(NativeStd.ElementNode* aPlace, NativeStd.ElementNode* aValue)
    {
        InitEmptyNativeString((NativeStd.NativeString*)aPlace);
        *(int*)((byte*)aPlace + 32) = *(int*)((byte*)aValue + 32);
        *(int*)((byte*)aPlace + 36) = 0;
        AssignElement(aPlace, aValue);
    }

    /// <summary>
    /// Swaps the pointees of two database holders.
    /// </summary>
    internal static void SwapDatabaseHolderPointees(Globals.GloTrackBuffer* aLeft, Globals.GloTrackBuffer* aRight)
    {
        if (aLeft != aRight)
        {
            int lSaved = *(int*)((byte*)aLeft + 4);
            *(int*)((byte*)aLeft + 4) = *(int*)((byte*)aRight + 4);
            *(int*)((byte*)aRight + 4) = lSaved;
        }
    }

    /// <summary>
    /// The database holder's destructor: the reference it holds (counter 8 bytes into the database)
    /// is released.
    /// </summary>
    internal static void DestructDatabaseHolder(Globals.GloTrackBuffer* aHolder)
    {
        int lPointee = *(int*)((byte*)aHolder + 4);
        if (lPointee != 0)
        {
            ReleaseReference(lPointee + 8);
        }
    }

    // The string set's nodes keep the string at 12, the colour at 40 and the nil flag at 41.

    internal static void StepStringSetIterator(NativeStd.Container2.const_iterator* aIterator)
    {
        StepTreeIterator(aIterator, 41);
    }

    internal static NativeStd.NativeString* GetStringSetNodeValue(int aNode)
    {
        return (NativeStd.NativeString*)(aNode + 12);
    }

    /// <summary>
    /// The iterator base's default state: bound to no container, pointing nowhere.
    /// </summary>
    internal static void ResetDateValueIteratorBase(NativeStd.DateBase* aIterator)
    {
        *(int*)aIterator = 0;
        *(int*)((byte*)aIterator + 4) = 0;
    }

    /// <summary>
    /// The scoped lock's destructor: it leaves the critical section it entered, whose address it
    /// keeps in its first word.
    /// </summary>
    internal static void DestructScopedLock(thr.LockBase* aLock)
    {
        void* lSection = *(void**)aLock;
        if (lSection != null && Monitor.IsEntered(GetCriticalSectionMonitor(lSection)))
        {
            Monitor.Exit(GetCriticalSectionMonitor(lSection));
        }
    }

    /// <summary>
    /// The framework timer that the rooted handle in the first word refers to.
    /// </summary>
    internal static System.Timers.Timer GetCallbackFrameworkTimer(msclr.TimerSynchronizer* aRoot)
    {
        return (System.Timers.Timer)GCHandle.FromIntPtr(new IntPtr(*(int*)aRoot)).Target;
    }

    /// <summary>
    /// The callback timer's destructor: its framework timer (rooted at offset 12) is stopped and
    /// disposed, and the root freed.
    /// </summary>
    internal static void DestructCallbackTimer(bc.CallbackTimer_t* aTimer)
    {
        int* lRoot = (int*)((byte*)aTimer + 12);
        if (*lRoot == 0)
        {
            return;
        }
        GCHandle lHandle = GCHandle.FromIntPtr(new IntPtr(*lRoot));
        System.Timers.Timer lTimer = lHandle.Target as System.Timers.Timer;
        if (lTimer != null)
        {
            lTimer.Stop();
            lTimer.Dispose();
        }
        lHandle.Free();
        *lRoot = 0;
    }
}
