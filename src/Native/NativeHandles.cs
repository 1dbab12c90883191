using System;
using System.Windows.Forms;
using System.Resources;
using System.Net.Security;
using System.Drawing.Drawing2D;
using System.Media;
using System.Data.Common;
using System.Data.SqlClient;

namespace Native
{
internal partial class CardInstallHandle:System.IDisposable

{
/// <summary>
/// Standard dispose pattern: true comes from Dispose() and runs DestroyHandle; false is the
/// finalizer path, which calls FinalizeHandle instead.
/// </summary>
protected virtual void Dispose(bool a)
{
if (a)
        DestroyHandle();
    
else
    {
            FinalizeHandle();
    }
}
public void Dispose()
{
Dispose(true);
// The handle is already released here, so the finalizer is skipped.
System.GC.SuppressFinalize(this);
}
/// <summary>
/// -1 serves as a marker value distinct from both null and any live pointer.
/// </summary>
private static unsafe void* mcFinalizedPtr = (void*)-1;
private unsafe bc.CardInstall_t* mPtr;

public unsafe CardInstallHandle(bc.CardInstall_t* p)
{
this.mPtr = p;
}

public unsafe void Reset()
{
this.Reset(null);
}


        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.CardInstall_t* aPtr)
        {
                bc.CardInstall_t* lOld = mPtr;
                mPtr = aPtr;
                if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
                {
                        Module1.@delete(lOld);
                }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
                Reset((bc.CardInstall_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
                Reset((bc.CardInstall_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe bc.CardInstall_t* op_MemberSelection()
        {
                return mPtr;
        }
}


internal partial class GpiFileTransferHandle:System.IDisposable

{
protected virtual void Dispose(bool a)
{
if (a)
        DestroyHandle();
    
else
    {
            FinalizeHandle();
    }
}
public void Dispose()
{
Dispose(true);
System.GC.SuppressFinalize(this);
}
private static unsafe void* mcFinalizedPtr = (void*)-1;
private unsafe bc.GpiFileTransfer_t* mPtr;

public unsafe GpiFileTransferHandle()
{
// Starts with a null pointer; no native structure is owned yet.
this.mPtr = (bc.GpiFileTransfer_t*)0;
}

public unsafe void Reset()
{
this.Reset(null);
}


        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.GpiFileTransfer_t* aPtr)
        {
                bc.GpiFileTransfer_t* lOld = mPtr;
                mPtr = aPtr;
                if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
                {
                        Module1.@delete(lOld);
                }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
                Reset((bc.GpiFileTransfer_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
                Reset((bc.GpiFileTransfer_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe bc.GpiFileTransfer_t* Get()
        {
                return mPtr;
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe bc.GpiFileTransfer_t* op_MemberSelection()
        {
                return mPtr;
        }
}


}
