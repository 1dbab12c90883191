// Module1.ExporterHolders.cs: the exporter holders and vector of exporter pointers, the units
// handle, track types and the multi-index headers of Module1.DataExporters.cs.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// The object a handle block shares (its first word).
    /// </summary>
    internal static void* GetHandleBlockSharedObject(Globals.HandleBlock* aBlock)
    {
        return (void*)*(uint*)aBlock;
    }

    /// <summary>
    /// The value of a units option: the user's when set, the default otherwise.
    /// </summary>
    internal static int* GetDistanceUnitsOptionValue(win.HandleWrapper* aOption)
    {
        return OptionValue<int>(aOption);
    }

    /// <summary>
    /// auto_ptr's destructor for an exporter: the exporter it owns is deleted.
    /// </summary>
    internal static void DestroyExporterAutoPtr(NativeStd.UniquePtr* aPointer)
    {
        void* lExporter = (void*)*(uint*)aPointer;
        if (lExporter != null)
        {
            @delete(lExporter);
        }
        *(uint*)aPointer = 0;
    }

    /// <summary>
    /// auto_ptr::reset: the exporter held is deleted unless it is aExporter, which is then held.
    /// </summary>
    internal static void ResetExporterAutoPtr(NativeStd.UniquePtr* aPointer, bc.DataExporter_t* aExporter)
    {
        void* lExporter = (void*)*(uint*)aPointer;
        if (lExporter != null && lExporter != aExporter)
        {
            @delete(lExporter);
        }
        *(uint*)aPointer = (uint)aExporter;
    }

    /// <summary>
    /// The exporter list holder's destructor: the vector it owns (of exporter pointers, which it
    /// does not own) is released and deleted.
    /// </summary>
    internal static void DestroyExporterVectorHolder(NativeStd.VectorHolder2* aHolder)
    {
        Globals.ExporterVector* lVector = GetHolderValue(aHolder);
        if (lVector != null)
        {
            ClearVector((NativeStd.VectorBase*)lVector);
            @delete(lVector);
        }
        *(uint*)aHolder = 0;
    }

    /// <summary>
    /// Fills _Count raw slots at _Ptr with the pointer *_Val.
    /// </summary>
    internal static void UninitializedFillExporterPointers(bc.DataExporter_t** _Ptr, uint _Count, bc.DataExporter_t** _Val, NativeStd.NativeCopyable* _Al)
    {
        FillExporterPointerSlots(_Ptr, _Count, _Val);
    }

    internal static void FillExporterPointerSlots(bc.DataExporter_t** _First, uint _Count, bc.DataExporter_t** _Val)
    {
        uint lValue = *(uint*)_Val;
        for (uint i = 0; i < _Count; i++)
        {
            ((uint*)_First)[i] = lValue;
        }
    }

    /// <summary>
    /// Destroys a range of exporter pointers: pointers own nothing.
    /// </summary>
    internal static void DestroyExporterPointerRange(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, NativeStd.NativeCopyable* _Al)
    {
    }

    static bc.DataExporter_t** CopyExporterPointers(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Dest)
    {
        long lBytes = (byte*)_Last - (byte*)_First;
        if (lBytes > 0)
        {
            Buffer.MemoryCopy(_First, _Dest, lBytes, lBytes);
        }
        return (bc.DataExporter_t**)((byte*)_Dest + lBytes);
    }

    internal static bc.DataExporter_t** UninitializedMoveExporterPointers(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Ptr, NativeStd.NativeCopyable* _Al) =>
        CopyExporterPointers(_First, _Last, _Ptr);

    internal static bc.DataExporter_t** UninitializedCopyExporterPointers(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Dest, NativeStd.NativeCopyable* _Al) =>
        CopyExporterPointers(_First, _Last, _Dest);

    /// <summary>
    /// The exporter base's destructor: it owns nothing of its own.
    /// </summary>
    internal static void DestroyDataExporterBase(bc.DataExporter_t* aExporter)
    {
    }

    /// <summary>
    /// Two track types are equal when their values are.
    /// </summary>
    internal static bool AreTrackTypeValuesEqual(gdb.TrackType_t* aLeft, gdb.TrackType_t* aRight)
    {
        return *(int*)aLeft == *(int*)aRight;
    }

    // The index headers sit 9 bytes into their multi-index containers.

    internal static boost.multi_index.ContainerB* GetMultiIndexContainerOfHeaderB(boost.multi_index.detail.HeaderB* aHeader) =>
        aHeader == null ? null : (boost.multi_index.ContainerB*)((byte*)aHeader - 9);

    internal static boost.multi_index.ContainerC* GetMultiIndexContainerOfHeaderC(boost.multi_index.detail.HeaderC* aHeader) =>
        aHeader == null ? null : (boost.multi_index.ContainerC*)((byte*)aHeader - 9);

    internal static boost.multi_index.ContainerD* GetMultiIndexContainerOfHeaderD(boost.multi_index.detail.HeaderD* aHeader) =>
        aHeader == null ? null : (boost.multi_index.ContainerD*)((byte*)aHeader - 9);

    internal static boost.multi_index.ContainerE* GetMultiIndexContainerOfHeaderE(boost.multi_index.detail.HeaderE* aHeader) =>
        aHeader == null ? null : (boost.multi_index.ContainerE*)((byte*)aHeader - 9);
}
