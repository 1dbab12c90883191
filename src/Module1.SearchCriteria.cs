// Module1.SearchCriteria.cs: the search criteria vectors and holders of Module1.FindCriteria.cs, the element
// records of Module1.ChartViewports.cs and the kernel waits of Module1.WorkerThreads.cs.

using System;
using System.Threading;

unsafe internal partial class Module1
{
    static void FillRaw(byte* aTarget, uint aCount, byte* aValue, int aSize)
    {
        for (uint i = 0; i < aCount; i++)
        {
            Buffer.MemoryCopy(aValue, aTarget + i * (uint)aSize, aSize, aSize);
        }
    }

    /// <summary>
    /// Fills aCount raw length criteria (8 bytes each) with copies of _Val.
    /// </summary>
    internal static void UninitializedFillLength(gcs.LengthSearch_t* _Ptr, uint _Count, gcs.LengthSearch_t* _Val, NativeStd.LengthAllocator* _Al) =>
        FillRaw((byte*)_Ptr, _Count, (byte*)_Val, 8);

    internal static void UninitializedFillDuration(gcs.DurationSearch_t* _Ptr, uint _Count, gcs.DurationSearch_t* _Val, NativeStd.DurationAllocator* _Al) =>
        FillRaw((byte*)_Ptr, _Count, (byte*)_Val, 8);

    internal static void UninitializedFillDate(gcs.DateSearch_t* _Ptr, uint _Count, gcs.DateSearch_t* _Val, NativeStd.DateAllocator* _Al) =>
        FillRaw((byte*)_Ptr, _Count, (byte*)_Val, 16);

    /// <summary>
    /// Stores a copy of the rating criterion in the handle: into the one it holds, or a new one.
    /// </summary>
    internal static void AssignRatingSearch(Globals.ResultHandle* aHandle, gcs.RatingSearch_t* aValue)
    {
        if (*(uint*)aHandle == 0)
        {
            *(uint*)aHandle = (uint)@new((uint)sizeof(gcs.RatingSearch_t));
        }
        *(gcs.RatingSearch_t*)*(uint*)aHandle = *aValue;
    }

    // Base destructors of the vectors and trees: a base owns nothing of its own.

    internal static void DestroyPointerVectorStorage(NativeStd.PointerVectorBase* aVector) => ReleaseContainerBase((NativeStd._Container_base_aux*)aVector);

    internal static void DestroyNodeVectorStorage(NativeStd.NodeVectorBase* aVector) => ReleaseContainerBase((NativeStd._Container_base_aux*)aVector);

    internal static void DestroyCityVectorStorage(NativeStd.CityVectorBase* aVector) => ReleaseContainerBase((NativeStd._Container_base_aux*)aVector);

    internal static void DestroyRecordVectorStorage(NativeStd.RecordVectorBase* aVector) => ReleaseContainerBase((NativeStd._Container_base_aux*)aVector);

    internal static void DestroyTreeAllocator(NativeStd.TreeAllocBase* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    /// <summary>
    /// The destructor of the map held in a pair: every node, then the head.
    /// </summary>
    internal static void DestroyTreeBase(NativeStd.EntryMap* aMap) => TreeDestroy(aMap, null);

    /// <summary>
    /// A city record from the city finder holds plain values.
    /// </summary>
    internal static void DestroyCityMembers(fnd.CityInfo_t* aCity)
    {
    }

    /// <summary>
    /// An element record's destructor (40 bytes: its path string at +0, file type at +28, the
    /// database holder at +32): the holder's reference and the string are released.
    /// </summary>
    internal static void DestroyElementNodeValue(NativeStd.ElementNode* aElement)
    {
        DestructDatabaseHolder((Globals.GloTrackBuffer*)((byte*)aElement + 32));
        TidyNativeString((NativeStd.NativeString*)aElement);
    }

    // Kernel critical sections stand for the framework's monitors (Module1.KernelHandles.cs).

    internal static void InitializeCriticalSection(_RTL_CRITICAL_SECTION* aSection)
    {
        GetCriticalSectionMonitor(aSection);
    }

    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* aSection)
    {
        lock (sCriticalSections)
        {
            sCriticalSections.Remove((long)aSection);
        }
    }

    /// <summary>
    /// WaitForSingleObject on a handle from the handle table: WAIT_OBJECT_0 (0) when the object is
    /// signalled in time, WAIT_TIMEOUT (0x102) when not, WAIT_FAILED for a handle that names no
    /// waitable object. INFINITE is 0xFFFFFFFF.
    /// </summary>
    internal static uint WaitForSingleObject(void* aHandle, uint aMilliseconds)
    {
        IDisposable lObject;
        lock (sNativeHandles)
        {
            sNativeHandles.TryGetValue((int)aHandle, out lObject);
        }
        WaitHandle lWait = lObject as WaitHandle;
        if (lWait == null)
        {
            return 0xFFFFFFFFu;
        }
        try
        {
            return lWait.WaitOne(aMilliseconds == 0xFFFFFFFFu ? Timeout.Infinite : (int)Math.Min(aMilliseconds, int.MaxValue)) ? 0u : 0x102u;
        }
        catch (AbandonedMutexException)
        {
            return 0x80u;
        }
    }
}
